/*
 * Delegate type for IGame.Unpausing, which carries UnpausingEventArgs.
 */
namespace SelvoTro.KanaPuddle.Game
{
    public delegate void UnpausingHandler(object sender, UnpausingEventArgs e);
}
