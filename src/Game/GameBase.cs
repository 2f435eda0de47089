/*
 * Runs the shared lifecycle of a game: StartNewGame moves it from Stopped to Running, Pause and
 * TogglePause switch between Running and Paused, and StopGame or EndGame return it to Stopped. A
 * stopwatch counts only running time. An unforced end inserts a subclass-built high score item
 * into the table the subclass names, then saves. Handler exceptions are swallowed for the
 * lifecycle events, but ScoreModified and GameStateChanged handlers can throw out of the property
 * setters.
 */
using System;
using System.Diagnostics;
using SelvoTro.KanaPuddle.HighScore;
using SelvoTro.KanaPuddle.Players;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.Game
{
    public abstract class GameBase : IGame
    {
        /// <summary>
        /// Subclasses may write these fields directly, which skips the events the Score and
        /// GameState setters raise.
        /// </summary>
        protected int score;
        protected GameState gameState;

        /// <summary>
        /// Local wall-clock times; both are null until the first start, and the end time is cleared
        /// again on each new start.
        /// </summary>
        protected DateTime? gameStartedTime;
        protected DateTime? gameEndedTime;

        /// <summary>
        /// Reset and started by StartNewGame, stopped on pause and end, restarted on unpause, so
        /// paused spans are excluded from TotalGameTime.
        /// </summary>
        private Stopwatch totalStopwatch;

        protected PlayerProfile player;

        #region Public Properties

        public int Score
        {
            get { return score; }
            protected set
            {
                // The event fires even for an unchanged value, e.g. StartNewGame assigning 0 to a
                // score already at 0.
                score = value;
                OnScoreModified(new ScoreModifiedEventArgs(value));
            }
        }
        public GameState GameState
        {
            get { return gameState; }
            private set
            {
                // The event is raised after the field is updated, so handlers read the new state.
                gameState = value;
                OnGameStateChanged(new GameStateChangedEventArgs());
            }
        }
        public DateTime? GameStartedTime
        {
            get { return gameStartedTime; }
        }
        public DateTime? GameEndedTime
        {
            get { return gameEndedTime; }
        }
        public TimeSpan TotalGameTime
        {
            // Keeps its value after the game ends, until the next StartNewGame resets it.
            get { return totalStopwatch.Elapsed; }
        }
        public PlayerProfile Player
        {
            get { return player; }
            set
            {
                // Null is accepted here; StartNewGame and Pause are where a missing player is
                // rejected.
                if (gameState != GameState.Stopped)
                    throw new KanaPuddleException("The player can be changed only if the game is stopped.");

                player = value;
            }
        }

        #endregion

        #region Event handling

        #region GameStateChanged

        public event GameStateChangedHandler GameStateChanged;
        /// <summary>
        /// Each On method raises its event only when a handler is attached; they are virtual, so an
        /// override that skips the base call stops the event.
        /// </summary>
        protected virtual void OnGameStateChanged(GameStateChangedEventArgs e)
        {
            if (GameStateChanged != null)
                GameStateChanged(this, e);
        }

        #endregion

        #region ScoreModified

        public event ScoreModifiedHandler ScoreModified;
        protected virtual void OnScoreModified(ScoreModifiedEventArgs e)
        {
            if (ScoreModified != null)
                ScoreModified(this, e);
        }

        #endregion

        #region BeforeGameStart

        public event BeforeGameStartHandler BeforeGameStart;
        protected virtual void OnBeforeGameStart(BeforeGameStartEventArgs e)
        {
            if (BeforeGameStart != null)
                BeforeGameStart(this, e);
        }

        #endregion

        #region GameStarted

        public event GameStartedHandler GameStarted;
        protected virtual void OnGameStarted(GameStartedEventArgs e)
        {
            if (GameStarted != null)
                GameStarted(this, e);
        }

        #endregion

        #region GameFinished

        public event GameFinishedHandler GameFinished;
        protected virtual void OnGameFinished(GameFinishedEventArgs e)
        {
            if (GameFinished != null)
                GameFinished(this, e);
        }

        #endregion

        #region Pausing

        public event PausingHandler Pausing;
        protected virtual void OnPausing(PausingEventArgs e)
        {
            if (Pausing != null)
                Pausing(this, e);
        }

        #endregion

        #region Unpausing

        public event UnpausingHandler Unpausing;
        protected virtual void OnUnpausing(UnpausingEventArgs e)
        {
            if (Unpausing != null)
                Unpausing(this, e);
        }

        #endregion

        #region Stopping

        public event StoppingHandler Stopping;
        protected virtual void OnStopping(StoppingEventArgs e)
        {
            if (Stopping != null)
                Stopping(this, e);
        }

        #endregion

        #region InsertedIntoHighScore

        public event InsertedIntoHighScoreHandler InsertedIntoHighScore;
        protected virtual void OnInsertedIntoHighScore(InsertedIntoHighScoreEventArgs e)
        {
            if (InsertedIntoHighScore != null)
                InsertedIntoHighScore(this, e);
        }

        #endregion

        #endregion

        protected IHighScoreManager highScoreManager;

        /// <summary>
        /// Fields are set directly rather than through the properties, so no events fire during
        /// construction.
        /// </summary>
        public GameBase(IHighScoreManager highScoreManager)
        {
            if (highScoreManager == null)
                throw new ArgumentNullException("highScoreManager");

            this.highScoreManager = highScoreManager;

            score = 0;
            gameState = GameState.Stopped;
            gameStartedTime = null;
            gameEndedTime = null;

            totalStopwatch = new Stopwatch();
        }

        private int InsertCurrentPlayerIntoHighScore()
        {
            // Exceptions from InsertItem reach the caller, while a failing InsertedIntoHighScore
            // handler is ignored so the position is still returned.
            HighScoreItem currentItem = CreateCurrentPlayerHighscoreItem();
            string highScoreTableName = GetHighScoreTableName();

            int highScorePosition = highScoreManager.InsertItem(currentItem, highScoreTableName);

            try
            {
                OnInsertedIntoHighScore(new InsertedIntoHighScoreEventArgs(highScorePosition, highScoreTableName));
            }
            catch
            {
            }

            return highScorePosition;
        }

        /// <summary>
        /// Creates a new high score item that contains information about the current state of the player.
        /// </summary>
        /// <returns>New high score item instance.</returns>
        protected abstract HighScoreItem CreateCurrentPlayerHighscoreItem();

        /// <summary>
        /// Provides the table that will contain the current player score.
        /// </summary>
        /// <returns>Table name as string.</returns>
        protected abstract string GetHighScoreTableName();

        /// <summary>
        /// The current player score is inserted into high score and the high score changes are saved.
        /// </summary>
        /// <returns>The position into high score that the player was inserted. If the player score has
        /// not been inserted high score, then the method returns -1.</returns>
        protected int InsertCurrentPlayerIntoHighScoreAndSave()
        {
            int highScorePosition = InsertCurrentPlayerIntoHighScore();

            // The table is saved only when an item actually went in.
            if (highScorePosition >= 0)
                highScoreManager.Save();

            return highScorePosition;
        }

        public void StartNewGame()
        {
            // These checks run before any event, so a failed precondition raises no
            // BeforeGameStart.
            if (player == null)
                throw new PlayerNotSetException();

            if (gameState != GameState.Stopped)
                throw new KanaPuddleException("The current game has to be stopped before starting a new one.");

            BeforeGameStartEventArgs e = new BeforeGameStartEventArgs();

            try
            {
                OnBeforeGameStart(e);
            }
            catch
            {
                // A throwing handler counts as a cancellation, so the game stays stopped and no
                // state or time changes.
                e.Cancel = true;
            }

            // Start the game

            if (!e.Cancel)
            {
                // Times and stopwatch are set before the state change, so GameStateChanged
                // handlers read fresh values.
                Score = 0;

                gameStartedTime = DateTime.Now;
                gameEndedTime = null;

                totalStopwatch.Reset();
                totalStopwatch.Start();

                GameState = GameState.Running;

                try
                {
                    OnGameStarted(new GameStartedEventArgs());
                }
                catch
                {
                }
            }
        }

        public void StopGame()
        {
            // Only a running or paused game is ended, and always forced, so a manual stop never
            // reaches the high score.
            if (gameState != GameState.Stopped)
                EndGame(true);
        }

        /// <summary>
        /// Order matters: time is frozen first, the unforced high score insertion runs while the
        /// state is still active, Stopping fires before the state becomes Stopped and GameFinished
        /// after, so its handlers can already call StartNewGame. A forced end passes position -1.
        /// </summary>
        protected void EndGame(bool force)
        {
            gameEndedTime = DateTime.Now;
            totalStopwatch.Stop();

            int pos;
            if (force)
                pos = -1;
            else
                pos = InsertCurrentPlayerIntoHighScoreAndSave();

            try
            {
                OnStopping(new StoppingEventArgs(force));
            }
            catch
            {
            }

            GameState = GameState.Stopped;

            try
            {
                OnGameFinished(new GameFinishedEventArgs(force, pos));
            }
            catch
            {
            }
        }

        public void TogglePause()
        {
            if (gameState == GameState.Paused)
                Pause(false);
            else if (gameState == GameState.Running)
                Pause(true);
        }

        public void Pause(bool value)
        {
            // The player check precedes PauseEnabled, so a missing player throws even where
            // pausing is disabled; requests that do not match the state are ignored.
            if (player == null)
                throw new PlayerNotSetException();

            if (!PauseEnabled)
                return;

            if (value)
            {
                if (gameState == GameState.Running)
                {
                    // The stopwatch stops before Pausing fires, so handlers see a frozen
                    // TotalGameTime while GameState still reads Running.
                    totalStopwatch.Stop();

                    try
                    {
                        OnPausing(new PausingEventArgs());
                    }
                    catch
                    {
                    }

                    GameState = GameState.Paused;
                }
            }
            else
            {
                if (gameState == GameState.Paused)
                {
                    // Time counts again before Unpausing fires; the state becomes Running only
                    // after the handlers run.
                    totalStopwatch.Start();

                    try
                    {
                        OnUnpausing(new UnpausingEventArgs());
                    }
                    catch
                    {
                    }

                    GameState = GameState.Running;
                }
            }
        }

        /// <summary>
        /// When false, Pause and TogglePause leave the state unchanged.
        /// </summary>
        protected abstract bool PauseEnabled { get; }
    }
}
