/*
 * Immutable event data for a finished game: whether it was ended by force and a high score rank,
 * both fixed by the constructor and exposed read-only.
 */
using System;

namespace SelvoTro.KanaPuddle.Game
{
    public class GameFinishedEventArgs : EventArgs
    {
        private bool forceEnded;
        private int highScoreRank;

        public bool ForceEnded
        {
            get { return forceEnded; }
        }

        public int HighScoreRank
        {
            get { return highScoreRank; }
        }

        public GameFinishedEventArgs(bool forceEnded, int highScoreRank)
        {
            this.forceEnded = forceEnded;
            this.highScoreRank = highScoreRank;
        }
    }
}
