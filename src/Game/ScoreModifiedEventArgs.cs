using System;

namespace SelvoTro.KanaPuddle.Game
{
    /// <summary>
    /// <see cref="GameBoard"/> object publishes this event when one of the game score changes. The new score can
    /// be retrieved through this object.
    /// </summary>
    public class ScoreModifiedEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the score after the change, not the difference. The old score is not carried.
        /// </summary>
        private int newScore;

        /// <summary>
        /// Gets the value for the new score.
        /// </summary>
        public int NewScore
        {
            get { return newScore; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScoreModifiedEventArgs"/> class.
        /// </summary>
        /// <param name="newScore">The value for the new score.</param>
        public ScoreModifiedEventArgs(int newScore)
        {
            // No range check, so zero and negative values are passed on as given.
            this.newScore = newScore;
        }
    }
}
