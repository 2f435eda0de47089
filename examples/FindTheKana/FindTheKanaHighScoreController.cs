using System.Drawing;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.HighScore;
using SelvoTro.KanaPuddle.RainDrops;
using SelvoTro.KanaPuddle.UIControls;

namespace SelvoTro.KanaPuddle.Examples.FindTheKana
{
    /// <summary>
    /// The high score page: the selected table in a grid, with the highlighted row marked.
    /// </summary>
    public class FindTheKanaHighScoreController : IHighScorePageUIController
    {
        private readonly FindTheKanaHighScoreManager highScoreManager;
        private readonly NoHighLightDataGridView grid = new NoHighLightDataGridView();
        private string selectedTableName = FindTheKanaGame.HIGH_SCORE_TABLE_NAME;
        /// <summary>
        /// -1 means no row is highlighted; no table index equals it.
        /// </summary>
        private int highLightedIndex = -1;

        public FindTheKanaHighScoreController(FindTheKanaHighScoreManager highScoreManager)
        {
            this.highScoreManager = highScoreManager;

            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("rank", "Rank");
            grid.Columns.Add("name", "Player");
            grid.Columns.Add("score", "Score");
        }

        public string Title
        {
            get { return FindTheKanaGame.HIGH_SCORE_TABLE_NAME; }
        }

        public string MenuPath
        {
            get { return FindTheKanaGame.HIGH_SCORE_TABLE_NAME; }
        }

        /// <summary>
        /// The rows are read from the table each time the page is shown.
        /// </summary>
        public object GUI
        {
            // The grid is refilled on every read, so scores added since the last view appear.
            get
            {
                FillGrid();
                return grid;
            }
        }

        public string SelectedTableName
        {
            get { return selectedTableName; }
            set
            {
                // A newly selected table drops the highlight, since the index belonged to the
                // previous table.
                selectedTableName = value;
                highLightedIndex = -1;
            }
        }

        public void SetHighLightedItem(string tableName, int itemIndex)
        {
            // Both values are set without the reset in SelectedTableName, so the index survives
            // until the next fill.
            selectedTableName = tableName;
            highLightedIndex = itemIndex;
        }

        private void FillGrid()
        {
            HighScoreTable<HighScoreItem> table = highScoreManager.GetTable(selectedTableName);

            grid.Rows.Clear();
            for (int i = 0; i < table.Count; i++)
            {
                // Rank is the index plus one, so the first item shows 1. Rows.Add returns the new
                // row's index, which is used for the highlight.
                int row = grid.Rows.Add(i + 1, table[i].Name, table[i].Score);
                if (i == highLightedIndex)
                    grid.Rows[row].DefaultCellStyle.BackColor = Color.Gold;
            }
        }
    }
}
