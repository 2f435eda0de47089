/*
 * Drives the main window. At construction it loads extra font files, checks the kana font, loads
 * the games (rain drops), initializes each one with a resource callback, orders them by the
 * configured list and builds the game menu. Problems found along the way are collected as warnings
 * and shown when the window first appears, just before the player profile dialog. After that, view
 * events arrive through the public methods and are routed to the selected rain drop's game
 * controller. Selecting a rain drop unhooks the previous one's events and hooks the new one's, so
 * menu enablement, status text and title follow the game shown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Reflection;
using SelvoTro.KanaPuddle.Config.FileConfig;
using SelvoTro.KanaPuddle.Fonts;
using SelvoTro.KanaPuddle.Game;
using SelvoTro.KanaPuddle.KanaResource;
using SelvoTro.KanaPuddle.Languages;
using SelvoTro.KanaPuddle.Players;
using SelvoTro.KanaPuddle.Properties;
using SelvoTro.KanaPuddle.RainDrops;
using SelvoTro.KanaPuddle.Utils;

namespace SelvoTro.KanaPuddle.UI
{
    /// <summary>
    /// Presenter class for the main window.
    /// </summary>
    internal class KanaPuddlePresenter
    {
        private readonly IKanaPuddleView view;
        /// <summary>
        /// Collected during construction and shown together by WindowShown. Nothing removes entries
        /// afterwards.
        /// </summary>
        private readonly List<Exception> warnings = new List<Exception>();
        private KanaRepository kanaRepository;
        private LanguageManager languageManager;

        private Configuration config;
        private KanaPuddleConfigurationSection generalConfig;

        private IRainDropProvider rainDropProvider;
        /// <summary>
        /// Rain drops that initialized successfully, in menu order: configured names first, then
        /// the rest.
        /// </summary>
        private List<IRainDrop> rainDrops = new List<IRainDrop>();
        /// <summary>
        /// The game shown in the window, or null. Only SetCurrentRainDrop changes it, and the event
        /// subscriptions follow it.
        /// </summary>
        private IRainDrop currentRainDrop;

        private string baseWindowTitle;
        /// <summary>
        /// Fallback status, shown when no game is connected or when a game reports null text.
        /// </summary>
        private string statusText = Resources.Status_Ready;
        private IPlayersManager playersManager;
        /// <summary>
        /// Non-null only while a kana table window exists. The Closed handler resets it to null.
        /// </summary>
        private KanaTableController kanaTableController;

        public KanaPuddlePresenter(IKanaPuddleView view, Configuration config, KanaRepository kanaRepository, IRainDropProvider rainDropProvider)
        {
            if (view == null) throw new ArgumentNullException("view");
            if (config == null) throw new ArgumentNullException("config");
            if (kanaRepository == null) throw new ArgumentNullException("kanaRepository");
            if (rainDropProvider == null) throw new ArgumentNullException("rainDropProvider");

            this.view = view;
            this.config = config;
            // The general section is read here, before any initializer or callback below reads
            // generalConfig.
            this.generalConfig = KanaPuddleConfigurationSection.GetSection(config);
            this.kanaRepository = kanaRepository;
            this.rainDropProvider = rainDropProvider;

            warnings.Clear();

            // Order matters. InitializeFonts throws when the kana font is missing, which aborts
            // construction. The rain drop list must exist before the menu is built from it.
            // playersManager must exist before RefreshPlayerName reads it.
            InitializeBaseWindowTitle();
            InitializeFonts();
            languageManager = new LanguageManager();

            // Rain drops may call ProvideResources back during this step, which reads config,
            // generalConfig and kanaRepository, all set above.
            InitializeRainDropList();
            InitializeGameMenu();
            playersManager = new PlayersManager();
            RefreshWindowTitle();
            RefreshPlayerName();
        }

        private void InitializeBaseWindowTitle()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            // Title and informational version of this assembly, joined by one space. Other window
            // titles are built on this string.
            baseWindowTitle = string.Format("{0} {1}", AssemblyUtil.GetAssemblyTitle(assembly), AssemblyUtil.GetAssemblyInformationalVersion(assembly));
        }

        private void InitializeFonts()
        {
            #region Add additional fonts

            // A missing or unreadable extra font only adds a warning, so the program still starts.
            foreach (FontConfigurationElement fontElement in generalConfig.Fonts)
            {
                if (File.Exists(fontElement.FileName))
                {
                    try
                    {
                        FontsManager.AddFont(fontElement.FileName);
                    }
                    catch
                    {
                        warnings.Add(new KanaPuddleException(string.Format("The font file \"{0}\" could not be loaded.", fontElement.FileName)));
                    }
                }
                else
                {
                    warnings.Add(new KanaPuddleException(string.Format("The font file \"{0}\" does not exist.", fontElement.FileName)));
                }
            }

            #endregion

            #region Verify the kana font

            try
            {
                // A null family and any exception from the lookup both end as a
                // KanaPuddleException that wraps the cause. Unlike the extra fonts, a missing kana
                // font stops construction.
                if (FontsManager.GetFontFamily(generalConfig.UserInterface.KanaFont) == null)
                    throw new FontsManagerException(string.Format(Resources.Ex_Fnt_FontNotInstalled, generalConfig.UserInterface.KanaFont));
            }
            catch (Exception ex)
            {
                throw new KanaPuddleException(string.Format("The kana font does not exist. Font name: \"{0}\"", generalConfig.UserInterface.KanaFont), ex);
            }

            #endregion
        }

        private void InitializeRainDropList()
        {
            Exception[] exceptions;
            // Load failures come back in the out array instead of being thrown, and either result
            // may be null.
            IRainDrop[] allRainDrops = rainDropProvider.GetRainDrops(out exceptions);

            if (exceptions != null)
                warnings.AddRange(exceptions);

            if (allRainDrops != null)
            {
                Dictionary<string, IRainDrop> rainDropsByName = new Dictionary<string, IRainDrop>();

                foreach (IRainDrop rainDrop in allRainDrops)
                {
                    // The name is the key. The first rain drop with a given name wins, and a later
                    // duplicate is skipped with a warning without being initialized.
                    if (rainDropsByName.ContainsKey(rainDrop.About.Name))
                    {
                        warnings.Add(new KanaPuddleException(string.Format("A Rain Drop with the same name has been already loaded. Rain Drop name: '{0}'.", rainDrop.About.Name)));
                    }
                    else
                    {
                        try
                        {
                            // Initialize may call ProvideResources back. The rain drop is added
                            // only after Initialize succeeds, so one that throws is left out of
                            // the menu. A KanaPuddleException is kept as is, while other
                            // exceptions are wrapped with the rain drop's name.
                            rainDrop.Initialize(generalConfig, ProvideResources);
                            rainDropsByName.Add(rainDrop.About.Name, rainDrop);
                        }
                        catch (KanaPuddleException ex)
                        {
                            warnings.Add(ex);
                        }
                        catch (Exception ex)
                        {
                            warnings.Add(new KanaPuddleException(string.Format("Error initializing '{0}' Rain Drop.", rainDrop.About.Name), ex));
                        }
                    }
                }

                // Configured names come first, in configured order, and unknown names are ignored.
                // Each match is removed from the dictionary so a repeated name cannot add it
                // twice. Example: loaded A, B and C with the order list [C, X, A] gives C, A, then
                // B.
                foreach (StringValueConfigurationElement valueConfigElement in generalConfig.RainDropsOrder)
                {
                    if (rainDropsByName.ContainsKey(valueConfigElement.Value))
                    {
                        rainDrops.Add(rainDropsByName[valueConfigElement.Value]);
                        rainDropsByName.Remove(valueConfigElement.Value);
                    }
                }

                // Dictionary enumeration order is unspecified, so the unlisted rain drops follow
                // in no defined order.
                rainDrops.AddRange(rainDropsByName.Values);
            }
        }

        private void InitializeGameMenu()
        {
            // Reads rainDrops, so it must run after InitializeRainDropList.
            view.CreateRainDropMenuItems(rainDrops.ToArray());
        }

        /// <summary>
        /// Called back by games during Initialize. The result array matches resourceIds position by
        /// position; for example [KanaRepository, GeneralConfig] returns [kanaRepository,
        /// generalConfig]. Config returns the requester's section, created with its default values
        /// and saved when the file lacks it.
        /// </summary>
        private object[] ProvideResources(IRainDrop requester, params RainDropResourceType[] resourceIds)
        {
            if (requester == null) throw new ArgumentNullException("requester");
            if (resourceIds == null) throw new ArgumentNullException("resourceIds");

            object[] result = new object[resourceIds.Length];

            for (int i = 0; i < resourceIds.Length; i++)
            {
                // Any other value throws ArgumentOutOfRangeException, and entries already filled
                // are dropped with the array. The message names the index only when several ids
                // were asked for.
                switch (resourceIds[i])
                {
                    case RainDropResourceType.GeneralConfig:
                        result[i] = generalConfig;
                        break;

                    case RainDropResourceType.Config:
                        result[i] = GetOrCreateRainDropConfig(requester);
                        break;

                    case RainDropResourceType.KanaRepository:
                        result[i] = kanaRepository;
                        break;

                    default:
                        if (resourceIds.Length > 1)
                            throw new ArgumentOutOfRangeException(string.Format("Invalid resource id received at index {0}. Resource id: {1}.", i, resourceIds[i]), "resourceIds");
                        else
                            throw new ArgumentOutOfRangeException(string.Format("Invalid resource id received: {0}.", resourceIds[i]), "resourceIds");
                }
            }

            return result;
        }

        private ConfigurationSection GetOrCreateRainDropConfig(IRainDrop rainDrop)
        {
            try
            {
                // There is no fallback name, so a rain drop that gives none fails here.
                string sectionName = rainDrop.ConfigSectionName;
                if (sectionName == null)
                    throw new KanaPuddleException(string.Format("The Ran Drop '{0}' does not specify a configuration section name.", rainDrop.About.Name));

                // Configuration.GetSection returns null when the file has no section with this
                // name, which leads to the default section below.
                ConfigurationSection rainDropConfig = config.GetSection(sectionName);

                if (rainDropConfig == null)
                {
                    // The configuration could not be found, so we will create a 
                    // new default configuration object based on the application
                    // information and the RainDrop bahavior.

                    try
                    {
                        // A KanaPuddleException from the rain drop passes through unchanged, and
                        // anything else is wrapped with the rain drop's name.
                        rainDropConfig = rainDrop.NewDefaultConfiguration();
                    }
                    catch (KanaPuddleException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        throw new KanaPuddleException(string.Format("Error creating the default configuration object for Rain Drop '{0}'.", rainDrop.About.Name), ex);
                    }

                    if (rainDropConfig == null)
                        throw new KanaPuddleException(string.Format("Default configuration object returned by Rain Drop '{0}' is null.", rainDrop.About.Name));

                    // The save writes the new default section to disk, so later runs find it
                    // instead of creating it again. Full, because Mono's other modes drop the
                    // sections that were read but not changed.
                    config.Sections.Add(rainDrop.ConfigSectionName, rainDropConfig);
                    config.Save(ConfigurationSaveMode.Full);
                }

                return rainDropConfig;
            }
            catch (KanaPuddleException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // The outer handlers pass a KanaPuddleException through and wrap everything else,
                // including failures from GetSection or Save. Callers therefore only ever see
                // KanaPuddleException.
                throw new KanaPuddleException(string.Format("Error creating the configuration section for Rain Drop '{0}'.", rainDrop.About.Name), ex);
            }
        }

        private void currentRainDrop_InsertedIntoHighScore(object sender, InsertedIntoHighScoreEventArgs e)
        {
            // A sender that is not a rain drop, or a negative rank, is ignored.
            if (sender is IRainDrop && e.Rank >= 0)
            {
                IRainDrop rainDrop = (IRainDrop) sender;
                
                // The window lists every loaded rain drop's page but opens on the sender's page.
                // The table is selected and the row highlighted before the GUI is created.
                List<IHighScorePageUIController> views = new List<IHighScorePageUIController>();
                foreach (IRainDrop tmpRainDrop in rainDrops)
                {
                    views.Add(tmpRainDrop.HighScoreUIController);
                }

                rainDrop.HighScoreUIController.SelectedTableName = e.HighScoreTableName;
                rainDrop.HighScoreUIController.SetHighLightedItem(e.HighScoreTableName, e.Rank);
 
                HighScoreController controller = view.CreateHighScoresGUI(views.ToArray());
                controller.SelectedPage = rainDrop.HighScoreUIController;
                controller.ShowView();
            }
        }

        private void GameController_GameStateChanged(object sender, EventArgs e)
        {
            if (sender is IGameController)
            {
                IGameController gameController = (IGameController) sender;

                // Only the current rain drop's controller is subscribed. Running and Paused enable
                // all three items, Stopped leaves only New Game, and any other state disables all
                // three.
                switch (gameController.State)
                {
                    case GameState.Stopped:
                        view.MenuItemNewGameEnabled = true;
                        view.MenuItemStopGameEnabled = false;
                        view.MenuItemPauseGameEnabled = false;
                        break;

                    case GameState.Running:
                        view.MenuItemNewGameEnabled = true;
                        view.MenuItemStopGameEnabled = true;
                        view.MenuItemPauseGameEnabled = true;
                        break;

                    case GameState.Paused:
                        view.MenuItemNewGameEnabled = true;
                        view.MenuItemStopGameEnabled = true;
                        view.MenuItemPauseGameEnabled = true;
                        break;

                    default:
                        view.MenuItemNewGameEnabled = false;
                        view.MenuItemStopGameEnabled = false;
                        view.MenuItemPauseGameEnabled = false;
                        break;
                }
            }
        }

        private void GameController_StatusTextChanged(object sender, StatusTextChangedEventArgs e)
        {
            // When the game reports null, the presenter's default text is shown instead.
            view.StatusText = e.NewStatusText != null ? e.NewStatusText : statusText;
        }

        private void DisconnectCurrentRainDrop()
        {
            if (currentRainDrop != null)
            {
                // The game is paused before it is detached, so it does not keep running while
                // hidden, and its state is kept. currentRainDrop is left set, and
                // SetCurrentRainDrop replaces it right after.
                currentRainDrop.GameController.PauseGame();
                currentRainDrop.InsertedIntoHighScore -= currentRainDrop_InsertedIntoHighScore;
                currentRainDrop.GameController.StatusTextChanged -= GameController_StatusTextChanged;
                currentRainDrop.GameController.GameStateChanged -= GameController_GameStateChanged;
                view.StatusText = statusText;
            }
        }

        private void SetCurrentRainDrop(IRainDrop rainDrop)
        {
            if (currentRainDrop != null)
            {
                DisconnectCurrentRainDrop();
            }

            // The old GUI is removed first. A null rain drop leaves the area empty and disables
            // the game menu items.
            view.RainDropGUI = null;
            currentRainDrop = rainDrop;

            if (currentRainDrop == null)
            {
                view.MenuItemNewGameEnabled = false;
                view.MenuItemStopGameEnabled = false;
                view.MenuItemPauseGameEnabled = false;
            }
            else
            {
                // The high score subscription is made for every rain drop. Status and state
                // subscriptions are made only when the game has a GUI to show.
                currentRainDrop.InsertedIntoHighScore += currentRainDrop_InsertedIntoHighScore;

                IGameController gameController = currentRainDrop.GameController;
                if (gameController.GUI != null)
                {
                    view.RainDropGUI = gameController.GUI;
                    gameController.StatusTextChanged += GameController_StatusTextChanged;
                    gameController.GameStateChanged += GameController_GameStateChanged;
                }

                // Menu items are set from the game's current state right away: Stop and Pause are
                // enabled unless the game is stopped.
                view.StatusText = gameController.StatusText != null ? gameController.StatusText : statusText;
                view.MenuItemNewGameEnabled = true;
                view.MenuItemStopGameEnabled = gameController.State != GameState.Stopped;
                view.MenuItemPauseGameEnabled = gameController.State != GameState.Stopped;
            }

            RefreshWindowTitle();
        }

        private void PauseGames()
        {
            // Every loaded game is paused, not just the current one. The menu handlers call this
            // before opening other windows.
            foreach (IRainDrop rainDrop in rainDrops)
            {
                rainDrop.GameController.PauseGame();
            }
        }

        private void RefreshWindowTitle()
        {
            if (currentRainDrop == null)
                view.WindowTitle = baseWindowTitle;
            else
                view.WindowTitle = string.Format("{0} - {1}", baseWindowTitle, currentRainDrop.About.Name);
        }

        private void RefreshPlayerName()
        {
            // With no player, a placeholder text is shown instead of a name.
            if (playersManager.CurrentPlayer == null)
                view.PlayerName = "< No Player >";
            else
                view.PlayerName = playersManager.CurrentPlayer.Name;
        }

        private void SetPlayer(PlayerProfile player, bool askConfirmation)
        {
            // Any state other than Stopped counts, paused games included.
            bool hasRunningGames = false;

            foreach (IRainDrop rainDrop in rainDrops)
            {
                if (rainDrop.GameController.State != GameState.Stopped)
                {
                    hasRunningGames = true;
                    break;
                }
            }

            bool done = false;
            if (hasRunningGames)
            {
                // With games running and askConfirmation set, the user may cancel, which leaves
                // everything unchanged. With askConfirmation false, as DisplayProfiles passes, no
                // game is stopped here before the clearing below.
                if (askConfirmation)
                {
                    if (view.ConfirmStopRunningGames())
                    {
                        foreach (IRainDrop rainDrop in rainDrops)
                            rainDrop.GameController.StopGame(false);
                    }
                    else
                    {
                        done = true;
                    }
                }
            }

            if (!done)
            {
                // The current game is detached so that none is shown, then every game is cleared
                // and given the manager's current player.
                SetCurrentRainDrop(null);
                foreach (IRainDrop rainDrop in rainDrops)
                    rainDrop.GameController.Clear();
                foreach (IRainDrop rainDrop in rainDrops)
                    rainDrop.GameController.Player = playersManager.CurrentPlayer;

                // With no player the rain drop menu entries are disabled, so no game can be
                // picked.
                if (player == null)
                    view.MenuItemsRainDropsEnabled = false;
                else
                    view.MenuItemsRainDropsEnabled = true;

                RefreshPlayerName();
            }
        }

        private void DisplayProfiles()
        {
            // The player is captured before the dialog so a change can be detected afterwards.
            // PlayerProfile does not override equality, so the check compares references, and
            // picking the same profile object changes nothing.
            PlayerProfile oldPlayer = playersManager.CurrentPlayer;

            PlayerProfileController profileController = view.CreateProfilesGUI(playersManager);
            profileController.ShowView(true);
            
            PlayerProfile newPlayer = playersManager.CurrentPlayer;
            // The player list is written only when the dialog modified it.
            if (playersManager.ListIsModified)
                playersManager.Save();

            if (oldPlayer != newPlayer)
                SetPlayer(newPlayer, false);
        }

        #region Events handling

        /// <summary>
        /// Like every public handler below, this catches any exception and shows it through the
        /// view, so nothing propagates out of the event. Construction warnings are shown first,
        /// then the profile dialog opens.
        /// </summary>
        public void WindowShown()
        {
            try
            {
                if (warnings.Count > 0)
                {
                    view.DisplayErrors(warnings.ToArray());
                }

                DisplayProfiles();
            }
            catch(Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void WindowDeactivated()
        {
            try
            {
                // Every loaded game is told, not only the current one.
                foreach (IRainDrop rainDrop in rainDrops)
                {
                    rainDrop.GameController.Deactivated();
                }
            }
            catch(Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void ExitMenuItemClicked()
        {
            try
            {
                view.CloseWindow();
            }
            catch(Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void RainDropMenuItemClicked(IRainDrop rainDrop)
        {
            try
            {
                // A null rain drop is ignored. Clicking the current game's item disconnects it,
                // which pauses it, and then reconnects it.
                if (rainDrop != null)
                {
                    SetCurrentRainDrop(rainDrop);
                }
            }
            catch(Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void NewGameMenuItemClicked()
        {
            try
            {
                // This does nothing while no game is selected, and the same holds for Stop and
                // Pause.
                if (currentRainDrop != null)
                    currentRainDrop.GameController.StartNewGame();
            }
            catch(Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void StopGameMenuItemClicked()
        {
            try
            {
                if (currentRainDrop != null)
                    currentRainDrop.GameController.StopGame(true);
            }
            catch(Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void PauseGameMenuItemClicked()
        {
            try
            {
                if (currentRainDrop != null)
                    currentRainDrop.GameController.TogglePauseGame();
            }
            catch(Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void SelectPlayerMenuItemClicked()
        {
            try
            {
                PauseGames();
                DisplayProfiles();
            }
            catch(Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void HighScoreMenuItemClicked()
        {
            try
            {
                PauseGames();

                List<IHighScorePageUIController> views = new List<IHighScorePageUIController>();
                // This stays null when no game is current.
                IHighScorePageUIController selectedPage = null;

                foreach (IRainDrop rainDrop in rainDrops)
                {
                    views.Add(rainDrop.HighScoreUIController);
                    if (rainDrop == currentRainDrop)
                    {
                        selectedPage = rainDrop.HighScoreUIController;
                    }
                }

                HighScoreController controller = view.CreateHighScoresGUI(views.ToArray());
                controller.SelectedPage = selectedPage;
                controller.ShowView();
            }
            catch(Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void OptionsMenuItemClicked()
        {
            try
            {
                PauseGames();

                List<IOptionsPageUIController> views = new List<IOptionsPageUIController>();
                IOptionsPageUIController selectedView = null;

                // A new general options view is made on each call and disposed when the block
                // ends. Its page comes first, followed by each rain drop's page in menu order.
                using (GeneralOptionsView generalOptionsView = new GeneralOptionsView(languageManager))
                {
                    generalOptionsView.Initialize(generalConfig);
                    views.Add(new GeneralOptionsUIController(generalOptionsView));

                    foreach (IRainDrop rainDrop in rainDrops)
                    {
                        views.Add(rainDrop.OptionsUIController);
                        if (rainDrop == currentRainDrop)
                        {
                            selectedView = rainDrop.OptionsUIController;
                        }
                    }

                    OptionsController optionsController = view.CreateOptionsGUI(config, views.ToArray());
                    // A fresh controller is subscribed on each call.
                    optionsController.OptionsSaved += optionsController_OptionsSaved;
                    optionsController.SelectedPage = selectedView;
                    optionsController.ShowView(true);
                }
            }
            catch(Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        private void optionsController_OptionsSaved(object sender, OptionsController.OptionsSavedEventArgs e)
        {
            try
            {
                // Every game is told that options were saved. An open kana table re-reads the font
                // from the configuration, so a font change shows without reopening it.
                foreach (IRainDrop rainDrop in rainDrops)
                {
                    rainDrop.GameController.OptionsChanged();
                }

                if (kanaTableController != null)
                {
                    kanaTableController.FontFamily = FontsManager.GetFontFamily(generalConfig.UserInterface.KanaFont);
                }
            }
            catch(Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void AboutMenuItemClicked()
        {
            try
            {
                PauseGames();

                view.DisplayAbout();
            }
            catch(Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void KanaTableMenuItemClicked()
        {
            try
            {
                DisplayKanaTable();
            }
            catch(Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        private void DisplayKanaTable()
        {
            // The table window is created once and reused. Later calls just show and focus it
            // until its Closed event clears the field, and the next call then creates a new one.
            if (kanaTableController == null)
            {
                FontFamily kanaFont = FontsManager.GetFontFamily(generalConfig.UserInterface.KanaFont);
                kanaTableController = view.CreateKanaTableGUI(kanaRepository, kanaFont);
                kanaTableController.Closed +=kanaTableController_Closed;
            }

            kanaTableController.Show();
            kanaTableController.Focus();
        }

        private void kanaTableController_Closed(object sender, KanaTableController.ClosedEventArgs e)
        {
            if (kanaTableController != null)
            {
                kanaTableController = null;
            }
        }

        #endregion
    }
}
