/*
 * Shows kana charts as a passive view for a KanaTablePresenter. The presenter is created in the
 * constructor with this form, the kana repository and a font family. It decides what each of the
 * six grids shows, and it sends kana lists, fonts and romaji flags through the write-only
 * properties. The form passes its load event, its close event and changes to the romaji check box
 * on to the presenter. The three Display methods may be called from any thread and move themselves
 * onto the UI thread before they show a message box.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.KanaResource;
using SelvoTro.KanaPuddle.UIControls;

#endregion

namespace SelvoTro.KanaPuddle.UI
{
    internal class FormKanaTable : Form, IKanaTableView
    {
        #region Delegates

        /// <summary>
        /// Delegate types that match the Display methods, so each method can pass itself to Invoke
        /// when it is called off the UI thread.
        /// </summary>
        private delegate void DisplayErrorDelegate(Exception ex);
        private delegate void DisplayErrorMessageDelegate(string message);
        private delegate void DisplayMessageDelegate(string message);

        #endregion

        private IContainer components;
        private TabControl tabControlKana;
        private TabPage tabPageHiragana;
        private TableLayoutPanel tableLayoutPanelHiragana;
        private TabPage tabPageExtendedHiragana;
        private TabPage tabPageKatakana;
        private TabPage tabPageExtendedKatakana;
        private TableLayoutPanel tableLayoutPanelExtendedHiragana;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel50;
        private CheckBox checkBoxShowRomaji;
        private KanaTableGrid kanaTableGridHiraganaLeft;
        private KanaTableGrid kanaTableGridHiraganaRight;
        private KanaTableGrid kanaTableGridHiraganaExLeft;
        private KanaTableGrid kanaTableGridKatakanaLeft;
        private KanaTableGrid kanaTableGridKatakanaRight;
        private KanaTableGrid kanaTableGridKatakanaExLeft;

        /// <summary>
        /// Assigned once in the constructor. The event handlers and Controller all use it, so it
        /// has to exist before the form loads or closes.
        /// </summary>
        private readonly KanaTablePresenter presenter;

        public KanaTableController Controller
        {
            get { return presenter.Controller; }
        }

        /// <summary>
        /// InitializeComponent runs first, so the grids and the check box already exist when the
        /// presenter is built around this view.
        /// </summary>
        public FormKanaTable(KanaRepository kanaRepository, FontFamily fontFamily)
        {
            InitializeComponent();

            presenter = new KanaTablePresenter(this, kanaRepository, fontFamily);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The check box is set to checked before its CheckedChanged handler is attached, so that
        /// change does not reach the presenter, which is still null while this method runs. Load
        /// and FormClosed are also wired to the presenter here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormKanaTable));
            tabControlKana = new TabControl();
            tabPageHiragana = new TabPage();
            tableLayoutPanelHiragana = new TableLayoutPanel();
            kanaTableGridHiraganaLeft = new KanaTableGrid();
            kanaTableGridHiraganaRight = new KanaTableGrid();
            tabPageExtendedHiragana = new TabPage();
            tableLayoutPanelExtendedHiragana = new TableLayoutPanel();
            kanaTableGridHiraganaExLeft = new KanaTableGrid();
            tabPageKatakana = new TabPage();
            tableLayoutPanel1 = new TableLayoutPanel();
            kanaTableGridKatakanaLeft = new KanaTableGrid();
            kanaTableGridKatakanaRight = new KanaTableGrid();
            tabPageExtendedKatakana = new TabPage();
            tableLayoutPanel50 = new TableLayoutPanel();
            kanaTableGridKatakanaExLeft = new KanaTableGrid();
            checkBoxShowRomaji = new CheckBox();
            tabControlKana.SuspendLayout();
            tabPageHiragana.SuspendLayout();
            tableLayoutPanelHiragana.SuspendLayout();
            tabPageExtendedHiragana.SuspendLayout();
            tableLayoutPanelExtendedHiragana.SuspendLayout();
            tabPageKatakana.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tabPageExtendedKatakana.SuspendLayout();
            tableLayoutPanel50.SuspendLayout();
            SuspendLayout();
            // 
            // tabControlKana
            // 
            tabControlKana.AccessibleDescription = null;
            tabControlKana.AccessibleName = null;
            resources.ApplyResources(tabControlKana, "tabControlKana");
            tabControlKana.BackgroundImage = null;
            tabControlKana.Controls.Add(tabPageHiragana);
            tabControlKana.Controls.Add(tabPageExtendedHiragana);
            tabControlKana.Controls.Add(tabPageKatakana);
            tabControlKana.Controls.Add(tabPageExtendedKatakana);
            tabControlKana.Font = null;
            tabControlKana.Name = "tabControlKana";
            tabControlKana.SelectedIndex = 0;
            // 
            // tabPageHiragana
            // 
            tabPageHiragana.AccessibleDescription = null;
            tabPageHiragana.AccessibleName = null;
            resources.ApplyResources(tabPageHiragana, "tabPageHiragana");
            tabPageHiragana.BackgroundImage = null;
            tabPageHiragana.Controls.Add(tableLayoutPanelHiragana);
            tabPageHiragana.Font = null;
            tabPageHiragana.Name = "tabPageHiragana";
            tabPageHiragana.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelHiragana
            // 
            tableLayoutPanelHiragana.AccessibleDescription = null;
            tableLayoutPanelHiragana.AccessibleName = null;
            resources.ApplyResources(tableLayoutPanelHiragana, "tableLayoutPanelHiragana");
            tableLayoutPanelHiragana.BackgroundImage = null;
            tableLayoutPanelHiragana.Controls.Add(kanaTableGridHiraganaLeft, 0, 0);
            tableLayoutPanelHiragana.Controls.Add(kanaTableGridHiraganaRight, 1, 0);
            tableLayoutPanelHiragana.Font = null;
            tableLayoutPanelHiragana.Name = "tableLayoutPanelHiragana";
            // 
            // kanaTableGridHiraganaLeft
            // 
            kanaTableGridHiraganaLeft.AccessibleDescription = null;
            kanaTableGridHiraganaLeft.AccessibleName = null;
            resources.ApplyResources(kanaTableGridHiraganaLeft, "kanaTableGridHiraganaLeft");
            kanaTableGridHiraganaLeft.BackgroundImage = null;
            kanaTableGridHiraganaLeft.Font = null;
            kanaTableGridHiraganaLeft.KanaFont = new Font("Arial", 20F);
            kanaTableGridHiraganaLeft.KanaList = null;
            kanaTableGridHiraganaLeft.Name = "kanaTableGridHiraganaLeft";
            // 
            // kanaTableGridHiraganaRight
            // 
            kanaTableGridHiraganaRight.AccessibleDescription = null;
            kanaTableGridHiraganaRight.AccessibleName = null;
            resources.ApplyResources(kanaTableGridHiraganaRight, "kanaTableGridHiraganaRight");
            kanaTableGridHiraganaRight.BackgroundImage = null;
            kanaTableGridHiraganaRight.Font = null;
            kanaTableGridHiraganaRight.KanaFont = new Font("Arial", 20F);
            kanaTableGridHiraganaRight.KanaList = null;
            kanaTableGridHiraganaRight.Name = "kanaTableGridHiraganaRight";
            // 
            // tabPageExtendedHiragana
            // 
            tabPageExtendedHiragana.AccessibleDescription = null;
            tabPageExtendedHiragana.AccessibleName = null;
            resources.ApplyResources(tabPageExtendedHiragana, "tabPageExtendedHiragana");
            tabPageExtendedHiragana.BackgroundImage = null;
            tabPageExtendedHiragana.Controls.Add(tableLayoutPanelExtendedHiragana);
            tabPageExtendedHiragana.Font = null;
            tabPageExtendedHiragana.Name = "tabPageExtendedHiragana";
            tabPageExtendedHiragana.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelExtendedHiragana
            // 
            tableLayoutPanelExtendedHiragana.AccessibleDescription = null;
            tableLayoutPanelExtendedHiragana.AccessibleName = null;
            resources.ApplyResources(tableLayoutPanelExtendedHiragana, "tableLayoutPanelExtendedHiragana");
            tableLayoutPanelExtendedHiragana.BackgroundImage = null;
            tableLayoutPanelExtendedHiragana.Controls.Add(kanaTableGridHiraganaExLeft, 0, 0);
            tableLayoutPanelExtendedHiragana.Font = null;
            tableLayoutPanelExtendedHiragana.Name = "tableLayoutPanelExtendedHiragana";
            // 
            // kanaTableGridHiraganaExLeft
            // 
            kanaTableGridHiraganaExLeft.AccessibleDescription = null;
            kanaTableGridHiraganaExLeft.AccessibleName = null;
            resources.ApplyResources(kanaTableGridHiraganaExLeft, "kanaTableGridHiraganaExLeft");
            kanaTableGridHiraganaExLeft.BackgroundImage = null;
            kanaTableGridHiraganaExLeft.Font = null;
            kanaTableGridHiraganaExLeft.KanaFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            kanaTableGridHiraganaExLeft.KanaList = null;
            kanaTableGridHiraganaExLeft.Name = "kanaTableGridHiraganaExLeft";
            // 
            // tabPageKatakana
            // 
            tabPageKatakana.AccessibleDescription = null;
            tabPageKatakana.AccessibleName = null;
            resources.ApplyResources(tabPageKatakana, "tabPageKatakana");
            tabPageKatakana.BackgroundImage = null;
            tabPageKatakana.Controls.Add(tableLayoutPanel1);
            tabPageKatakana.Font = null;
            tabPageKatakana.Name = "tabPageKatakana";
            tabPageKatakana.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AccessibleDescription = null;
            tableLayoutPanel1.AccessibleName = null;
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.BackgroundImage = null;
            tableLayoutPanel1.Controls.Add(kanaTableGridKatakanaLeft, 0, 0);
            tableLayoutPanel1.Controls.Add(kanaTableGridKatakanaRight, 1, 0);
            tableLayoutPanel1.Font = null;
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // kanaTableGridKatakanaLeft
            // 
            kanaTableGridKatakanaLeft.AccessibleDescription = null;
            kanaTableGridKatakanaLeft.AccessibleName = null;
            resources.ApplyResources(kanaTableGridKatakanaLeft, "kanaTableGridKatakanaLeft");
            kanaTableGridKatakanaLeft.BackgroundImage = null;
            kanaTableGridKatakanaLeft.Font = null;
            kanaTableGridKatakanaLeft.KanaFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            kanaTableGridKatakanaLeft.KanaList = null;
            kanaTableGridKatakanaLeft.Name = "kanaTableGridKatakanaLeft";
            // 
            // kanaTableGridKatakanaRight
            // 
            kanaTableGridKatakanaRight.AccessibleDescription = null;
            kanaTableGridKatakanaRight.AccessibleName = null;
            resources.ApplyResources(kanaTableGridKatakanaRight, "kanaTableGridKatakanaRight");
            kanaTableGridKatakanaRight.BackgroundImage = null;
            kanaTableGridKatakanaRight.Font = null;
            kanaTableGridKatakanaRight.KanaFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            kanaTableGridKatakanaRight.KanaList = null;
            kanaTableGridKatakanaRight.Name = "kanaTableGridKatakanaRight";
            // 
            // tabPageExtendedKatakana
            // 
            tabPageExtendedKatakana.AccessibleDescription = null;
            tabPageExtendedKatakana.AccessibleName = null;
            resources.ApplyResources(tabPageExtendedKatakana, "tabPageExtendedKatakana");
            tabPageExtendedKatakana.BackgroundImage = null;
            tabPageExtendedKatakana.Controls.Add(tableLayoutPanel50);
            tabPageExtendedKatakana.Font = null;
            tabPageExtendedKatakana.Name = "tabPageExtendedKatakana";
            tabPageExtendedKatakana.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel50
            // 
            tableLayoutPanel50.AccessibleDescription = null;
            tableLayoutPanel50.AccessibleName = null;
            resources.ApplyResources(tableLayoutPanel50, "tableLayoutPanel50");
            tableLayoutPanel50.BackgroundImage = null;
            tableLayoutPanel50.Controls.Add(kanaTableGridKatakanaExLeft, 0, 0);
            tableLayoutPanel50.Font = null;
            tableLayoutPanel50.Name = "tableLayoutPanel50";
            // 
            // kanaTableGridKatakanaExLeft
            // 
            kanaTableGridKatakanaExLeft.AccessibleDescription = null;
            kanaTableGridKatakanaExLeft.AccessibleName = null;
            resources.ApplyResources(kanaTableGridKatakanaExLeft, "kanaTableGridKatakanaExLeft");
            kanaTableGridKatakanaExLeft.BackgroundImage = null;
            kanaTableGridKatakanaExLeft.Font = null;
            kanaTableGridKatakanaExLeft.KanaFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            kanaTableGridKatakanaExLeft.KanaList = null;
            kanaTableGridKatakanaExLeft.Name = "kanaTableGridKatakanaExLeft";
            // 
            // checkBoxShowRomaji
            // 
            checkBoxShowRomaji.AccessibleDescription = null;
            checkBoxShowRomaji.AccessibleName = null;
            resources.ApplyResources(checkBoxShowRomaji, "checkBoxShowRomaji");
            checkBoxShowRomaji.BackgroundImage = null;
            checkBoxShowRomaji.Checked = true;
            checkBoxShowRomaji.CheckState = CheckState.Checked;
            checkBoxShowRomaji.Font = null;
            checkBoxShowRomaji.Name = "checkBoxShowRomaji";
            checkBoxShowRomaji.UseVisualStyleBackColor = true;
            checkBoxShowRomaji.CheckedChanged += new EventHandler(checkBoxShowRomaji_CheckedChanged);
            // 
            // FormKanaTable
            // 
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = null;
            Controls.Add(checkBoxShowRomaji);
            Controls.Add(tabControlKana);
            Font = null;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormKanaTable";
            ShowInTaskbar = false;
            Load += new EventHandler(FormKanaTable_Load);
            FormClosed += new FormClosedEventHandler(FormKanaTable_FormClosed);
            tabControlKana.ResumeLayout(false);
            tabPageHiragana.ResumeLayout(false);
            tableLayoutPanelHiragana.ResumeLayout(false);
            tabPageExtendedHiragana.ResumeLayout(false);
            tableLayoutPanelExtendedHiragana.ResumeLayout(false);
            tabPageKatakana.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tabPageExtendedKatakana.ResumeLayout(false);
            tableLayoutPanel50.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #region DisplayXYZ Methodes

        /// <summary>
        /// When called from another thread, Invoke runs this method again on the UI thread and
        /// blocks the caller until the message box is closed. The return stops the box from showing
        /// a second time.
        /// </summary>
        public void DisplayError(Exception ex)
        {
            if (InvokeRequired)
            {
                Invoke(new DisplayErrorDelegate(DisplayError), new object[] { ex });
                return;
            }

            MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Uses the same thread marshalling as DisplayError, but takes ready-made text instead of
        /// an exception.
        /// </summary>
        public void DisplayErrorMessage(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new DisplayErrorMessageDelegate(DisplayErrorMessage), new object[] { message });
                return;
            }

            MessageBox.Show(this, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Uses the same thread marshalling, but shows the text as information rather than as an
        /// error.
        /// </summary>
        public void DisplayMessage(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new DisplayMessageDelegate(DisplayMessage), new object[] { message });
                return;
            }

            MessageBox.Show(this, message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        private void FormKanaTable_Load(object sender, EventArgs e)
        {
            presenter.OnViewLoad();
        }

        private void checkBoxShowRomaji_CheckedChanged(object sender, EventArgs e)
        {
            presenter.ShowRomajiCheckedChanged();
        }

        /// <summary>
        /// Setting a different value raises CheckedChanged, which calls back into the presenter
        /// through checkBoxShowRomaji_CheckedChanged. Setting the value it already has raises
        /// nothing.
        /// </summary>
        public bool ShowRomajiChecked
        {
            get { return checkBoxShowRomaji.Checked; }
            set { checkBoxShowRomaji.Checked = value; }
        }

        /// <summary>
        /// Write-only: the presenter sets the content of each grid and never reads it back through
        /// the view.
        /// </summary>
        public Kana[] HiraganaLeftKanaList
        {
            set { kanaTableGridHiraganaLeft.KanaList = value; }
        }

        public Kana[] HiraganaRightKanaList
        {
            set { kanaTableGridHiraganaRight.KanaList = value; }
        }

        public Kana[] HiraganaExLeftKanaList
        {
            set { kanaTableGridHiraganaExLeft.KanaList = value; }
        }

        public Kana[] KatakanaLeftKanaList
        {
            set { kanaTableGridKatakanaLeft.KanaList = value; }
        }

        public Kana[] KatakanaRightKanaList
        {
            set { kanaTableGridKatakanaRight.KanaList = value; }
        }

        public Kana[] KatakanaExLeftKanaList
        {
            set { kanaTableGridKatakanaExLeft.KanaList = value; }
        }

        /// <summary>
        /// These fonts replace the designer defaults set in InitializeComponent, which are Arial 20
        /// or Microsoft Sans Serif 8.25 depending on the grid.
        /// </summary>
        public Font HiraganaLeftKanaFont
        {
            set { kanaTableGridHiraganaLeft.KanaFont = value; }
        }

        public Font HiraganaRightKanaFont
        {
            set { kanaTableGridHiraganaRight.KanaFont = value; }
        }

        public Font HiraganaExLeftKanaFont
        {
            set { kanaTableGridHiraganaExLeft.KanaFont = value; }
        }

        public Font KatakanaLeftKanaFont
        {
            set { kanaTableGridKatakanaLeft.KanaFont = value; }
        }

        public Font KatakanaRightKanaFont
        {
            set { kanaTableGridKatakanaRight.KanaFont = value; }
        }

        public Font KatakanaExLeftKanaFont
        {
            set { kanaTableGridKatakanaExLeft.KanaFont = value; }
        }

        /// <summary>
        /// There is one flag per grid, so the presenter applies the romaji setting to each table
        /// separately.
        /// </summary>
        public bool HiraganaLeftDisplayRomaji
        {
            set { kanaTableGridHiraganaLeft.DisplayRomaji = value; }
        }

        public bool HiraganaRightDisplayRomaji
        {
            set { kanaTableGridHiraganaRight.DisplayRomaji = value; }
        }

        public bool HiraganaExLeftDisplayRomaji
        {
            set { kanaTableGridHiraganaExLeft.DisplayRomaji = value; }
        }

        public bool KatakanaLeftDisplayRomaji
        {
            set { kanaTableGridKatakanaLeft.DisplayRomaji = value; }
        }

        public bool KatakanaRightDisplayRomaji
        {
            set { kanaTableGridKatakanaRight.DisplayRomaji = value; }
        }

        public bool KatakanaExLeftDisplayRomaji
        {
            set { kanaTableGridKatakanaExLeft.DisplayRomaji = value; }
        }

        /// <summary>
        /// Returns a new Graphics for this form from CreateGraphics, and the caller is responsible
        /// for disposing it.
        /// </summary>
        public Graphics GetGraphics()
        {
            return CreateGraphics();
        }

        public void FocusMe()
        {
            if (!Focused)
            {
                Focus();
            }
        }

        /// <summary>
        /// Show is skipped when the form is already visible, so repeated requests reuse the same
        /// modeless window.
        /// </summary>
        public void DisplayMe()
        {
            if (!Visible)
            {
                Show();
            }
        }

        /// <summary>
        /// Tells the presenter after the form has closed.
        /// </summary>
        private void FormKanaTable_FormClosed(object sender, FormClosedEventArgs e)
        {
            presenter.ViewClosed();
        }
    }
}
