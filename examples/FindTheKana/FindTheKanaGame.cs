using SelvoTro.KanaPuddle.Game;
using SelvoTro.KanaPuddle.HighScore;

namespace SelvoTro.KanaPuddle.Examples.FindTheKana
{
    /// <summary>
    /// A right kana scores a point and a wrong one costs a point; the game ends when every kana is
    /// found, and the score goes to the high score.
    /// </summary>
    public class FindTheKanaGame : GameBase
    {
        public const string HIGH_SCORE_TABLE_NAME = "Find the Kana";

        public FindTheKanaGame(IHighScoreManager highScoreManager)
            : base(highScoreManager)
        {
        }

        protected override bool PauseEnabled
        {
            get { return true; }
        }

        public void RightKanaFound()
        {
            Score = score + 1;
        }

        public void WrongKanaFound()
        {
            Score = score - 1;
        }

        public void AllKanaFound()
        {
            EndGame(false);
        }

        protected override HighScoreItem CreateCurrentPlayerHighscoreItem()
        {
            return new HighScoreItem(player.Name, score);
        }

        protected override string GetHighScoreTableName()
        {
            return HIGH_SCORE_TABLE_NAME;
        }
    }
}
