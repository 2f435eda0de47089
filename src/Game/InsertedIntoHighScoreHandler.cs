/*
 * Delegate type for IGame.InsertedIntoHighScore and IRainDrop.InsertedIntoHighScore.
 */
namespace SelvoTro.KanaPuddle.Game
{
    public delegate void InsertedIntoHighScoreHandler(object sender, InsertedIntoHighScoreEventArgs e);
}
