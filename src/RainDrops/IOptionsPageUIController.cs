using System.Configuration;

namespace SelvoTro.KanaPuddle.RainDrops
{
    /// <summary>
    /// An options page that a raindrop adds to the Options dialog. DataChanged is what turns on the
    /// dialog's Apply button.
    /// </summary>
    public interface IOptionsPageUIController
    {
        /// <summary>
        /// Title of the page.
        /// </summary>
        /// <remarks>This title will be show in the TOC item.</remarks>
        string Title { get; }

        /// <summary>
        /// Path of the page.
        /// </summary>
        /// <remarks>If a TOC item is /Game/General. It's menu path is "/Game/". That is to say,
        /// that this controller is responsible for all pages that are inside the /Game/ directory.</remarks>
        string MenuPath { get; }

        /// <summary>
        /// The GUI of the raindrop.
        /// </summary>
        /// <remarks>It should be a Windows Control.</remarks>
        object GUI { get; }

        /// <summary>
        /// An event to be triggered when a change was made in the settings. This will enable the Apply button in the Options View.
        /// </summary>
        event DataChangedHandler DataChanged;

        /// <summary>
        /// Initialize the ui controller.
        /// </summary>
        /// <param name="config">Already initialized general configuration section.</param>
        void Initialize(ConfigurationSection config);

        /// <summary>
        /// This method will be called when the user cancels the options.
        /// Clear any used resources here and discard all changes on the current settings.
        /// </summary>
        /// <remarks>This method can be not called even if Initialize was called before. This can happen if the user starts the options dialog window but closes it immediately.</remarks>
        void Clear();

        /// <summary>
        /// Commits this page's pending edits.
        /// </summary>
        void SaveChanges();

        /// <summary>
        /// Drops this page's pending edits; the counterpart of SaveChanges.
        /// </summary>
        void DiscardChanges();
    }
}
