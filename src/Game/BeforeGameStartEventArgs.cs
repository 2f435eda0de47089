/*
 * Event data with no fields beyond the inherited Cancel flag, which handlers can set.
 */
namespace SelvoTro.KanaPuddle.Game
{
    using System.ComponentModel;

    public class BeforeGameStartEventArgs : CancelEventArgs
    {
        public BeforeGameStartEventArgs()
            : base()
        {
        }
    }
}
