/*
 * User control that shows kana groups as a checkbox tree, with one top-level node per group and
 * one child node per kana. Group checkboxes mirror their children: a group is checked only when
 * all its children are, and it is coloured blue when at least one child is checked. The
 * isInitializeMode flag stops treeView_AfterCheck from cascading checks and raising DataChanged
 * while the code changes checkboxes itself. Setting KanaGroups rebuilds the tree and reapplies the
 * last list given to SelectedKana. Reading SelectedKana collects the checked kana nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using SelvoTro.KanaPuddle.KanaResource;
using SelvoTro.KanaPuddle.Properties;

namespace SelvoTro.KanaPuddle.UIControls
{
    public class KanaListView : UserControl
    {
        public delegate void DataChangedHandler(object sender, DataChangedEventArgs e);
        public class DataChangedEventArgs : EventArgs
        {
        }

        private delegate void DisplayErrorDelegate(Exception ex);
        private delegate void DisplayErrorMessageDelegate(string message);
        private delegate void DisplayMessageDelegate(string message);

        private IContainer components;
        private Panel panelContent;
        private TreeView treeViewKana;
        private Button buttonSelectAllKana;
        private Button buttonDeselectAllKana;

        /// <summary>
        /// Lookup tables filled by PopulateTree and cleared by DepopulateTree. kanaNodes keeps tree
        /// order, and nodesByKana lets SelectKana find a kana's node directly.
        /// </summary>
        private Dictionary<Kana, TreeNode> nodesByKana = new Dictionary<Kana, TreeNode>();
        private List<TreeNode> groupNodes = new List<TreeNode>();
        private List<TreeNode> kanaNodes = new List<TreeNode>();
        
        private KanaGroup[] kanaGroups;

        private Kana[] initiallySelectedKanaList;
        /// <summary>
        /// While true, treeView_AfterCheck ignores check changes, so changes made by code neither
        /// cascade nor raise DataChanged.
        /// </summary>
        private bool isInitializeMode;


        public KanaGroup[] KanaGroups
        {
            get
            {
                // Returns a shallow copy so callers cannot replace elements of the control's
                // array. The setter stores the given array without copying it.
                if (kanaGroups != null)
                    return (KanaGroup[])kanaGroups.Clone();

                return null;
            }
            set
            {          
                kanaGroups = value;
                // Rebuilding discards every node, so the checks are recreated from
                // initiallySelectedKanaList, not from what the user had checked.
                RefreshTree();
            }
        }

        private DataChangedHandler dataChanged;
        
        public event DataChangedHandler DataChanged
        {
            // Synchronized accessors lock on the instance, so handlers added or removed from
            // different threads do not lose updates to the delegate field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { dataChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { dataChanged -= value; }
        }

        protected virtual void OnDataChanged(DataChangedEventArgs e)
        {
            if (dataChanged != null)
                dataChanged(this, e);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public KanaListView()
            : this(null)
        {            
        }

        /// <summary>
        /// InitializeComponent must run first because RefreshTree uses treeViewKana, which it
        /// creates.
        /// </summary>
        public KanaListView(KanaGroup[] kanaGroups)
        {
            InitializeComponent();

            this.kanaGroups = kanaGroups;
            RefreshTree();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a panel holding the checkbox tree and the two buttons, takes layout and text from
        /// the control's resources, and wires the tree and button events that drive the selection
        /// logic.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(KanaListView));
            this.panelContent = new Panel();
            this.treeViewKana = new TreeView();
            this.buttonSelectAllKana = new Button();
            this.buttonDeselectAllKana = new Button();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.AccessibleDescription = null;
            this.panelContent.AccessibleName = null;
            resources.ApplyResources(this.panelContent, "panelContent");
            this.panelContent.BackgroundImage = null;
            this.panelContent.Controls.Add(this.treeViewKana);
            this.panelContent.Controls.Add(this.buttonSelectAllKana);
            this.panelContent.Controls.Add(this.buttonDeselectAllKana);
            this.panelContent.Font = null;
            this.panelContent.Name = "panelContent";
            // 
            // treeViewKana
            // 
            this.treeViewKana.AccessibleDescription = null;
            this.treeViewKana.AccessibleName = null;
            resources.ApplyResources(this.treeViewKana, "treeViewKana");
            this.treeViewKana.BackgroundImage = null;
            this.treeViewKana.CheckBoxes = true;
            this.treeViewKana.Font = null;
            this.treeViewKana.Name = "treeViewKana";
            this.treeViewKana.AfterCheck += new TreeViewEventHandler(this.treeView_AfterCheck);
            this.treeViewKana.BeforeSelect += new TreeViewCancelEventHandler(this.treeViewKana_BeforeSelect);
            // 
            // buttonSelectAllKana
            // 
            this.buttonSelectAllKana.AccessibleDescription = null;
            this.buttonSelectAllKana.AccessibleName = null;
            resources.ApplyResources(this.buttonSelectAllKana, "buttonSelectAllKana");
            this.buttonSelectAllKana.BackgroundImage = null;
            this.buttonSelectAllKana.Font = null;
            this.buttonSelectAllKana.Image = Resources.all_checked;
            this.buttonSelectAllKana.Name = "buttonSelectAllKana";
            this.buttonSelectAllKana.Click += new EventHandler(this.buttonSelectAllKana_Click);
            // 
            // buttonDeselectAllKana
            // 
            this.buttonDeselectAllKana.AccessibleDescription = null;
            this.buttonDeselectAllKana.AccessibleName = null;
            resources.ApplyResources(this.buttonDeselectAllKana, "buttonDeselectAllKana");
            this.buttonDeselectAllKana.BackgroundImage = null;
            this.buttonDeselectAllKana.Font = null;
            this.buttonDeselectAllKana.Image = Resources.none_checked;
            this.buttonDeselectAllKana.Name = "buttonDeselectAllKana";
            this.buttonDeselectAllKana.Click += new EventHandler(this.buttonDeselectAllKana_Click);
            // 
            // KanaListView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.panelContent);
            this.Font = null;
            this.Name = "KanaListView";
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// If called off the UI thread, this re-invokes itself on the control's thread through
        /// Invoke before showing the message box.
        /// </summary>
        private void DisplayError(Exception ex)
        {
            if (InvokeRequired)
            {
                this.Invoke(new DisplayErrorDelegate(DisplayError), new object[] { ex });
                return;
            }

            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void DisplayErrorMessage(string message)
        {
            if (InvokeRequired)
            {
                this.Invoke(new DisplayErrorMessageDelegate(DisplayErrorMessage), new object[] { message });
                return;
            }

            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void DisplayMessage(string message)
        {
            if (InvokeRequired)
            {
                this.Invoke(new DisplayMessageDelegate(DisplayMessage), new object[] { message });
                return;
            }

            MessageBox.Show(message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Gets or sets the Kana that are displayed as selected.
        /// </summary>
        public Kana[] SelectedKana
        {
            get
            {
                // Walks kanaNodes, so the result follows tree order (groups first to last, kana
                // within each group) and not the order in which kana were selected.
                List<Kana> kanaList = new List<Kana>();

                foreach (TreeNode kanaNode in kanaNodes)
                {
                    if (kanaNode.Checked)
                    {
                        kanaList.Add((Kana)kanaNode.Tag);
                    }
                }

                return kanaList.ToArray();
            }

            set
            {
                // Applies the selection in initialize mode, so setting this property raises no
                // DataChanged. The array is kept so that a later KanaGroups change can reapply it.
                isInitializeMode = true;
                try
                {
                    initiallySelectedKanaList = value;
                    RefreshTreeSelections();
                }
                finally
                {
                    isInitializeMode = false;
                }
            }
        }

        /// <summary>
        /// Refreshes all the content of the tree.
        /// </summary>
        private void RefreshTree()
        {
            RefreshTreeContent();
            RefreshTreeSelections();
        }

        /// <summary>
        /// Refreshes the content of the tree.
        /// </summary>
        private void RefreshTreeContent()
        {
            // Clearing first keeps the lookup lists from holding nodes of the previous tree, which
            // would otherwise be counted by SelectedKana and the select-all methods.
            DepopulateTree();
            PopulateTree(kanaGroups);
        }

        /// <summary>
        /// Refreshes the state of the checkboxes.
        /// </summary>
        private void RefreshTreeSelections()
        {
            // Checks are cleared before reapplying the list, so kana absent from it end up
            // unchecked. A final group refresh is needed because SelectKana only touches kana
            // nodes.
            DeselectAllKana();
            SelectKana(initiallySelectedKanaList);
            RefreshAllGroupNodes();
        }

        /// <summary>
        /// Removes all the values from the treeview.
        /// </summary>
        private void DepopulateTree()
        {
            treeViewKana.Nodes.Clear();
            nodesByKana.Clear();
            groupNodes.Clear();
            kanaNodes.Clear();
        }

        /// <summary>
        /// A null array leaves the tree empty. A kana equal to one already added (for example, the
        /// same kana in two groups) makes nodesByKana.Add throw ArgumentException, which stops
        /// population partway through.
        /// </summary>
        private void PopulateTree(KanaGroup[] kanaGroups)
        {
            if (kanaGroups != null)
            {
                treeViewKana.SuspendLayout();

                foreach (KanaGroup kanaGroup in kanaGroups)
                {
                    // Group nodes are tagged with the KanaGroup and kana nodes with the Kana.
                    // treeView_AfterCheck relies on these tag types to tell the two levels apart.
                    TreeNode groupNode = new TreeNode(string.Format("{0} group", kanaGroup.Name));
                    groupNode.Tag = kanaGroup;
                    treeViewKana.Nodes.Add(groupNode);
                    groupNodes.Add(groupNode);
                    
                    foreach (Kana kana in kanaGroup)
                    {
                        TreeNode kanaNode = new TreeNode(kana.Romaji);
                        kanaNode.Tag = kana;
                        groupNode.Nodes.Add(kanaNode);
                        kanaNodes.Add(kanaNode);
                        nodesByKana.Add(kana, kanaNode);
                    }
                }

                treeViewKana.ResumeLayout();
            }
        }

        private void buttonSelectAllKana_Click(object sender, EventArgs e)
        {
            try
            {
                SelectAllKana();
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
        }

        private void buttonDeselectAllKana_Click(object sender, EventArgs e)
        {
            try
            {
                DeselectAllKana();
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
        }

        private void RefreshAllGroupNodes()
        {
            foreach (TreeNode node in groupNodes)
            {
                // Re-derives each group's check and colour from its children after bulk changes to
                // kana nodes.
                RefreshGroupNode(node);
            }
        }

        /// <summary>
        /// Refreshes the selections for the group node and makes sure the 
        /// state of the group node corresponds to that of its children.
        /// </summary>
        /// <param name="groupNode">The group node to refresh.</param>
        private void RefreshGroupNode(TreeNode groupNode)
        {
            // Saves and restores the previous mode instead of resetting it to false, so a caller
            // that is already in initialize mode stays in it. Setting the group checkbox here must
            // not trigger the cascade in treeView_AfterCheck.
            bool wasInitializeMode = isInitializeMode;
            isInitializeMode = true;
            try
            {
                // Example with three children: all checked gives a checked, blue group; one
                // checked gives an unchecked, blue group; none checked gives an unchecked, black
                // group. A group with no children counts as all selected.
                if (AreAllChildrenSelected(groupNode))
                {
                    groupNode.Checked = true;
                    groupNode.ForeColor = Color.Blue;
                }
                else
                {
                    groupNode.Checked = false;

                    if (IsAnyChildrenSelected(groupNode))
                    {
                        groupNode.ForeColor = Color.Blue;
                    }
                    else
                    {
                        groupNode.ForeColor = Color.Black;
                    }
                }
            }
            finally
            {
                isInitializeMode = wasInitializeMode;
            }
        }

        /// <summary>
        /// Occurs after the "State" value is changed by a user action. 
        /// </summary>
        private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!isInitializeMode)
            {
                if (e.Node.Tag != null)
                {
                    // A group click copies the group's new state to every child in initialize
                    // mode, so the child changes do not each refresh the group or raise
                    // DataChanged. The group is then refreshed once, and DataChanged is raised
                    // once.
                    if (e.Node.Tag.GetType().Equals(typeof (KanaGroup)))
                    {
                        isInitializeMode = true;
                        try
                        {
                            CheckAllChildren(e.Node);
                        }
                        finally
                        {
                            isInitializeMode = false;
                        }

                        RefreshGroupNode(e.Node);
                    }
                    else if (e.Node.Tag.GetType().Equals(typeof (Kana)))
                    {
                        // A kana click only re-derives its parent group's state. The group change
                        // made there is suppressed by RefreshGroupNode's initialize mode.
                        if (e.Node.Parent != null)
                        {
                            RefreshGroupNode(e.Node.Parent);
                        }
                    }
                }

                // Exceptions thrown by subscribers are shown, so they never escape the tree's event.
                try
                {
                    OnDataChanged(new DataChangedEventArgs());
                }
                catch (Exception ex)
                {
                    DisplayError(ex);
                }
            }
        }

        private void treeViewKana_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Cancelling selection and toggling the checkbox instead means a click on a node's
            // text acts like a click on its box. The toggle then goes through treeView_AfterCheck.
            e.Cancel = true;
            e.Node.Checked = !e.Node.Checked;
        }

        /// <summary>
        /// Checks the nodes of the given Kana that are present in the tree.
        /// </summary>
        private void SelectKana(Kana[] kanaList)
        {
            // A null or empty list checks nothing. Null entries, and kana that have no node in the
            // current tree, are skipped silently.
            if (kanaList != null && kanaList.Length > 0)
            {
                for (int i = 0; i < kanaList.Length; i++)
                {
                    if (kanaList[i] != null)
                    {
                        if (nodesByKana.ContainsKey(kanaList[i]))
                        {
                            TreeNode node = nodesByKana[kanaList[i]];
                            node.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selects all the Kana from the displayed list.
        /// </summary>
        public void SelectAllKana()
        {
            // This does not enter initialize mode, so each changed kana checkbox goes through
            // treeView_AfterCheck. That handler refreshes the kana's group and raises DataChanged
            // for that node.
            foreach (TreeNode kanaNode in kanaNodes)
            {
                kanaNode.Checked = true;
            }
            RefreshAllGroupNodes();
        }

        /// <summary>
        /// Unselects all the Kana from the displayed list.
        /// </summary>
        public void DeselectAllKana()
        {
            // Like SelectAllKana, this is not in initialize mode, so user-triggered deselection
            // raises DataChanged per changed node. When it runs inside RefreshTreeSelections under
            // SelectedKana's setter, those events are suppressed.
            foreach (TreeNode kanaNode in kanaNodes)
            {
                kanaNode.Checked = false;
            }
            RefreshAllGroupNodes();
        }

        /// <summary>
        /// Decides whether all the available Kana are selected.
        /// This will return false even if only one Kana is unselected.
        /// </summary>
        public bool AreAllKanaSelected()
        {
            // Returns true when the tree has no kana nodes.
            foreach (TreeNode kanaNode in this.kanaNodes)
            {
                if (!kanaNode.Checked)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the number of Kana selected from the available Kana.
        /// </summary>
        public int GetKanaSelectedCount()
        {
            int count = 0;

            foreach (TreeNode kanaNode in this.kanaNodes)
            {
                if (kanaNode.Checked)
                    count++;
            }

            return count;
        }

        private bool AreAllChildrenSelected(TreeNode node)
        {
            // Only direct children are examined, which matches the two-level tree that
            // PopulateTree builds.
            for (TreeNode childNode = node.FirstNode; childNode != null; childNode = childNode.NextNode)
            {
                if (!childNode.Checked)
                    return false;
            }

            return true;
        }

        private bool IsAnyChildrenSelected(TreeNode node)
        {
            for (TreeNode childNode = node.FirstNode; childNode != null; childNode = childNode.NextNode)
            {
                if (childNode.Checked)
                    return true;
            }

            return false;
        }

        private void CheckAllChildren(TreeNode node)
        {
            // The parent's state has already changed when AfterCheck runs, so the children copy
            // the new value.
            bool checkState = node.Checked;

            for (TreeNode childNode = node.FirstNode; childNode != null; childNode = childNode.NextNode)
            {
                childNode.Checked = checkState;
            }
        }
    }
}
