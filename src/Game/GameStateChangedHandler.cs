/*
 * Delegate type for the GameStateChanged events of IGame and IGameController.
 */
namespace SelvoTro.KanaPuddle.Game
{
    public delegate void GameStateChangedHandler(object sender, GameStateChangedEventArgs e);
}
