using System.Windows.Forms;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.UI
{
    public partial class TestOptionsView : UserControl
    {
        /// <summary>
        /// Declared for the options host to subscribe to; nothing here raises it.
        /// </summary>
        public event DataChangedHandler DataChanged;

        public TestOptionsView()
        {
            InitializeComponent();
        }
    }
}
