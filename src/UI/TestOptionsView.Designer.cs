namespace SelvoTro.KanaPuddle.UI
{
    partial class TestOptionsView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.checkBoxCheckNewVersion = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxCheckNewVersion
            // 
            this.checkBoxCheckNewVersion.AutoSize = true;
            this.checkBoxCheckNewVersion.Location = new System.Drawing.Point(33, 29);
            this.checkBoxCheckNewVersion.Name = "checkBoxCheckNewVersion";
            this.checkBoxCheckNewVersion.Size = new System.Drawing.Size(182, 17);
            this.checkBoxCheckNewVersion.TabIndex = 0;
            this.checkBoxCheckNewVersion.Text = "Check for new version at start up";
            this.checkBoxCheckNewVersion.UseVisualStyleBackColor = true;
            // 
            // TestOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxCheckNewVersion);
            this.Name = "TestOptionsView";
            this.Size = new System.Drawing.Size(574, 311);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxCheckNewVersion;
    }
}
