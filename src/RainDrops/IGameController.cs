using SelvoTro.KanaPuddle.Game;
using SelvoTro.KanaPuddle.Players;

namespace SelvoTro.KanaPuddle.RainDrops
{
    /// <summary>
    /// What the main window drives for one raindrop: lifecycle commands, status text, and the GUI
    /// it hosts.
    /// </summary>
    public interface IGameController
    {
        PlayerProfile Player { get; set; }

        /// <summary>
        /// The state of the game.
        /// </summary>
        GameState State { get; }

        /// <summary>
        /// The status text shown in the KanaPuddle window.
        /// </summary>
        string StatusText { get; }

        /// <summary>
        /// Contains the GUI that has to be shown in the KanaPuddle main window.
        /// </summary>
        object GUI { get; }

        /// <summary>
        /// The event to be triggered when status test is changed.
        /// </summary>
        event StatusTextChangedHandler StatusTextChanged;

        event GameStateChangedHandler GameStateChanged;
        
        void StartNewGame();
        /// <summary>
        /// askConfirmation lets the caller choose whether the user is asked before the game stops.
        /// </summary>
        void StopGame(bool askConfirmation);
        void PauseGame();
        void UnpauseGame();
        void TogglePauseGame();
        /// <summary>
        /// Called by the host so the game can react to changed options.
        /// </summary>
        void OptionsChanged();
        void Deactivated();
        void Clear();
    }
}
