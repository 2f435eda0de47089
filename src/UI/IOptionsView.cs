using System;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.UI
{
    /// <summary>
    /// Options dialog with a table of contents of pages and a main area. Apply is enabled from the
    /// presenter through ButtonApplyEnabled.
    /// </summary>
    internal interface IOptionsView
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


        IOptionsPageUIController[] TocItems { set; }

        /// <summary>
        /// Readable and writable, so the presenter can select a page as well as read the user's
        /// choice.
        /// </summary>
        IOptionsPageUIController SelectedTocItem { get; set; }


        /// <summary>
        /// Takes the selected page's GUI object.
        /// </summary>
        object MainView { set; }

        // State of the buttons //

        bool ButtonApplyEnabled { set; }

        /// <summary>
        /// Show the View in modal mode.
        /// </summary>
        /// <param name="dialog">True to show in modal mode, false for shoing in non-modal mode.</param>
        void DisplayMe(bool dialog);
    }
}
