namespace SelvoTro.KanaPuddle.RainDrops
{
    public interface IHighScorePageUIController
    {
        /// <summary>
        /// Title of the page.
        /// </summary>
        /// <remarks>This title will be shown in the TOC item.</remarks>
        string Title { get; }

        /// <summary>
        /// Path of the page.
        /// </summary>
        /// <remarks>If TOC item is /Lists/Vocabulary1/Hiragana. This path will be "/Lists/".
        /// That is to say that this controller is responsible for all pages that are inside the /Lists/ directory.</remarks>
        string MenuPath { get; }

        /// <summary>
        /// The GUI of the raindrop.
        /// </summary>
        /// <remarks>It should be a Windows Control.</remarks>
        object GUI { get; }

        /// <summary>
        /// Read and write, so the host can choose which table the page shows.
        /// </summary>
        string SelectedTableName { get; set; }

        /// <summary>
        /// Highlights one entry, addressed by table name and item index.
        /// </summary>
        void SetHighLightedItem(string tableName, int itemIndex);
    }
}
