/*
 * Writes a collection of TItem high score tables to a stream and reads one back.
 */
using System.IO;

namespace SelvoTro.KanaPuddle.HighScore
{
    public interface IHighScoreSerializer<TItem> where TItem : HighScoreItem
    {
        void Serialize(Stream stream, HighScoreTableCollection<TItem> highScoreTables);
        HighScoreTableCollection<TItem> Deserialize(Stream stream);
    }
}
