/*
 * Drives a player-profile picker: it reads and changes the player list through IPlayersManager and
 * tells the view what to show, while the view forwards user actions to these methods.
 * ViewDisplayed resets the state for each display by recording the current player as both the
 * initial and the selected profile and clearing the modification flag. Creating and deleting
 * update the manager and the view together and set ListIsModified. Only SelectClicked changes the
 * current player and closes the view. Every public action method apart from ViewDisplayed catches
 * any exception and shows it through the view.
 */
namespace SelvoTro.KanaPuddle.UI
{
    using System;
    using Players;
    using Properties;

    internal class PlayerProfilePresenter
    {
        private readonly IPlayerProfileView view;
        private readonly PlayerProfileController controller;

        private IPlayersManager playersManager;
        private PlayerProfile initialProfile;
        private PlayerProfile selectedProfile;
        private bool listIsModified;

        public PlayerProfileController Controller
        {
            get { return controller; }
        }

        public PlayerProfile InitialProfile
        {
            get { return initialProfile; }
        }

        public PlayerProfile SelectedProfile
        {
            get { return selectedProfile; }
        }

        public bool ListIsModified
        {
            get { return listIsModified; }
        }

        public bool ProfileIsChanged
        {
            // Before ViewDisplayed runs, both fields are null, so this is false. It becomes true
            // when SelectClicked picks a profile other than the one that was current at display
            // time.
            get { return initialProfile != selectedProfile; }
        }

        public PlayerProfilePresenter(IPlayerProfileView view, IPlayersManager playersManager)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            if (playersManager == null)
                throw new ArgumentNullException("playersManager");

            this.view = view;
            this.playersManager = playersManager;

            // The controller is created last and is given this presenter once the view and manager
            // fields are set.
            controller = new PlayerProfileController(this);
        }

        public void ViewDisplayed()
        {
            initialProfile = playersManager.CurrentPlayer;
            selectedProfile = initialProfile;
            listIsModified = false;
            
            // The list is filled before the selection is set, so the selected player is already
            // among the view's items.
            view.Players = playersManager.GetPlayers();
            view.SelectedPlayer = selectedProfile;
            
            view.FocusNewProfileTextBox();
        }

        public void CreateClicked()
        {
            try
            {
                string name = view.NewProfileText;

                // A name made only of spaces is not empty, so it passes this check and becomes a
                // profile.
                if (string.IsNullOrEmpty(name))
                {
                    view.DisplayErrorMessage("Please provide a name for the new player.");
                    view.FocusNewProfileTextBox();
                }
                else
                {
                    PlayerProfile newPlayerProfile = new PlayerProfile(name);
                    // The manager is updated first. If AddPlayer throws, the view and
                    // listIsModified are left untouched and the catch below shows the error.
                    playersManager.AddPlayer(newPlayerProfile);
                    listIsModified = true;

                    view.AddPlayer(newPlayerProfile);
                    view.SelectedPlayer = newPlayerProfile;

                    // The text box is cleared so the next profile starts from an empty name.
                    view.NewProfileText = string.Empty;

                    view.FocusProfileList();
                }
            }
            catch (Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void DeleteClicked()
        {
            try
            {
                DeleteSelectedItem();
            }
            catch (Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void SelectClicked()
        {
            try
            {
                // This local hides the field. The field and the manager's current player change
                // only when a player is actually selected.
                PlayerProfile selectedProfile = view.SelectedPlayer;

                if (selectedProfile == null)
                    view.DisplayErrorMessage("Please select a player in the list.");
                else
                {
                    this.selectedProfile = selectedProfile;
                    playersManager.CurrentPlayer = selectedProfile;

                    // CloseView runs only after the current player has been stored, so the choice
                    // is in place when the view closes.
                    view.CloseView(true);
                }
            }
            catch (Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void SelectedProfileChanged()
        {
            try
            {
                // Delete and Select are both enabled exactly when a player is selected in the
                // list.
                PlayerProfile selectedPlayer = view.SelectedPlayer;
                
                if (selectedPlayer == null)
                {
                    view.ButtonDeleteEnabled = false;
                    view.ButtonSelectEnabled = false;
                }
                else
                {
                    view.ButtonDeleteEnabled = true;
                    view.ButtonSelectEnabled = true;
                }
            }
            catch (Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void NewProfileFocussed()
        {
            try
            {
                view.HeaderDescription = Resources.P_HeaderDescription_EnterPlayerName;
            }
            catch (Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        public void NewProfileLostFocus()
        {
            try
            {
                view.HeaderDescription = Resources.P_HeaderDescription_SelectPlayer;
            }
            catch (Exception ex)
            {
                view.DisplayError(ex);
            }
        }

        private void DeleteSelectedItem()
        {
            PlayerProfile selectedProfile = view.SelectedPlayer;

            // With no selection, nothing happens and no message is shown.
            if (selectedProfile != null)
            {
                bool confirm = view.ConfirmDeletePlayer(selectedProfile);

                if (confirm)
                {
                    // The initialProfile and selectedProfile fields are not changed here, even if
                    // they hold the removed profile.
                    playersManager.RemovePlayer(selectedProfile);
                    view.RemovePlayer(selectedProfile);
                    view.SelectedPlayer = null;

                    view.FocusNewProfileTextBox();
                    listIsModified = true;
                }
                else
                    view.FocusProfileList();
            }
        }

        public void ShowView(bool dialog)
        {
            try
            {
                // With dialog true this call does not return until the view has closed.
                view.DisplayMe(dialog);
            }
            catch (Exception ex)
            {
                view.DisplayError(ex);
            }
        }
    }
}
