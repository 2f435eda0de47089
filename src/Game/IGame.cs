/*
 * Contract for a game session. Callers start, stop and pause it, either with TogglePause or with
 * an explicit Pause(bool), and read its score, state, timing and player. Events report state
 * changes, score changes, the start, the finish, pausing, unpausing, stopping and insertion into a
 * high score table. Both the start and end times are nullable DateTime values.
 */
using System;
using SelvoTro.KanaPuddle.Players;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.Game
{
    public interface IGame
    {
        /// <summary>
        /// The game's score at the moment.
        /// </summary>
        int Score { get; }

        GameState GameState { get; }

        DateTime? GameStartedTime { get; }
        DateTime? GameEndedTime { get; }
        TimeSpan TotalGameTime { get; }
        PlayerProfile Player { get; set; }

        event GameStateChangedHandler GameStateChanged;
        event ScoreModifiedHandler ScoreModified;
        event BeforeGameStartHandler BeforeGameStart;
        event GameStartedHandler GameStarted;
        event GameFinishedHandler GameFinished;
        event PausingHandler Pausing;
        event UnpausingHandler Unpausing;
        event StoppingHandler Stopping;
        event InsertedIntoHighScoreHandler InsertedIntoHighScore;

        void StartNewGame();

        void StopGame();

        void TogglePause();

        void Pause(bool value);
    }
}
