using System;
using System.ComponentModel;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.UI
{
    internal class FormHighScore : Form, IHighScoreView
    {
        private IContainer components;
        private SplitContainer splitContainer1;
        private TreeView treeViewTableOfContent;
        private TableLayoutPanel tableLayoutPanel2;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button buttonClose;
        private Label labelPageTitle;
        private Panel panelButtons;
        private Label label1;
        private Panel panelPageContent;
        private readonly HighScorePresenter presenter;

        public HighScoreController Controller
        {
            get { return presenter.Controller; }
        }

        public FormHighScore(IHighScorePageUIController[] highScoreUIs)
        {
            InitializeComponent();

            presenter = new HighScorePresenter(this, highScoreUIs);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormHighScore));
            this.splitContainer1 = new SplitContainer();
            this.treeViewTableOfContent = new TreeView();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.buttonClose = new Button();
            this.labelPageTitle = new Label();
            this.panelButtons = new Panel();
            this.label1 = new Label();
            this.panelPageContent = new Panel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.treeViewTableOfContent);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel2);
            // 
            // treeViewTableOfContent
            // 
            resources.ApplyResources(this.treeViewTableOfContent, "treeViewTableOfContent");
            this.treeViewTableOfContent.HideSelection = false;
            this.treeViewTableOfContent.Name = "treeViewTableOfContent";
            this.treeViewTableOfContent.AfterSelect += new TreeViewEventHandler(this.treeViewTableOfContent_AfterSelect);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.labelPageTitle, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panelButtons, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.panelPageContent, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.buttonClose);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = DialogResult.OK;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // labelPageTitle
            // 
            resources.ApplyResources(this.labelPageTitle, "labelPageTitle");
            this.labelPageTitle.AutoEllipsis = true;
            this.labelPageTitle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.labelPageTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelPageTitle.Name = "labelPageTitle";
            // 
            // panelButtons
            // 
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Controls.Add(this.label1);
            this.panelButtons.Name = "panelButtons";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BorderStyle = BorderStyle.Fixed3D;
            this.label1.Name = "label1";
            // 
            // panelPageContent
            // 
            resources.ApplyResources(this.panelPageContent, "panelPageContent");
            this.panelPageContent.Name = "panelPageContent";
            // 
            // FormHighScore
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "FormHighScore";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.FormClosing += new FormClosingEventHandler(this.FormHighScore_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public void DisplayError(Exception ex)
        {
            if (InvokeRequired)
            {
                Invoke(new DisplayErrorDelegate(DisplayError), new object[] { ex });
            }
            else
            {
                MessageBox.Show(this,
                                ex.Message,
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        public void DisplayErrorMessage(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new DisplayErrorMessageDelegate(DisplayErrorMessage), new object[] { message });
            }
            else
            {
                MessageBox.Show(this,
                                message,
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        public void DisplayMessage(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new DisplayMessageDelegate(DisplayMessage), new object[] { message });
            }
            else
            {
                MessageBox.Show(this,
                                message,
                                "Info",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
        }

        private void treeViewTableOfContent_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeViewTableOfContent.SelectedNode != null)
                presenter.TocItemSelected(treeViewTableOfContent.SelectedNode.Tag as IHighScorePageUIController);
        }

        private void FormHighScore_FormClosing(object sender, FormClosingEventArgs e)
        {
            presenter.ViewClosing();
        }

        #region IView implementation

        public string PageTitle
        {
            get { return labelPageTitle.Text; }
            set { labelPageTitle.Text = value; }
        }

        public IHighScorePageUIController[] TocItems
        {
            set
            {
                TreeNode[] nodes = new TreeNode[value.Length];

                for (int i = 0; i < value.Length; i++)
                {
                    TreeNode node = new TreeNode(value[i].MenuPath);
                    node.Tag = value[i];
                    nodes[i] = node;
                }

                treeViewTableOfContent.Nodes.AddRange(nodes);
            }
        }

        public IHighScorePageUIController SelectedTocItem
        {
            get { return treeViewTableOfContent.SelectedNode != null ? treeViewTableOfContent.SelectedNode.Tag as IHighScorePageUIController : null; }
            set
            {
                foreach (TreeNode node in treeViewTableOfContent.Nodes)
                {
                    if (node.Tag is IHighScorePageUIController && node.Tag == value)
                    {
                        treeViewTableOfContent.SelectedNode = node;
                        break;
                    }
                }
            }
        }

        public object MainView
        {
            set
            {
                if (value != null)
                {
                    if (value is Control)
                    {
                        Control c = (Control)value;
                        c.Visible = true;
                        c.Dock = DockStyle.Fill;

                        panelPageContent.Controls.Clear();
                        panelPageContent.Controls.Add(c);
                    }
                }
                else
                    panelPageContent.Controls.Clear();
            }
        }

        public void DisplayMe()
        {
            ShowDialog();
        }

        #endregion

        #region Delegates

        private delegate void DisplayErrorDelegate(Exception ex);
        private delegate void DisplayErrorMessageDelegate(string message);
        private delegate void DisplayMessageDelegate(string message);

        #endregion
    }
}
