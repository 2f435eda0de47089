/*
 * Delegate type for IGame.BeforeGameStart, which carries BeforeGameStartEventArgs.
 */
namespace SelvoTro.KanaPuddle.Game
{
    public delegate void BeforeGameStartHandler(object sender, BeforeGameStartEventArgs e);
}
