namespace SelvoTro.KanaPuddle.HighScore
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using Utils;

    /// <summary>
    /// Provides the base class for all file high scores manager.
    /// </summary>
    public abstract class FileHighScoreManagerBase<TItem> : IHighScoreManager
        where TItem : HighScoreItem
    {
        /// <summary>
        /// Specifies the full path of the high score file.
        /// </summary>
        protected readonly string fileName;

        /// <summary>
        /// Keeps all the loaded high score tables.
        /// </summary>
        protected HighScoreTableCollection<TItem> highScoreTables;

        /// <summary>
        /// Turns the decrypted stream into the table collection and back; the file layout around it
        /// is fixed by this class.
        /// </summary>
        private IHighScoreSerializer<TItem> serializer;

        /// <summary>
        /// When it's called the derived classes should present a list of HighScoreTable that will
        /// serve as an empty high score.
        /// </summary>
        /// <returns>An array of empty high score tables.</returns>
        protected abstract HighScoreTable<TItem>[] GetEmptyHighScoreTables();

        /// <summary>
        /// When it's called the derived classes should present a list of HighScoreTable as the default
        /// high score.
        /// </summary>
        /// <returns>An array of high score tables, presenting the default high score.</returns>
        protected abstract HighScoreTable<TItem>[] GetDefaultHighScoreTables();

        /// <summary>
        /// Initializes a new instance of the FileHighScoreManagerBase with the specified fileName.
        /// </summary>
        /// <param name="fileName">The full path of the file that stores the high score.</param>
        public FileHighScoreManagerBase(string fileName, IHighScoreSerializer<TItem> serializer)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");

            if (serializer == null)
                throw new ArgumentNullException("serializer");

            this.fileName = fileName;
            this.serializer = serializer;

            highScoreTables = new HighScoreTableCollection<TItem>();
        }

        /// <summary>
        /// It loads the high score from disk. If it's not found then the high score is set to
        /// the default value, hard coded in the application. 
        /// </summary>
        public void LoadOrDefault()
        {
            // A missing file yields the default tables rather than an error; a file that exists
            // but cannot be read still throws.
            if (File.Exists(fileName))
                LoadHighScore();
            else
                ClearHighScore(true);
        }

        /// <summary>
        /// It loads the high score from disk. If an error is encountered, an exception
        /// is thrown.
        /// </summary>
        public void Load()
        {
            LoadHighScore();
        }

        /// <summary>
        /// It saves the high scores to disk.
        /// </summary>
        public void Save()
        {
            SaveHighScore();
        }

        /// <summary>
        /// File layout: a 32-byte key, then a 16-byte IV, then the encrypted serialized tables. Any
        /// failure, including a bad key or a short file, is wrapped in a KanaPuddleException.
        /// </summary>
        private void LoadHighScore()
        {
            try
            {
                using (FileStream fileStream = File.OpenRead(fileName))
                {
                    // The sizes must match what SaveHighScore writes, which is RijndaelManaged's
                    // default 256-bit key and 128-bit IV (32 and 16 bytes).
                    byte[] Key = new byte[32];
                    byte[] IV = new byte[16];

                    fileStream.Read(Key, 0, 32);
                    fileStream.Read(IV, 0, 16);

                    RijndaelManaged rijndael = new RijndaelManaged();
                    using (CryptoStream cryptoStream = new CryptoStream(
                               fileStream, rijndael.CreateDecryptor(Key, IV), CryptoStreamMode.Read))
                    {
                        // On failure the old tables stay in place, because the field is only
                        // replaced after deserialization succeeds.
                        highScoreTables = ReadHighScore(cryptoStream);
                        cryptoStream.Close();
                    }

                    fileStream.Close();
                }
            }
            catch (Exception ex)
            {
                throw new KanaPuddleException(
                    "Error reading the high score file.", ex);
            }
        }

        /// <summary>
        /// It saves the high score file to disk. Makes a back-up of the existing file while saving
        /// and restores it if the save fails.
        /// </summary>
        private void SaveHighScore()
        {
            try
            {
                // The existing file is copied aside first, so a failed write can be rolled back to
                // the last good scores.
                BackUpFileManager fileManager = new BackUpFileManager(fileName);

                fileManager.MakeBackUpFileIfExists();

                try
                {
                    // FileMode.Create truncates any old content, so the layout always begins at
                    // offset zero.
                    using (FileStream fileStream = File.Open(fileName, FileMode.Create, FileAccess.Write))
                    {
                        RijndaelManaged rijndael = new RijndaelManaged();

                        using (CryptoStream cryptoStream = new CryptoStream(
                                   fileStream, rijndael.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            // The key and IV are written straight to the file stream, ahead of any
                            // ciphertext, so they stay in plain text at the start, where
                            // LoadHighScore reads them.
                            fileStream.Write(rijndael.Key, 0, rijndael.Key.Length);
                            fileStream.Write(rijndael.IV, 0, rijndael.IV.Length);

                            WriteHighScore(cryptoStream, highScoreTables);

                            cryptoStream.Close();
                        }

                        fileStream.Close();
                    }

                    fileManager.RemoveBackUpFileIfExists(true);
                }
                catch
                {
                    // The half-written file is removed and the backup, if a file existed before,
                    // is restored; the original exception is then rethrown, and the outer catch
                    // wraps it.
                    fileManager.RemoveFileIfExists(true);
                    fileManager.RestoreFromBackUpFileIfExists();
                    fileManager.RemoveBackUpFileIfExists(true);
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw new KanaPuddleException("The high score cannot be saved.", ex);
            }
        }

        protected HighScoreTableCollection<TItem> ReadHighScore(Stream stream)
        {
            return serializer.Deserialize(stream);
        }

        protected void WriteHighScore(Stream stream, HighScoreTableCollection<TItem> highScoreTables)
        {
            serializer.Serialize(stream, highScoreTables);
        }

        /// <summary>
        /// The same collection instance is emptied and refilled rather than replaced.
        /// </summary>
        protected void ClearHighScore(bool fillDefaultValues)
        {
            highScoreTables.Clear();
            if (fillDefaultValues)
                highScoreTables.AddRange(GetDefaultHighScoreTables());
            else
                highScoreTables.AddRange(GetEmptyHighScoreTables());
        }

        public int InsertItem(TItem item, string highScoreTableName)
        {
            if (highScoreTableName == null)
                throw new ArgumentNullException("highScoreTableName");

            HighScoreTable<TItem> highScoreTable = highScoreTables[highScoreTableName];
            return highScoreTable.InsertItem(item);
        }

        public int InsertItem(HighScoreItem item, string highScoreTableName)
        {
            return InsertItem((TItem)item, highScoreTableName);
        }

        /// <summary>
        /// Returns true while the table has free rows, or when the score is strictly greater than
        /// the last entry; in a full table equal scores do not qualify.
        /// </summary>
        public bool CheckInsert(TItem item, string highScoreTableName)
        {
            HighScoreTable<TItem> highScoreTable = highScoreTables[highScoreTableName];
            TItem lastItem = highScoreTable.GetLastItem();

            return lastItem == null || highScoreTable.Count < highScoreTable.MaxCount || item.Score > lastItem.Score;
        }
    }
}
