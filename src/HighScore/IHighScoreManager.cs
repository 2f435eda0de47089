/*
 * Contract for loading and saving high scores and for inserting items into named tables.
 */
namespace SelvoTro.KanaPuddle.HighScore
{
    public interface IHighScoreManager
    {
        void Load();
        void Save();
        void LoadOrDefault();
        int InsertItem(HighScoreItem item, string highScoreTableName);
    }
}
