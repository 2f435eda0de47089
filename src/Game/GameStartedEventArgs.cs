using System;

namespace SelvoTro.KanaPuddle.Game
{
    /// <summary>
    /// <see cref="GameBoard"/> object publishes this event when the game is just started.
    /// </summary>
    public class GameStartedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GameStartedEventArgs"/> class.
        /// </summary>
        public GameStartedEventArgs()
        { }
    }
}
