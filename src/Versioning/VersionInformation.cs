using System;

namespace SelvoTro.KanaPuddle.Versioning
{
    /// <summary>
    /// Used to store a version number, a description and an informational version. It is used to store
    /// information about the changes executed by a SQL script.
    /// </summary>
    internal class VersionInformation
    {
        /// <summary>
        /// These fields are assigned only in the constructor, so an instance never changes
        /// afterwards.
        /// </summary>
        private Version version;
        private string informationalVersion;
        private string description;

        /// <summary>
        /// Gets the version of the SQL script.
        /// </summary>
        public Version Version
        {
            get { return version; }
        }

        /// <summary>
        /// Gets the informational version of the SQL script.
        /// </summary>
        public string InformationalVersion
        {
            get { return informationalVersion; }
        }

        /// <summary>
        /// Gets a short description of the SQL script.
        /// </summary>
        public string Description
        {
            get { return description; }
        }

        /// <summary>
        /// Initializes the VersionInformation object.
        /// </summary>
        /// <param name="version">The version of the SQL script.</param>
        public VersionInformation(Version version)
            : this(version, null, null)
        {
        }

        /// <summary>
        /// Initializes the VersionInformation object.
        /// </summary>
        /// <param name="version">The version of the SQL script.</param>
        /// <param name="informationalVersion">The informational version of the SQL script.</param>
        /// <param name="description">The description of the SQL script.</param>
        public VersionInformation(Version version, string informationalVersion, string description)
        {
            // Only the version is required. The other two may be null, as the one-argument
            // constructor passes.
            if (version == null)
                throw new ArgumentNullException("version");

            this.version = version;
            this.informationalVersion = informationalVersion;
            this.description = description;
        }

        /// <summary>
        /// Converts the version information into a readable format.
        /// </summary>
        /// <returns>The string text version of the version information.</returns>
        public override string ToString()
        {
            // Null fields format as empty text. For example, version 1.2 with nothing else gives
            // "1.2 -  - ".
            return string.Format("{0} - {1} - {2}", version, informationalVersion, description);
        }

        /// <summary>
        /// Verifies if the object passed as parameter has the same content with this object.
        /// </summary>
        /// <param name="obj">The object that is compared with this object for content equality.</param>
        /// <returns>True if both objects have the same content, otherwise returns false.</returns>
        public override bool Equals(object obj)
        {
            // Also returns false for null, because the type test fails on null.
            if (!(obj is VersionInformation))
                return false;

            VersionInformation other = (VersionInformation) obj;
            // Version's == operator compares by value. The string comparisons are ordinal and
            // case-sensitive, and two nulls count as equal.
            return Version == other.version &&
                   informationalVersion == other.informationalVersion &&
                   description == other.description;
        }
    }
}
