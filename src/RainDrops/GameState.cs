namespace SelvoTro.KanaPuddle.RainDrops
{
    /// <summary>
    /// Stopped is the zero value, so a default GameState means no game is running.
    /// </summary>
    public enum GameState
    {
        /// <summary>
        /// Game stopped.
        /// </summary>
        Stopped = 0,

        /// <summary>
        /// Game running.
        /// </summary>
        Running = 1,

        /// <summary>
        /// Game paused.
        /// </summary>
        Paused = 2
    }
}
