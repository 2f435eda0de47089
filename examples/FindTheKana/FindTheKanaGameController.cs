using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.Config.FileConfig;
using SelvoTro.KanaPuddle.Fonts;
using SelvoTro.KanaPuddle.Game;
using SelvoTro.KanaPuddle.KanaResource;
using SelvoTro.KanaPuddle.Players;
using SelvoTro.KanaPuddle.RainDrops;
using SelvoTro.KanaPuddle.UIControls;

namespace SelvoTro.KanaPuddle.Examples.FindTheKana
{
    /// <summary>
    /// Drives the game from a board of the configured kana: the status text asks for one kana by
    /// its romaji, and a click on a stone with that romaji scores and removes it.
    /// </summary>
    public class FindTheKanaGameController : IGameController
    {
        private readonly FindTheKanaGame game;
        private readonly FindTheKanaConfigurationSection config;
        private readonly KanaPuddleConfigurationSection generalConfig;
        private readonly KanaRepository kanaRepository;
        /// <summary>
        /// The board and remainingKana hold the same kana; a right click removes the kana from
        /// both.
        /// </summary>
        private readonly KanaBoard board = new KanaBoard();
        private readonly List<Kana> remainingKana = new List<Kana>();
        private readonly Random random = new Random();
        /// <summary>
        /// This is null until the first question. game_GameStateChanged checks it so that a running
        /// state with no question yet shows no prompt.
        /// </summary>
        private Kana wantedKana;
        private string statusText;

        public event StatusTextChangedHandler StatusTextChanged;
        public event GameStateChangedHandler GameStateChanged;

        public FindTheKanaGameController(FindTheKanaGame game, FindTheKanaConfigurationSection config,
                                         KanaPuddleConfigurationSection generalConfig, KanaRepository kanaRepository)
        {
            this.game = game;
            this.config = config;
            this.generalConfig = generalConfig;
            this.kanaRepository = kanaRepository;

            board.AutoArangeStones = true;
            // Both handlers are attached once, here, for the controller's whole life.
            board.StoneClicked += board_StoneClicked;
            game.GameStateChanged += game_GameStateChanged;

            // The board is filled at construction so that a stopped game already shows the
            // configured kana.
            LoadKana();
        }

        public PlayerProfile Player
        {
            get { return game.Player; }
            set { game.Player = value; }
        }

        public GameState State
        {
            get { return game.GameState; }
        }

        public string StatusText
        {
            get { return statusText; }
        }

        public object GUI
        {
            get { return board; }
        }

        public void StartNewGame()
        {
            // StopGame asks first. If the player declines, the game is still running or paused,
            // and the check below returns without touching it.
            StopGame(true);
            if (game.GameState != GameState.Stopped)
                return;

            // The kana are reloaded so that options saved during the last game take effect.
            // OptionsChanged skips the reload while a game is under way.
            LoadKana();
            // LoadKana drops codes the repository has no kana for, so this also catches a list
            // made only of such codes.
            if (remainingKana.Count == 0)
            {
                SetStatusText("There is no kana to find: choose some on the Find the Kana options page.");
                return;
            }

            // wantedKana is cleared before game.StartNewGame, so a state change raised there
            // cannot show the previous game's question. AskForNextKana sets it right after.
            wantedKana = null;
            game.StartNewGame();
            AskForNextKana();
        }

        public void StopGame(bool askConfirmation)
        {
            if (game.GameState == GameState.Stopped)
                return;

            // Any answer but Yes leaves the game as it is.
            if (askConfirmation && MessageBox.Show("Stop the current game?", FindTheKanaGame.HIGH_SCORE_TABLE_NAME,
                                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            game.StopGame();
            SetStatusText("The game was stopped.");
        }

        public void PauseGame()
        {
            // A pause is only requested from Running, so a stopped game is never paused.
            if (game.GameState == GameState.Running)
                game.Pause(true);
        }

        public void UnpauseGame()
        {
            // Unpausing is only requested from Paused.
            if (game.GameState == GameState.Paused)
                game.Pause(false);
        }

        public void TogglePauseGame()
        {
            game.TogglePause();
        }

        /// <summary>
        /// A stopped game shows the new kana at once; a running or paused one keeps its board until
        /// the next New game.
        /// </summary>
        public void OptionsChanged()
        {
            if (game.GameState == GameState.Stopped)
                LoadKana();
        }

        public void Deactivated()
        {
            // When the window loses focus, a running game is paused.
            PauseGame();
        }

        public void Clear()
        {
            // Unlike StopGame(true), this stops without asking.
            game.StopGame();
            board.Clear();
            remainingKana.Clear();
            SetStatusText(null);
        }

        private void LoadKana()
        {
            // A new font is made on each load, so a kana font changed in the general options shows
            // on the next load. The size is 24.
            board.KanaFont = new Font(FontsManager.GetFontFamily(generalConfig.UserInterface.KanaFont), 24);
            board.Clear();
            remainingKana.Clear();

            foreach (int code in config.Kana.GetAllValues())
            {
                Kana kana = kanaRepository.GetKana(code);
                // Codes with no kana in the repository are skipped.
                if (kana != null)
                    remainingKana.Add(kana);
            }

            board.AddStones(remainingKana.ToArray());
        }

        private void AskForNextKana()
        {
            // Next(n) gives 0 to n-1, so callers must ensure at least one kana remains. The found
            // kana is removed before this call, so it is not asked again.
            wantedKana = remainingKana[random.Next(remainingKana.Count)];
            ShowWantedKana();
        }

        private void ShowWantedKana()
        {
            SetStatusText(string.Format("Find '{0}'. Score: {1}", wantedKana.Romaji, game.Score));
        }

        private void SetStatusText(string text)
        {
            statusText = text;

            if (StatusTextChanged != null)
                StatusTextChanged(this, new StatusTextChangedEventArgs(text));
        }

        private void board_StoneClicked(object sender, KanaBoard.StoneClickedEventArgs e)
        {
            // Clicks while stopped or paused are ignored, and the board is also disabled while
            // paused.
            if (game.GameState != GameState.Running)
                return;

            // Stones are compared by romaji, not identity. Any stone with the wanted romaji counts
            // as right, such as the other syllabary's kana for the same sound, or zi and di, which
            // both read ji.
            if (e.Kana.Romaji != wantedKana.Romaji)
            {
                game.WrongKanaFound();
                SetStatusText(string.Format("That is '{0}'. Find '{1}'. Score: {2}", e.Kana.Romaji, wantedKana.Romaji, game.Score));
                return;
            }

            game.RightKanaFound();
            // The clicked stone is removed, which may not be wantedKana when the two share a
            // romaji.
            board.RemoveStone(e.Kana);
            remainingKana.Remove(e.Kana);

            if (remainingKana.Count > 0)
            {
                AskForNextKana();
            }
            else
            {
                // The text is set before AllKanaFound. game_GameStateChanged only rewrites the
                // status for Paused or Running.
                SetStatusText(string.Format("Every kana was found. Score: {0}", game.Score));
                game.AllKanaFound();
            }
        }

        private void game_GameStateChanged(object sender, GameStateChangedEventArgs e)
        {
            // The board is disabled while paused so that no stone can be clicked.
            board.Enabled = game.GameState != GameState.Paused;

            if (game.GameState == GameState.Paused)
                SetStatusText("Paused.");
            else if (game.GameState == GameState.Running && wantedKana != null)
                ShowWantedKana();

            // The game's state changes are passed on with the same arguments.
            if (GameStateChanged != null)
                GameStateChanged(this, e);
        }
    }
}
