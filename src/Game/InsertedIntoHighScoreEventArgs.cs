using System;

namespace SelvoTro.KanaPuddle.Game
{
    /// <summary>
    /// <see cref="GameBoard"/> object publishes this event when the player score is added into a high score.
    /// </summary>    
    public class InsertedIntoHighScoreEventArgs : EventArgs
    {
        private int rank;
        private string highScoreTableName;

        public int Rank
        {
            get { return rank; }
        }

        public string HighScoreTableName
        {
            get { return highScoreTableName; }
        }

        /// <summary>
        /// Neither argument is validated. Whether rank counts from zero or one is the publisher's
        /// choice, and the table name may be null.
        /// </summary>
        public InsertedIntoHighScoreEventArgs(int rank, string highScoreTableName)
        {
            this.rank = rank;
            this.highScoreTableName = highScoreTableName;
        }
    }
}
