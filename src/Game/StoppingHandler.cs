/*
 * Delegate type for IGame.StoppingHandler events, which carry StoppingEventArgs.
 */
namespace SelvoTro.KanaPuddle.Game
{
    public delegate void StoppingHandler(object sender, StoppingEventArgs e);
}
