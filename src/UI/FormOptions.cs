/*
 * A Windows Forms options dialog that acts as the view for an OptionsPresenter created in its
 * constructor, and every user action handled here is forwarded to that presenter. State comes back
 * through write-only properties: table-of-contents entries become tree nodes, the chosen page
 * control is docked into the content panel, and the title and Apply button are set. A page is
 * identified in both directions by its controller instance, which is stored in each node's Tag.
 * The message methods switch to the UI thread before showing a box.
 */
namespace SelvoTro.KanaPuddle.UI
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Windows.Forms;
    using RainDrops;

    internal partial class FormOptions : Form, IOptionsView
    {
        private readonly OptionsPresenter presenter;

        public OptionsController Controller
        {
            get { return presenter.Controller; }
        }

        public FormOptions(Configuration config, IOptionsPageUIController[] optionsUIs)
        {
            InitializeComponent();

            // The presenter is built after InitializeComponent, so the controls exist if it sets
            // view properties while it is being constructed.
            presenter = new OptionsPresenter(this, config, optionsUIs);
        }

        public IOptionsPageUIController[] TocItems
        {
            set
            {
                List<TreeNode> treeNodes = new List<TreeNode>();

                for (int i = 0; i < value.Length; i++)
                {
                    TreeNode treeNode = new TreeNode(value[i].MenuPath);
                    // Keeping the controller in Tag lets a selected node map straight back to its
                    // page controller.
                    treeNode.Tag = value[i];

                    treeNodes.Add(treeNode);
                }

                // Existing nodes are not cleared, so assigning this property twice appends a
                // second set.
                treeViewTableOfContent.Nodes.AddRange(treeNodes.ToArray());
            }
        }

        public IOptionsPageUIController SelectedTocItem
        {
            get
            {
                if (treeViewTableOfContent.SelectedNode != null)
                    return treeViewTableOfContent.SelectedNode.Tag as IOptionsPageUIController;
                else
                    return null;
            }
            set
            {
                foreach (TreeNode treeNode in treeViewTableOfContent.Nodes)
                {
                    // Tag is typed as object, so this compares against the exact instance given to
                    // TocItems. A null value matches nothing and leaves the selection unchanged.
                    // Only top-level nodes are searched.
                    if (treeNode.Tag is IOptionsPageUIController &&
                        treeNode.Tag == value)
                    {
                        // Setting SelectedNode raises AfterSelect, so the presenter is also
                        // notified of this selection made in code.
                        treeViewTableOfContent.SelectedNode = treeNode;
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
                    // A non-null value that is not a Control is ignored, and the previous page
                    // stays shown.
                    if (value is Control)
                    {
                        Control control = (Control) value;

                        control.Visible = true;
                        control.Dock = DockStyle.Fill;

                        // Controls.Clear detaches the old page without disposing it, so the same
                        // page control can be shown again later.
                        panelPageContent.Controls.Clear();
                        panelPageContent.Controls.Add(control);
                    }
                }
                else
                    panelPageContent.Controls.Clear();
            }
        }

        public string PageTitle
        {
            set { labelPageTitle.Text = value; }
        }

        public bool ButtonApplyEnabled
        {
            set { buttonApply.Enabled = value; }
        }

        #region IOptionsView Members

        /// <summary>
        /// ShowDialog blocks until the form closes, while Show returns at once.
        /// </summary>
        public void DisplayMe(bool dialog)
        {
            if (dialog)
                ShowDialog();
            else
                Show();
        }

        private delegate void DisplayErrorDelegate(Exception ex);
        public void DisplayError(Exception ex)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the caller until the box is dismissed on the UI thread. The
                // re-entered call then passes the InvokeRequired check.
                Invoke(new DisplayErrorDelegate(DisplayError), new object[] { ex });
                return;
            }

            MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private delegate void DisplayErrorMessageDelegate(string message);
        public void DisplayErrorMessage(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new DisplayErrorMessageDelegate(DisplayErrorMessage), new object[] { message });
                return;
            }

            MessageBox.Show(this, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private delegate void DisplayMessageDelegate(string message);
        public void DisplayMessage(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new DisplayMessageDelegate(DisplayMessage), new object[] { message });
                return;
            }

            MessageBox.Show(this, message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        #endregion

        private void treeViewTableOfContent_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeViewTableOfContent.SelectedNode != null)
                presenter.TocItemSelected(treeViewTableOfContent.SelectedNode.Tag as IOptionsPageUIController);
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            presenter.ApplyClicked();
        }

        /// <summary>
        /// buttonSave has DialogResult OK, so a modal form closes after SaveClicked returns.
        /// buttonApply has no DialogResult and leaves the form open.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            presenter.SaveClicked();
        }

        /// <summary>
        /// This is also the form's CancelButton, so Escape triggers it, and its Cancel DialogResult
        /// then closes a modal form.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            presenter.CancelClicked();
        }

        private void FormOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            presenter.ViewClosing();
        }

        private void FormOptions_FormClosed(object sender, FormClosedEventArgs e)
        {
            presenter.ViewClosed();
        }
    }
}
