using System;
using System.Drawing;
using SelvoTro.KanaPuddle.KanaResource;
using SelvoTro.KanaPuddle.Players;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.UI
{
    /// <summary>
    /// The main window seen from its presenter. Setters push state in, and the Create methods build
    /// sub-windows and return their controllers, so callers never handle form types.
    /// </summary>
    internal interface IKanaPuddleView
    {
        string WindowTitle { set; }
        string PlayerName { set; }

        /// <summary>
        /// Display an exception.
        /// </summary>
        /// <param name="ex">Exception to display.</param>
        void DisplayError(Exception ex);
        
        /// <summary>
        /// Display an error message.
        /// </summary>
        /// <param name="message">Message to display.</param>
        void DisplayErrorMessage(string message);

        /// <summary>
        /// Display a message.
        /// </summary>
        /// <param name="message">Message to display.</param>
        void DisplayMessage(string message);

        /// <summary>
        /// Shows several exceptions at once instead of one at a time.
        /// </summary>
        void DisplayErrors(Exception[] ex);

        /// <summary>
        /// Adds one menu entry per raindrop passed in.
        /// </summary>
        void CreateRainDropMenuItems(IRainDrop[] rainDrops);

        void CloseWindow();

        #region Status text

        string StatusText { set; }

        #endregion

        #region Toolbar and menu

        /// <summary>
        /// Write-only enable flags, so the view holds no game state of its own.
        /// </summary>
        bool MenuItemsRainDropsEnabled { set; }
        bool MenuItemNewGameEnabled { set; }
        bool MenuItemStopGameEnabled { set; }
        bool MenuItemPauseGameEnabled { set; }

        #endregion

        #region Main view

        /// <summary>
        /// Takes the object GUI exposed by the active raindrop's controller.
        /// </summary>
        object RainDropGUI { set; }

        #endregion

        #region High score

        /// <summary>
        /// Builds the high-score window for the given pages and returns its controller.
        /// </summary>
        HighScoreController CreateHighScoresGUI(IHighScorePageUIController[] highScoreUIList);

        #endregion

        #region Game

        /// <summary>
        /// Ask the user if it's ok to close all the running games.
        /// </summary>
        /// <returns>Returns true if the user agreed to close them or there are no active games. 
        /// Returns false if the user refused to close the active games.</returns>
        bool ConfirmStopRunningGames();

        #endregion

        #region About

        void DisplayAbout();

        #endregion

        #region Options

        /// <summary>
        /// Builds the options window over the given configuration and pages.
        /// </summary>
        OptionsController CreateOptionsGUI(System.Configuration.Configuration configuration, IOptionsPageUIController[] optionPages);

        #endregion

        #region Players

        /// <summary>
        /// Builds the profiles window on top of the given players manager.
        /// </summary>
        PlayerProfileController CreateProfilesGUI(IPlayersManager playersManager);

        #endregion

        #region Kana

        /// <summary>
        /// Builds the kana chart with the given repository and font family.
        /// </summary>
        KanaTableController CreateKanaTableGUI(KanaRepository kanaRepository, FontFamily fontFamily);

        #endregion
    }
}
