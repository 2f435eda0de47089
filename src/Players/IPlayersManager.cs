namespace SelvoTro.KanaPuddle.Players
{
    internal interface IPlayersManager
    {
        /// <summary>
        /// Save writes this together with the player list.
        /// </summary>
        PlayerProfile CurrentPlayer { get; set; }

        /// <summary>
        /// Returns true if the list has been modified.
        /// </summary>
        bool ListIsModified { get; }

        /// <summary>
        /// Reloads the players list.
        /// </summary>
        void ReloadPlayers();

        PlayerProfile[] GetPlayers();

        void AddPlayer(PlayerProfile newPlayer);

        void RemovePlayer(PlayerProfile player);

        bool Contains(PlayerProfile player);

        /// <summary>
        /// Save the players list and the current player.
        /// </summary>
        void Save();
    }
}
