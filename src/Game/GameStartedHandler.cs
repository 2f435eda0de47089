/*
 * Delegate type for IGame.GameStarted, which carries GameStartedEventArgs.
 */
namespace SelvoTro.KanaPuddle.Game
{
    public delegate void GameStartedHandler(object sender, GameStartedEventArgs e);
}
