using System.Windows.Forms;

namespace SelvoTro.KanaPuddle.UIControls
{
    /// <summary>
    /// There are used DataGirdView object that give unfortunate visual effect when clicking
    /// on a cell. When the cell lost the focus, it keeps highlighting its background with
    /// light blue liked color.
    /// 
    /// This class overrides some of the default highlighting behavior.
    /// </summary>
    public class NoHighLightDataGridView : DataGridView
    {
        /// <summary>
        /// Neither override calls base, so clicks never put rows or cells into the selected state
        /// and no selection colour is drawn.
        /// </summary>
        protected override void SetSelectedRowCore(int rowIndex, bool selected)
        {
            // Don't do anything. The default behavior used to highlight
            // the focused row with light-blue color.
        }

        protected override void SetSelectedCellCore(int columnIndex, int rowIndex, bool selected)
        {
            // Don't do anything. The default behavior used to highlight
            // the focused row with light-blue color.
        }
    }
}
