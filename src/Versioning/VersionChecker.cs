using System;

namespace SelvoTro.KanaPuddle.Versioning
{
    class VersionChecker
    {
        private Version currentVersion;
        private IVersionProvider versionProvider;

        public VersionChecker(Version currentVersion, IVersionProvider versionProvider)
        {
            if (currentVersion == null)
                throw new ArgumentNullException("currentVersion");

            if (versionProvider == null)
                throw new ArgumentNullException("versionProvider");

            this.currentVersion = currentVersion;
            this.versionProvider = versionProvider;
        }

        /// <summary>
        /// Returns the newest release only if it is newer than the running version, otherwise null.
        /// </summary>
        public VersionInformation Check()
        {
            VersionInformation newestVersion;
            int delta = Check(out newestVersion);

            if (delta > 0)
                return newestVersion;

            return null;
        }

        /// <summary>
        /// Gets information about the current version of this application.
        /// </summary>
        /// <param name="newestVersion">Contains the information about the newest version.</param>
        /// <returns>Returns 0 if the current version is the newest one. Returns a positive value if
        /// there is a newer version available for download. Returns a negative value if the current
        /// version is newer than the one available for download.</returns>
        public int Check(out VersionInformation newestVersion)
        {
            try
            {
                newestVersion = versionProvider.GetNewVersionInformation();
            }
            catch (KanaPuddleException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new KanaPuddleException("Error gettting information about the newest version.", ex);
            }

            Version releasedVersion = newestVersion.Version;
            // Version comparison is field by field, e.g. 1.2.10 against 1.2.9 gives a positive
            // value.
            return releasedVersion.CompareTo(currentVersion);
        }
    }
}
