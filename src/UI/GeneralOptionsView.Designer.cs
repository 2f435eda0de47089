namespace SelvoTro.KanaPuddle.UI
{
    partial class GeneralOptionsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralOptionsView));
            this.listBoxFonts = new System.Windows.Forms.ListBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxKanaFont = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxSelectedFontName = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelKanaExampleA = new SelvoTro.KanaPuddle.UIControls.AntiAliasLabel();
            this.labelKanaExampleI = new SelvoTro.KanaPuddle.UIControls.AntiAliasLabel();
            this.labelKanaExampleU = new SelvoTro.KanaPuddle.UIControls.AntiAliasLabel();
            this.labelKanaExampleE = new SelvoTro.KanaPuddle.UIControls.AntiAliasLabel();
            this.labelKanaExampleO = new SelvoTro.KanaPuddle.UIControls.AntiAliasLabel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButtonSystemFont = new System.Windows.Forms.RadioButton();
            this.radioButtonPrivateFont = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOpenFont = new System.Windows.Forms.Button();
            this.groupBoxLanguage = new System.Windows.Forms.GroupBox();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxKanaFont.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBoxLanguage.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxFonts
            // 
            resources.ApplyResources(this.listBoxFonts, "listBoxFonts");
            this.listBoxFonts.FormattingEnabled = true;
            this.listBoxFonts.Name = "listBoxFonts";
            this.listBoxFonts.SelectedIndexChanged += new System.EventHandler(this.listBoxFonts_SelectedIndexChanged);
            this.listBoxFonts.MouseEnter += new System.EventHandler(this.listBoxFonts_MouseEnter);
            this.listBoxFonts.DoubleClick += new System.EventHandler(this.listBoxFonts_DoubleClick);
            this.listBoxFonts.MouseLeave += new System.EventHandler(this.listBoxFonts_MouseLeave);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // groupBoxKanaFont
            // 
            this.groupBoxKanaFont.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBoxKanaFont, "groupBoxKanaFont");
            this.groupBoxKanaFont.Name = "groupBoxKanaFont";
            this.groupBoxKanaFont.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.textBoxSelectedFontName, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel2, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // textBoxSelectedFontName
            // 
            resources.ApplyResources(this.textBoxSelectedFontName, "textBoxSelectedFontName");
            this.textBoxSelectedFontName.Name = "textBoxSelectedFontName";
            this.textBoxSelectedFontName.ReadOnly = true;
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.labelKanaExampleA);
            this.flowLayoutPanel2.Controls.Add(this.labelKanaExampleI);
            this.flowLayoutPanel2.Controls.Add(this.labelKanaExampleU);
            this.flowLayoutPanel2.Controls.Add(this.labelKanaExampleE);
            this.flowLayoutPanel2.Controls.Add(this.labelKanaExampleO);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // labelKanaExampleA
            // 
            resources.ApplyResources(this.labelKanaExampleA, "labelKanaExampleA");
            this.labelKanaExampleA.BackColor = System.Drawing.SystemColors.Window;
            this.labelKanaExampleA.Name = "labelKanaExampleA";
            // 
            // labelKanaExampleI
            // 
            resources.ApplyResources(this.labelKanaExampleI, "labelKanaExampleI");
            this.labelKanaExampleI.BackColor = System.Drawing.SystemColors.Window;
            this.labelKanaExampleI.Name = "labelKanaExampleI";
            // 
            // labelKanaExampleU
            // 
            resources.ApplyResources(this.labelKanaExampleU, "labelKanaExampleU");
            this.labelKanaExampleU.BackColor = System.Drawing.SystemColors.Window;
            this.labelKanaExampleU.Name = "labelKanaExampleU";
            // 
            // labelKanaExampleE
            // 
            resources.ApplyResources(this.labelKanaExampleE, "labelKanaExampleE");
            this.labelKanaExampleE.BackColor = System.Drawing.SystemColors.Window;
            this.labelKanaExampleE.Name = "labelKanaExampleE";
            // 
            // labelKanaExampleO
            // 
            resources.ApplyResources(this.labelKanaExampleO, "labelKanaExampleO");
            this.labelKanaExampleO.BackColor = System.Drawing.SystemColors.Window;
            this.labelKanaExampleO.Name = "labelKanaExampleO";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.radioButtonSystemFont);
            this.flowLayoutPanel1.Controls.Add(this.radioButtonPrivateFont);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // radioButtonSystemFont
            // 
            resources.ApplyResources(this.radioButtonSystemFont, "radioButtonSystemFont");
            this.radioButtonSystemFont.Name = "radioButtonSystemFont";
            this.radioButtonSystemFont.TabStop = true;
            this.radioButtonSystemFont.UseVisualStyleBackColor = true;
            this.radioButtonSystemFont.CheckedChanged += new System.EventHandler(this.radioButtonSystemFont_CheckedChanged);
            // 
            // radioButtonPrivateFont
            // 
            resources.ApplyResources(this.radioButtonPrivateFont, "radioButtonPrivateFont");
            this.radioButtonPrivateFont.Name = "radioButtonPrivateFont";
            this.radioButtonPrivateFont.TabStop = true;
            this.radioButtonPrivateFont.UseVisualStyleBackColor = true;
            this.radioButtonPrivateFont.CheckedChanged += new System.EventHandler(this.radioButtonPrivateFont_CheckedChanged);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.buttonOpenFont, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.listBoxFonts, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // buttonOpenFont
            // 
            resources.ApplyResources(this.buttonOpenFont, "buttonOpenFont");
            this.buttonOpenFont.Name = "buttonOpenFont";
            this.buttonOpenFont.UseVisualStyleBackColor = true;
            this.buttonOpenFont.Click += new System.EventHandler(this.buttonOpenFont_Click);
            // 
            // groupBoxLanguage
            // 
            this.groupBoxLanguage.Controls.Add(this.comboBoxLanguage);
            resources.ApplyResources(this.groupBoxLanguage, "groupBoxLanguage");
            this.groupBoxLanguage.Name = "groupBoxLanguage";
            this.groupBoxLanguage.TabStop = false;
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguage_SelectedIndexChanged);
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.groupBoxKanaFont, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.groupBoxLanguage, 0, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // GeneralOptionsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel5);
            this.Name = "GeneralOptionsView";
            this.Load += new System.EventHandler(this.GeneralOptionsView_Load);
            this.groupBoxKanaFont.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupBoxLanguage.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListBox listBoxFonts;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.GroupBox groupBoxKanaFont;
        private System.Windows.Forms.RadioButton radioButtonPrivateFont;
        private System.Windows.Forms.RadioButton radioButtonSystemFont;
        private System.Windows.Forms.Button buttonOpenFont;
        private UIControls.AntiAliasLabel labelKanaExampleA;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private UIControls.AntiAliasLabel labelKanaExampleI;
        private UIControls.AntiAliasLabel labelKanaExampleU;
        private UIControls.AntiAliasLabel labelKanaExampleE;
        private UIControls.AntiAliasLabel labelKanaExampleO;
        private System.Windows.Forms.GroupBox groupBoxLanguage;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TextBox textBoxSelectedFontName;


    }
}
