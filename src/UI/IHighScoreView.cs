using System;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.UI
{
    /// <summary>
    /// Passive view driven by HighScorePresenter. Most members are write-only, so state flows from
    /// the presenter into the view.
    /// </summary>
    internal interface IHighScoreView
    {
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


        // Page title //

        string PageTitle { set; }


        IHighScorePageUIController[] TocItems { set; }

        /// <summary>
        /// Readable and writable, so the presenter can select a page through SelectPage.
        /// </summary>
        IHighScorePageUIController SelectedTocItem { get; set; }


        /// <summary>
        /// Takes the selected page's GUI object, or null to clear the area.
        /// </summary>
        object MainView { set; }

        /// <summary>
        /// Show the View in modal mode.
        /// </summary>
        void DisplayMe();
    }
}
