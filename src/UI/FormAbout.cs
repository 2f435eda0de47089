#region Using Directives

using System.ComponentModel;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.Properties;
using SelvoTro.KanaPuddle.Utils;

#endregion

namespace SelvoTro.KanaPuddle.UI
{
    public class FormAbout : Form
    {
        private IContainer components;
        private Label labelTitle;
        private PictureBox pictureBoxIcon;
        private Button buttonClose;
        private Label labelAuthor;
        private Label labelCopyright;
        private TableLayoutPanel tableLayoutPanel1;
        private TextBox textBoxDescription;
        private Label labelVersion;

        public FormAbout()
        {
            InitializeComponent();
            
            System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();

            // The title and the informational version are joined with one space; the version label
            // below uses the assembly version instead.
            labelTitle.Text = string.Format("{0} {1}", 
                AssemblyUtil.GetAssemblyTitle(executingAssembly), AssemblyUtil.GetAssemblyInformationalVersion(executingAssembly));
            labelVersion.Text = string.Format("{0}: {1}", 
                Resources.About_Version, AssemblyUtil.GetAssemblyVersion(executingAssembly));
            labelAuthor.Text = string.Format("{0}: {1}", 
                Resources.About_Author, AssemblyUtil.GetCompanyName(executingAssembly));
            labelCopyright.Text = AssemblyUtil.GetCopyrightInformation(executingAssembly);
            textBoxDescription.Text = Resources.About_Description;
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
        /// The close button is both AcceptButton and CancelButton and has DialogResult.Cancel, so
        /// Enter, Escape and a click all close the dialog when it is shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAbout));
            labelTitle = new Label();
            buttonClose = new Button();
            labelAuthor = new Label();
            labelCopyright = new Label();
            pictureBoxIcon = new PictureBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            textBoxDescription = new TextBox();
            labelVersion = new Label();
            ((ISupportInitialize)pictureBoxIcon).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // labelTitle
            // 
            resources.ApplyResources(labelTitle, "labelTitle");
            labelTitle.Name = "labelTitle";
            // 
            // buttonClose
            // 
            resources.ApplyResources(buttonClose, "buttonClose");
            buttonClose.DialogResult = DialogResult.Cancel;
            buttonClose.Name = "buttonClose";
            // 
            // labelAuthor
            // 
            resources.ApplyResources(labelAuthor, "labelAuthor");
            labelAuthor.Name = "labelAuthor";
            // 
            // labelCopyright
            // 
            resources.ApplyResources(labelCopyright, "labelCopyright");
            labelCopyright.Name = "labelCopyright";
            // 
            // pictureBoxIcon
            // 
            pictureBoxIcon.Image = Resources.icon64x64;
            resources.ApplyResources(pictureBoxIcon, "pictureBoxIcon");
            pictureBoxIcon.Name = "pictureBoxIcon";
            tableLayoutPanel1.SetRowSpan(pictureBoxIcon, 6);
            pictureBoxIcon.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(pictureBoxIcon, 0, 0);
            tableLayoutPanel1.Controls.Add(labelTitle, 1, 0);
            tableLayoutPanel1.Controls.Add(buttonClose, 1, 5);
            tableLayoutPanel1.Controls.Add(textBoxDescription, 1, 4);
            tableLayoutPanel1.Controls.Add(labelCopyright, 1, 3);
            tableLayoutPanel1.Controls.Add(labelAuthor, 1, 2);
            tableLayoutPanel1.Controls.Add(labelVersion, 1, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // textBoxDescription
            // 
            resources.ApplyResources(textBoxDescription, "textBoxDescription");
            textBoxDescription.Name = "textBoxDescription";
            textBoxDescription.ReadOnly = true;
            textBoxDescription.TabStop = false;
            // 
            // labelVersion
            // 
            resources.ApplyResources(labelVersion, "labelVersion");
            labelVersion.Name = "labelVersion";
            // 
            // FormAbout
            // 
            AcceptButton = buttonClose;
            AutoScaleMode = AutoScaleMode.Inherit;
            CancelButton = buttonClose;
            resources.ApplyResources(this, "$this");
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAbout";
            ShowInTaskbar = false;
            ((ISupportInitialize)pictureBoxIcon).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
