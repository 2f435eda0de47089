/*
 * Delegate type for IGame.GameFinished, which carries GameFinishedEventArgs.
 */
namespace SelvoTro.KanaPuddle.Game
{
    public delegate void GameFinishedHandler(object sender, GameFinishedEventArgs e);
}
