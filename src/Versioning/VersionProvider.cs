using System;
using System.Xml.XPath;
using SelvoTro.KanaPuddle.Properties;
using SelvoTro.KanaPuddle.Utils;

namespace SelvoTro.KanaPuddle.Versioning
{
	/// <summary>
	/// It provides version related information contained withing a 
	/// dedicated XML file.
	/// </summary>
	internal class VersionProvider : IVersionProvider
	{
		/// <summary>
		/// Constructor for VersionProvider objects.
		/// </summary>
		public VersionProvider (IFileProvider fileProvider)
		{
			if (fileProvider == null)
				throw new ArgumentNullException ("fileProvider");
			this.fileProvider = fileProvider;
		}

		/// <summary>
		/// Parses the xml file containing the version informations.
		/// </summary>
		/// <returns>A newly created VersionInformation object that hols the parsing result.</returns>
		public VersionInformation GetNewVersionInformation ()
		{
			// Parse the xml file.
			XPathDocument xpathDoc;
			try
			{
				xpathDoc = fileProvider.GetAsXPathDocument ();
			}
			catch (Exception ex)
			{
				// Any failure to obtain the document, whatever its type, is wrapped so the parse
				// step only runs on a loaded document.
				throw new KanaPuddleException ("Could not get the document containing the version information.", ex);
			}

			// Parse the xpath document.
			try
			{
				// KanaPuddleException already raised while parsing is rethrown as is; any other
				// failure is wrapped so callers only ever see KanaPuddleException.
				return GetVersionInformation (xpathDoc);
			}
			catch (KanaPuddleException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new KanaPuddleException ("Error parsing the document containing the version information.", ex);
			}
		}

		/// <summary>
		/// It extracts the version information from the xml document.
		/// </summary>
		/// <param name="xpathDoc">The xml document providing the version information.</param>
		/// <returns>
		/// The version information extracted from the xml document.
		/// </returns>
		private VersionInformation GetVersionInformation (XPathDocument xpathDoc)
		{
			// Select the version tag.
			XPathNavigator xpathNav = xpathDoc.CreateNavigator ();
			XPathExpression xpathExp = xpathNav.Compile ("/kanaPuddle/version");
			// SelectSingleNode returns null when the path matches nothing, so a file without
			// /kanaPuddle/version reaches ParseVersion with a null navigator.
			XPathNavigator versionXPathNav = xpathNav.SelectSingleNode (xpathExp);

			// Parse the version tag.
			return ParseVersion (versionXPathNav);
		}

		/// <summary>
		/// It parses the 'version' tag from the xml document.
		/// </summary>
		/// <param name="xpathNav">An XPath navigator on 'version' tag.</param>
		/// <returns>
		/// The version information parsed from the xml document.
		/// </returns>
		private VersionInformation ParseVersion (XPathNavigator xpathNav)
		{
			// The navigator must sit on the 'version' element itself; attribute names are then
			// matched exactly and case-sensitively.
			if (xpathNav.Name == "version")
			{
				// Variables used to keep the version information
				// extracted from the xml file.
				Version version = null;
				string informationalVersion = null;
				string description = null;

				// Go through the attributes of 'version' tag.
				if (xpathNav.MoveToFirstAttribute ())
				{
					do
					{
						// Unknown attributes are ignored; each known one may appear at most once,
						// checked by the null test before it is stored.
						switch (xpathNav.Name)
						{
							case "version":
								if (version != null)
									throw new KanaPuddleException ("Invalid 'version' tag. Attribute 'version' appears more then once.");

								try
								{
									version = new Version (xpathNav.Value);
								}
								catch (Exception ex)
								{
									throw new KanaPuddleException ("Invalid value for the 'version' attribute.", ex);
								}
								break;

							case "informationalVersion":
								if (informationalVersion != null)
									throw new KanaPuddleException ("Invalid 'version' tag. Attribute 'informationalVersion' appears more then once.");

								informationalVersion = xpathNav.Value;
								break;

							case "description":
								if (description != null)
									throw new KanaPuddleException ("Invalid 'version' tag. Attribute 'description' appears more then once.");

								description = xpathNav.Value;
								break;
						}
					} while (xpathNav.MoveToNextAttribute ());
				}

				// Only 'version' is required; informationalVersion and description stay null when
				// absent.
				if (version == null)
					throw new KanaPuddleException ("Invalid 'version' tag. Attribute 'version' was not found.");

				return new VersionInformation (version, informationalVersion, description);
			}
			else
				throw new KanaPuddleException ("The XPath navigator object does not contain a varsion tag.");
		}

		IFileProvider fileProvider;
	}
}
