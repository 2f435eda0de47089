/*
 * Delegate type for IGame.Pausing, which carries PausingEventArgs.
 */
namespace SelvoTro.KanaPuddle.Game
{
    public delegate void PausingHandler(object sender, PausingEventArgs e);
}
