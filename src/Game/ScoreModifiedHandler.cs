/*
 * Delegate type for IGame.ScoreModified, which carries ScoreModifiedEventArgs.
 */
namespace SelvoTro.KanaPuddle.Game
{
    public delegate void ScoreModifiedHandler(object sender, ScoreModifiedEventArgs e);
}
