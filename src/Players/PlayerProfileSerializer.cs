/*
 * Writes a list of player profiles to a stream as indented UTF-8 XML and reads it back. Serialize
 * emits a kanaPuddle root that carries the running assembly's version, then a players element,
 * then one empty player element per profile with name and id attributes. Deserialize walks the
 * same shape by hand. ParseRootTag checks the version through CheckCompatibility, ParsePlayersTag
 * collects the players, and ParsePlayerTag builds each profile. An unexpected attribute or
 * element, a duplicate attribute or an unreadable id throws InvalidPlayerProfileStreamException.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Reflection;

namespace SelvoTro.KanaPuddle.Players
{
	/// <summary>
	/// Summary description for PlayerProfileSerializer.
	/// </summary>
	class PlayerProfileSerializer
	{
		/// <summary>
		/// Version of the saved file. This has to remain constant during the application execution.
		/// </summary>
		private static Version CurrentVersion
		{
			get
			{
                // Read on every access, so both the version written and the version checked
                // against come from the assembly running this code.
                return Assembly.GetExecutingAssembly().GetName().Version;
			}
		}

		public static void Serialize(Stream stream, PlayerProfileList playerProfiles)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");

			if (playerProfiles == null)
				throw new ArgumentNullException("playerProfiles");

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = Encoding.UTF8;
			settings.Indent = true;
			settings.IndentChars = "    "; // four spaces

			// The writer is flushed but not closed, so the stream stays with the caller.
			XmlWriter writer = XmlWriter.Create(stream, settings);
			writer.WriteStartDocument();
					
			writer.WriteStartElement("kanaPuddle");
			// Deserialize later refuses the file if this version is newer than the reader's in
			// major, or in minor with an equal major.
			writer.WriteAttributeString("version", CurrentVersion.ToString());

			writer.WriteStartElement("players");
			foreach (PlayerProfile playerProfile in playerProfiles)
			{
				writer.WriteStartElement("player");
				writer.WriteAttributeString("name", playerProfile.Name);
				writer.WriteAttributeString("id", playerProfile.Id.ToString());
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteEndElement();
			
			writer.WriteEndDocument();
			// Flush pushes the buffered output into the stream; without it the end of the document
			// could stay in the writer.
			writer.Flush();
        }

        public static PlayerProfileList Deserialize(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            // If the reader reaches EOF before any content, this stays null, so the method returns
            // null rather than an empty list.
            PlayerProfileList playerProfiles = null;

            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.IgnoreWhitespace = true;
            readerSettings.IgnoreComments = true;

            XmlReader xmlReader = XmlReader.Create(stream, readerSettings);

            // Skips the XML declaration and other non-content nodes so that the check below sees
            // the root element.
            xmlReader.MoveToContent();
            if (!xmlReader.EOF)
            {
                if (xmlReader.Name.Equals("kanaPuddle") && xmlReader.NodeType == XmlNodeType.Element)
                {
                    playerProfiles = ParseRootTag(xmlReader, "kanaPuddle");
                }
                else
                {
                    throw new InvalidPlayerProfileStreamException();
                }

            }

            return playerProfiles;
        }

        private static PlayerProfileList ParseRootTag(XmlReader reader, string tagName)
        {
            bool versionSent = false;
            string version;
            Version fileVersion;

            // Captured before moving to the attributes, because IsEmptyElement describes the
            // element node, not an attribute.
            bool isEmptyElement = reader.IsEmptyElement;

            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    if (reader.Name.Equals("version"))
                    {
                        if (versionSent)
                        {
                            throw new InvalidPlayerProfileStreamException();
                        }
                        versionSent = true;

                        version = reader.Value;
                        // new Version needs at least a major and a minor part, so text such as "1"
                        // throws here, and that exception is not wrapped.
                        fileVersion = new Version(version);

                        CheckCompatibility(CurrentVersion, fileVersion);
                    }
                    else
                    {
                        throw new InvalidPlayerProfileStreamException();
                    }
                } while (reader.MoveToNextAttribute());
            }

            // A root without a version attribute is rejected, including a root with no attributes
            // at all.
            if (!versionSent)
            {
                throw new InvalidPlayerProfileStreamException();
            }

            if (isEmptyElement)
            {
                return new PlayerProfileList();
            }

            PlayerProfileList playerProfiles = null;

            // Reads the children up to the matching end tag; a second players element replaces the
            // list built from the first.
            while (reader.Read())
            {
                if (reader.Name.Equals("players") && reader.NodeType == XmlNodeType.Element)
                {
                    playerProfiles = ParsePlayersTag(reader, "players");

                }
                else
                {
                    if (reader.Name.Equals(tagName) && reader.NodeType == XmlNodeType.EndElement)
                        break;
                    else
                        throw new InvalidPlayerProfileStreamException();
                }
            }

            // A non-empty root that ends without a players element is invalid, while a
            // self-closing root yields an empty list.
            if (playerProfiles == null)
            {
                throw new InvalidPlayerProfileStreamException();
            }

            return playerProfiles;
        }

        private static PlayerProfileList ParsePlayersTag(XmlReader reader, string tagName)
        {
            bool isEmptyElement = reader.IsEmptyElement;

            // The attributes on players are walked but neither checked nor stored.
            if (reader.MoveToFirstAttribute())
            {
                do
                {

                } while (reader.MoveToNextAttribute());
            }

            if (isEmptyElement)
            {
                return new PlayerProfileList();
            }

            PlayerProfileList playerProfiles = new PlayerProfileList();

            // Every child must be a player element, and text or any other tag throws. Profiles
            // keep their document order.
            while (reader.Read())
            {
                if (reader.Name.Equals("player") && reader.NodeType == XmlNodeType.Element)
                {
                    playerProfiles.Add(ParsePlayerTag(reader, "player"));

                }
                else
                {
                    if (reader.Name.Equals(tagName) && reader.NodeType == XmlNodeType.EndElement)
                        break;
                    else
                        throw new InvalidPlayerProfileStreamException();
                }
            }

            return playerProfiles;
        }

        private static PlayerProfile ParsePlayerTag(XmlReader reader, string tagName)
        {
            bool nameSent = false;
            bool idSent = false;
            string name = string.Empty;
            Guid id = Guid.Empty;

            // A player element must be self-closing because its data lives only in attributes; a
            // player with child nodes is rejected.
            if (!reader.IsEmptyElement)
            {
                throw new InvalidPlayerProfileStreamException();
            }

            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    if (reader.Name.Equals("name"))
                    {
                        if (nameSent)
                        {
                            throw new InvalidPlayerProfileStreamException();
                        }

                        nameSent = true;
                        name = reader.Value;
                    }
                    else if (reader.Name.Equals("id"))
                    {
                        if (idSent)
                        {
                            throw new InvalidPlayerProfileStreamException();
                        }

                        idSent = true;

                        // The format error from the Guid constructor becomes the stream-specific
                        // exception.
                        try
                        {
                            id = new Guid(reader.Value);
                        }
                        catch
                        {
                            throw new InvalidPlayerProfileStreamException();
                        }
                    }
                    else
                    {
                        throw new InvalidPlayerProfileStreamException();
                    }
                } while (reader.MoveToNextAttribute());
            }

            // Both attributes are required, in either order.
            if (!nameSent || !idSent)
            {
                throw new InvalidPlayerProfileStreamException();
            }

            return new PlayerProfile(name, id);
        }

        private static void CheckCompatibility(Version currentVersion, Version version)
        {
            // Example: a reader at version 1.2 accepts files from 1.0 or 1.2 with any build or
            // revision, but rejects 1.3 and 2.0.
            if (version.Major > currentVersion.Major || (version.Major == currentVersion.Major && version.Minor > currentVersion.Minor))
            {
                throw new InvalidPlayerProfileStreamException();                
            }
        }
	}
}
