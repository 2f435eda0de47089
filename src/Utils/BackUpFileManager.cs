using System;
using System.IO;
using SelvoTro.KanaPuddle.Properties;

namespace SelvoTro.KanaPuddle.Utils
{
    /// <summary>
    /// This class defined the actions that can be done with a backup file.
    /// </summary>
    public class BackUpFileManager
    {
        private const string DEFAULT_BACKUP_EXTENSION = "bak";

        private string fileName;
        private string backupFileName;

        /// <summary>
        /// The original file name.
        /// This is the file name that will be target of all action described in the class contract.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// The backup file name.
        /// This is the name of the file where the backup will reside.
        /// </summary>
        public string BackupFileName
        {
            get { return backupFileName; }
        }

        /// <summary>
        /// Create an instance of a Backup File Manager with the specified original filename.
        /// </summary>
        /// <param name="fileName">The original file name.
        /// This is the file name that will be target of all action described in the class contract.</param>
        public BackUpFileManager(string fileName)
            : this(fileName, null)
        { }

        /// <summary>
        /// Create an instance of a Backup File Manager with the specified original filename and backup filename.
        /// </summary>
        /// <param name="fileName">The original file name.
        /// This is the file name that will be target of all action described in the class contract.</param>
        /// <param name="backupFileName">The backup file name.
        /// This is the name of the file where the backup will reside.</param>
        public BackUpFileManager(string fileName, string backupFileName)
        {
            // Data validations.
            if (fileName == null)
                throw new ArgumentNullException("fileName");

            // Only null and empty are rejected. The path itself is not checked here.
            if (fileName.Length == 0)
                throw new ArgumentException(Resources.Ex_Bak_OriginalFileNameIsEmptyString, "fileName");

            // Set the fields.
            this.fileName = fileName;
            // A null or empty backup name falls back to the original name plus ".bak", for example
            // "players.xml" becomes "players.xml.bak".
            this.backupFileName = string.IsNullOrEmpty(backupFileName) ? string.Format("{0}.{1}", fileName, DEFAULT_BACKUP_EXTENSION) : backupFileName;
        }

        /// <summary>
        /// Creates a backup file.
        /// If the source file exists, then it will be copied to the backup location.
        /// </summary>
        /// <ex>
        /// <exception cref="BackUpFileManagerException">Cannot make a backup.</exception>
        /// </ex>
        public void MakeBackUpFile()
        {
            // Check if the source file exists.
            if (! File.Exists(fileName))
                throw new BackUpFileManagerException(string.Format(Resources.Ex_Bak_OriginalFileNotFound, fileName));

            // Copy the original file to the backup location.
            try
            {
                // File.Exists also returns false for invalid or inaccessible paths, so those cases
                // surface as not found above. The copy overwrites any earlier backup.
                File.Copy(fileName, backupFileName, true);
            }
            catch (Exception ex)
            {
                // Every copy failure becomes a BackUpFileManagerException, with the original kept
                // as the inner exception.
                throw new BackUpFileManagerException(string.Format(Resources.Ex_Bak_ErrorCreatingBackup, fileName), ex);
            }
        }

        /// <summary>
        /// Creates a backup file.
        /// If the source file exists, then it will be copied to the backup location. If the source file doesn't exist, the method will quitely end.
        /// </summary>
        /// <ex>
        /// <exception cref="BackUpFileManagerException">Cannot make a backup.</exception>
        /// </ex>
        public void MakeBackUpFileIfExists()
        {
            // Check if the source file exists.
            if (File.Exists(fileName))
            {
                // Copy the original file to the backup location.
                try
                {
                    // A missing source is not an error here. An existing backup is overwritten.
                    File.Copy(fileName, backupFileName, true);
                }
                catch (Exception ex)
                {
                    throw new BackUpFileManagerException(string.Format(Resources.Ex_Bak_ErrorCreatingBackup, fileName), ex);
                }
            }
        }

        /// <summary>
        /// Remove the source file if it exists.
        /// </summary>
        /// <param name="silent">True if the method should not throw exceptions, false otherwise.</param>
        /// <ex>
        /// <exception cref="BackUpFileManagerException">There were some errors when the file was removed and the silent parameter is set to false.</exception>
        /// </ex>
        public void RemoveFileIfExists(bool silent)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    // Only attempted when the file is seen to exist, so a missing file never
                    // raises.
                    File.Delete(fileName);
                }
                catch (Exception ex)
                {
                    // When silent is true, a failed delete is swallowed and the file may still be
                    // there afterwards.
                    if (!silent)
                        throw new BackUpFileManagerException(string.Format(Resources.Ex_Bak_ErrorRemovingOriginalFile, fileName), ex);
                }
            }
        }

        /// <summary>
        /// Remove the backup file if it exists.
        /// </summary>
        /// <param name="silent">True if the method should not throw exceptions, false otherwise.</param>
        /// <ex>
        /// <exception cref="BackUpFileManagerException">There were some errors when the file was removed and the silent parameter is set to false.</exception>
        /// </ex>
        public void RemoveBackUpFileIfExists(bool silent)
        {
            if (File.Exists(backupFileName))
            {
                try
                {
                    // Only attempted when the backup is seen to exist.
                    File.Delete(backupFileName);
                }
                catch (Exception ex)
                {
                    // When silent is true, a failed delete is swallowed and the backup may remain.
                    if (!silent)
                        throw new BackUpFileManagerException(string.Format(Resources.Ex_Bak_ErrorRemovingBackup, backupFileName), ex);
                }
            }
        }


        /// <summary>
        /// Restore the source file from the backup.
        /// </summary>
        /// <ex>
        /// <exception cref="BackUpFileManagerException">There were some errors during the restoration process.</exception>
        /// </ex>
        public void RestoreFromBackUpFile()
        {
            // Check if the backup file exists.
            if (!File.Exists(backupFileName))
                throw new BackUpFileManagerException(string.Format(Resources.Ex_Bak_BackupFileNotFound, backupFileName));

            // Copy the backup file to the original location
            try
            {
                // Overwrites the original with the backup. The backup stays in place, so a restore
                // can be repeated.
                File.Copy(backupFileName, fileName, true);
            }
            catch (Exception ex)
            {
                throw new BackUpFileManagerException(string.Format(Resources.Ex_Bak_ErrorRestoringOriginalFile, fileName, backupFileName), ex);
            }
        }

        /// <summary>
        /// Restore the source file from the backup.
        /// If the backup file does not exist, the method will quitely return.
        /// </summary>
        /// <ex>
        /// <exception cref="BackUpFileManagerException">There were some errors during the restoration process.</exception>
        /// </ex>
        public void RestoreFromBackUpFileIfExists()
        {
            // Check if the backup file exists.
            if (File.Exists(backupFileName))
            {
                // Copy the backup file to the original location
                try
                {
                    // A missing backup makes this a no-op, and the original is left untouched.
                    File.Copy(backupFileName, fileName, true);
                }
                catch (Exception ex)
                {
                    throw new BackUpFileManagerException(string.Format(Resources.Ex_Bak_ErrorRestoringOriginalFile, fileName, backupFileName), ex);
                }
            }
        }
    }
}
