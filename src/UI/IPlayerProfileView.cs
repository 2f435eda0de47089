using System;
using SelvoTro.KanaPuddle.Players;

namespace SelvoTro.KanaPuddle.UI
{
    /// <summary>
    /// Profile dialog view. The presenter pushes the list in and reads the selection back.
    /// </summary>
    internal interface IPlayerProfileView
    {
        // Messages //
        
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
        /// Replaces the whole list. AddPlayer and RemovePlayer change single entries.
        /// </summary>
        PlayerProfile[] Players { set; }

        /// <summary>
        /// Read back to find which profile the user picked.
        /// </summary>
        PlayerProfile SelectedPlayer { get; set; }

        void AddPlayer(PlayerProfile newPlayer);

        void RemovePlayer(PlayerProfile selectedPlayer);

        /// <summary>
        /// Ask the user for confirmation for deleting a profile.
        /// </summary>
        /// <param name="player">Player to be deleted.</param>
        /// <returns>Returns true if the user acknowledged to delete the profile. Otherwise returns false.</returns>
        bool ConfirmDeletePlayer(PlayerProfile player);


        /// <summary>
        /// Text of the new-profile box, read and written by the presenter.
        /// </summary>
        string NewProfileText { get; set; }

        string HeaderTitle { set; }

        string HeaderDescription { set; }


        // Control the focus //

        void FocusNewProfileTextBox();

        void FocusProfileList();


        /// <summary>
        /// Buttons state.
        /// </summary>
        bool ButtonDeleteEnabled { set; }

        bool ButtonSelectEnabled { set; }

        /// <summary>
        /// success tells how the dialog ended when it closes.
        /// </summary>
        void CloseView(bool success);

        /// <summary>
        /// dialog chooses between modal and non-modal display.
        /// </summary>
        void DisplayMe(bool dialog);
    }
}
