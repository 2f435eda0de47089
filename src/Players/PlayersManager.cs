#region Using Directives

using System;
using System.IO;

#endregion

namespace SelvoTro.KanaPuddle.Players
{
    internal class PlayersManager : IPlayersManager
    {
        /// <summary>
        /// A relative name, so it resolves against the current working directory rather than the
        /// executable's folder.
        /// </summary>
        private const string PLAYERS_FILE_NAME = "players.xml";

        private PlayerProfileList players;
        private PlayerProfile currentPlayer;
        private bool listIsModified;

        public PlayerProfile CurrentPlayer
        {
            get { return currentPlayer; }
            set
            {
                // Only a profile already in the list can become current.
                if (!players.Contains(value))
                    throw new KanaPuddleException("The player is not in the list of players.");

                currentPlayer = value;
            }
        }

        public bool ListIsModified
        {
            get { return listIsModified; }
        }

        public PlayersManager()
        {
            // A missing file gives an empty list. A file that exists but cannot be read throws out
            // of this constructor.
            players = LoadPlayers(PLAYERS_FILE_NAME);
            if (players == null)
                players = new PlayerProfileList();
            
            currentPlayer = null;
        }

        /// <summary>
        /// Loads the player list from a specified xml file.
        /// </summary>
        /// <param name="fileName">Name of the xml file that will be loaded, including the full path.</param>
        /// <returns>The list of players that are described into the xml file. If the file can not be found this method returns null.</returns>
        private PlayerProfileList LoadPlayers(string fileName)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    using (FileStream fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        return PlayerProfileSerializer.Deserialize(fileStream);
                    }
                }
                catch(Exception ex)
                {
                    // Any open or parse failure is wrapped, so callers only need to catch
                    // KanaPuddleException.
                    throw new KanaPuddleException("Error reading the players xml file.", ex);
                }
            }
            return null;
        }

        public void ReloadPlayers()
        {
            PlayerProfileList loadedPlayers = LoadPlayers(PLAYERS_FILE_NAME);
            // Unsaved additions and removals are discarded. The current player becomes its reloaded
            // profile, or none when the file no longer holds it.
            players = loadedPlayers ?? new PlayerProfileList();
            listIsModified = false;

            if (currentPlayer != null)
                currentPlayer = players.Find(delegate(PlayerProfile player) { return player.Id == currentPlayer.Id; });
        }

        public PlayerProfile[] GetPlayers()
        {
            return players.ToArray();
        }

        public void AddPlayer(PlayerProfile newPlayer)
        {
            // Duplicates are ignored and leave ListIsModified unchanged.
            if (players.Contains(newPlayer))
                return;

            players.Add(newPlayer);
            listIsModified = true;
        }

        public void RemovePlayer(PlayerProfile player)
        {
            players.Remove(player);
            // The flag is set even when the player was not in the list.
            listIsModified = true;

            if (currentPlayer == player)
                currentPlayer = null;
        }

        public bool Contains(PlayerProfile player)
        {
            return players.Contains(player);
        }

        /// <summary>
        /// Serializes the list of players to the players xml file.
        /// </summary>
        public void Save()
        {
            try
            {
                // FileMode.Create truncates an existing file before writing. If serializing fails,
                // the old contents are gone and ListIsModified stays true.
                using (FileStream fileStream = File.Open(PLAYERS_FILE_NAME, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    PlayerProfileSerializer.Serialize(fileStream, players);
                    // The flag is cleared only after a complete write.
                    listIsModified = false;
                }
            }
            catch(Exception ex)
            {
                throw new KanaPuddleException(string.Format("Error saving the players to file '{0}'", PLAYERS_FILE_NAME), ex);
            }
        }
    }
}
