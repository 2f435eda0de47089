using System.Globalization;
using System.IO;
using System.Xml;
using SelvoTro.KanaPuddle.HighScore;

namespace SelvoTro.KanaPuddle.Examples.FindTheKana
{
    /// <summary>
    /// Keeps the rain drop's one high score table in its own file.
    /// </summary>
    public class FindTheKanaHighScoreManager : FileHighScoreManagerBase<HighScoreItem>
    {
        public FindTheKanaHighScoreManager(string fileName)
            : base(fileName, new XmlHighScoreSerializer())
        {
        }

        public HighScoreTable<HighScoreItem> GetTable(string highScoreTableName)
        {
            // Tables are looked up by name; the only name this manager creates is
            // HIGH_SCORE_TABLE_NAME.
            return highScoreTables[highScoreTableName];
        }

        protected override HighScoreTable<HighScoreItem>[] GetEmptyHighScoreTables()
        {
            // This gives one empty table named after the game, which GetTable then finds by that
            // name.
            return new HighScoreTable<HighScoreItem>[] { new HighScoreTable<HighScoreItem>(FindTheKanaGame.HIGH_SCORE_TABLE_NAME) };
        }

        protected override HighScoreTable<HighScoreItem>[] GetDefaultHighScoreTables()
        {
            // The defaults are the same empty table, with no preset scores.
            return GetEmptyHighScoreTables();
        }
    }

    /// <summary>
    /// Writes the tables as &lt;highScore&gt;&lt;table name=""&gt;&lt;item name="" score=""/&gt;
    /// elements, best first, and reads them back.
    /// </summary>
    public class XmlHighScoreSerializer : IHighScoreSerializer<HighScoreItem>
    {
        public void Serialize(Stream stream, HighScoreTableCollection<HighScoreItem> highScoreTables)
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = (XmlElement) document.AppendChild(document.CreateElement("highScore"));

            foreach (HighScoreTable<HighScoreItem> table in highScoreTables)
            {
                XmlElement tableElement = (XmlElement) root.AppendChild(document.CreateElement("table"));
                tableElement.SetAttribute("name", table.Name);

                foreach (HighScoreItem item in table)
                {
                    XmlElement itemElement = (XmlElement) tableElement.AppendChild(document.CreateElement("item"));
                    itemElement.SetAttribute("name", item.Name);
                    // Scores are written and read with the invariant culture, so the file does not
                    // depend on the UI culture.
                    itemElement.SetAttribute("score", item.Score.ToString(CultureInfo.InvariantCulture));
                }
            }

            document.Save(stream);
        }

        public HighScoreTableCollection<HighScoreItem> Deserialize(Stream stream)
        {
            XmlDocument document = new XmlDocument();
            document.Load(stream);

            // Any other root element is rejected. Text that is not XML already fails in Load.
            if (document.DocumentElement.Name != "highScore")
                throw new InvalidHighScoreStreamException();

            HighScoreTableCollection<HighScoreItem> highScoreTables = new HighScoreTableCollection<HighScoreItem>();

            // Only table elements directly under the root are read; other elements are ignored.
            foreach (XmlElement tableElement in document.DocumentElement.SelectNodes("table"))
            {
                HighScoreTable<HighScoreItem> table = new HighScoreTable<HighScoreItem>(tableElement.GetAttribute("name"));

                foreach (XmlElement itemElement in tableElement.SelectNodes("item"))
                {
                    // int.Parse throws on a missing or non-numeric score, which fails the whole
                    // load.
                    int score = int.Parse(itemElement.GetAttribute("score"), CultureInfo.InvariantCulture);
                    // Each item goes through InsertItem, as a new score would.
                    table.InsertItem(new HighScoreItem(itemElement.GetAttribute("name"), score));
                }

                highScoreTables.Add(table);
            }

            return highScoreTables;
        }
    }
}
