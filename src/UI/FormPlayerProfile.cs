/*
 * A Windows Forms dialog for managing player profiles that passes every user action on to a
 * PlayerProfilePresenter. It exposes small getters and setters that the presenter drives. Button
 * clicks, the Enter and Delete keys, list double clicks, focus changes in the name box and the
 * Shown event are each routed to a presenter method. The list box holds PlayerProfileGuiItem
 * wrappers that the presenter keeps in step with its profiles, and status properties such as
 * SelectedProfile and ListIsModified read straight from the presenter.
 */
using System;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.Players;

namespace SelvoTro.KanaPuddle.UI
{
	/// <summary>
	/// Lets the user create, delete and select a player profile.
	/// </summary>
	class FormPlayerProfile : Form, IPlayerProfileView
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxNewProfile;
        private System.Windows.Forms.Button buttonCreate;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonSelect;
        private System.Windows.Forms.ListBox listBoxProfiles;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelLine;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelHeaderTitle;
        private System.Windows.Forms.Label labelHeaderDescription;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                	components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormPlayerProfile ) );
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxNewProfile = new System.Windows.Forms.TextBox();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.listBoxProfiles = new System.Windows.Forms.ListBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelLine = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelHeaderTitle = new System.Windows.Forms.Label();
            this.labelHeaderDescription = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.tableLayoutPanel1.SetColumnSpan( this.label1, 2 );
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources( this.label2, "label2" );
            this.tableLayoutPanel1.SetColumnSpan( this.label2, 2 );
            this.label2.Name = "label2";
            // 
            // textBoxNewProfile
            // 
            resources.ApplyResources( this.textBoxNewProfile, "textBoxNewProfile" );
            this.textBoxNewProfile.Name = "textBoxNewProfile";
            this.textBoxNewProfile.KeyDown += new System.Windows.Forms.KeyEventHandler( this.textBoxNewProfile_KeyDown );
            this.textBoxNewProfile.Leave += new System.EventHandler( this.textBoxNewProfile_Leave );
            this.textBoxNewProfile.Enter += new System.EventHandler( this.textBoxNewProfile_Enter );
            // 
            // buttonCreate
            // 
            resources.ApplyResources( this.buttonCreate, "buttonCreate" );
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler( this.buttonCreate_Click );
            // 
            // buttonDelete
            // 
            resources.ApplyResources( this.buttonDelete, "buttonDelete" );
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler( this.buttonDelete_Click );
            // 
            // buttonSelect
            // 
            resources.ApplyResources( this.buttonSelect, "buttonSelect" );
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler( this.buttonSelect_Click );
            // 
            // listBoxProfiles
            // 
            this.tableLayoutPanel1.SetColumnSpan( this.listBoxProfiles, 2 );
            resources.ApplyResources( this.listBoxProfiles, "listBoxProfiles" );
            this.listBoxProfiles.FormattingEnabled = true;
            this.listBoxProfiles.Name = "listBoxProfiles";
            this.listBoxProfiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( this.listBoxProfiles_MouseDoubleClick );
            this.listBoxProfiles.SelectedIndexChanged += new System.EventHandler( this.listBoxProfiles_SelectedIndexChanged );
            this.listBoxProfiles.KeyDown += new System.Windows.Forms.KeyEventHandler( this.listBoxProfiles_KeyDown );
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources( this.tableLayoutPanel1, "tableLayoutPanel1" );
            this.tableLayoutPanel1.Controls.Add( this.label1, 0, 0 );
            this.tableLayoutPanel1.Controls.Add( this.buttonSelect, 1, 4 );
            this.tableLayoutPanel1.Controls.Add( this.listBoxProfiles, 0, 3 );
            this.tableLayoutPanel1.Controls.Add( this.buttonDelete, 0, 4 );
            this.tableLayoutPanel1.Controls.Add( this.textBoxNewProfile, 0, 1 );
            this.tableLayoutPanel1.Controls.Add( this.buttonCreate, 1, 1 );
            this.tableLayoutPanel1.Controls.Add( this.label2, 0, 2 );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelLine
            // 
            this.labelLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources( this.labelLine, "labelLine" );
            this.labelLine.Name = "labelLine";
            // 
            // panel1
            // 
            this.panel1.Controls.Add( this.tableLayoutPanel1 );
            resources.ApplyResources( this.panel1, "panel1" );
            this.panel1.Name = "panel1";
            // 
            // labelHeaderTitle
            // 
            resources.ApplyResources( this.labelHeaderTitle, "labelHeaderTitle" );
            this.labelHeaderTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelHeaderTitle.Name = "labelHeaderTitle";
            // 
            // labelHeaderDescription
            // 
            resources.ApplyResources( this.labelHeaderDescription, "labelHeaderDescription" );
            this.labelHeaderDescription.BackColor = System.Drawing.Color.Transparent;
            this.labelHeaderDescription.Name = "labelHeaderDescription";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add( this.labelHeaderDescription );
            this.panel2.Controls.Add( this.labelHeaderTitle );
            this.panel2.Controls.Add( this.pictureBox1 );
            resources.ApplyResources( this.panel2, "panel2" );
            this.panel2.Name = "panel2";
            // 
            // pictureBox1
            // 
            resources.ApplyResources( this.pictureBox1, "pictureBox1" );
            this.pictureBox1.Image = SelvoTro.KanaPuddle.Properties.Resources.playerprofile_header;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // FormPlayerProfile
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.panel1 );
            this.Controls.Add( this.labelLine );
            this.Controls.Add( this.panel2 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPlayerProfile";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler( this.FormPlayerProfile_Shown );
            this.tableLayoutPanel1.ResumeLayout( false );
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout( false );
            this.panel2.ResumeLayout( false );
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).EndInit();
            this.ResumeLayout( false );

		}
		#endregion

        public PlayerProfileController Controller
        {
            get
            {
                return presenter.Controller;
            }
        }

		public PlayerProfile InitialProfile
		{
			get
			{
				return presenter.InitialProfile;
			}
		}

		public PlayerProfile SelectedProfile
		{
			get
			{
				return presenter.SelectedProfile;
			}
		}

		public bool ListIsModified
		{
			get
			{
				return presenter.ListIsModified;
			}
		}

		public bool ProfileIsChanged
		{
			get
			{
				return presenter.ProfileIsChanged;
			}
		}

        /// <summary>
        /// Created in the constructor and never replaced; all the view and status members delegate
        /// to it.
        /// </summary>
        readonly PlayerProfilePresenter presenter;

		public FormPlayerProfile(IPlayersManager playersManager)
		{
			// The presenter is built before InitializeComponent, so every control is still null
			// while the presenter's constructor runs.
			presenter = new PlayerProfilePresenter(this, playersManager);

			InitializeComponent();
		}

		#region IView Members

		delegate void DisplayErrorDelegate(Exception ex);
		public void DisplayError(Exception ex)
		{
			// When called from a thread other than the form's own, the call is re-run on the UI
			// thread through Invoke, which blocks until the message box is closed.
			if (InvokeRequired)
			{
				Invoke(new DisplayErrorDelegate(DisplayError), new object[] {ex});
				return;
			}

			// The form is passed as the owner, so the box stays above this window.
			MessageBox.Show(
				this, ex.Message, "Error",
				MessageBoxButtons.OK, MessageBoxIcon.Error
				);
		}

		delegate void DisplayErrorMessageDelegate(string message);
		public void DisplayErrorMessage(string message)
		{
			if (InvokeRequired)
			{
				Invoke(new DisplayErrorMessageDelegate(DisplayErrorMessage), new object[] {message});
				return;
			}

			MessageBox.Show(
				this, message, "Error",
				MessageBoxButtons.OK, MessageBoxIcon.Error
				);
		}

		delegate void DisplayMessageDelegate(string message);
		public void DisplayMessage(string message)
		{
			if (InvokeRequired)
			{
				Invoke(new DisplayMessageDelegate(DisplayMessage), new object[] {message});
				return;
			}

			MessageBox.Show(
				this, message, "Info",
				MessageBoxButtons.OK, MessageBoxIcon.Information
				);
		}

		#endregion

		#region GUI properties & actions

		private void buttonCreate_Click(object sender, EventArgs e)
		{
            presenter.CreateClicked();
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
            presenter.DeleteClicked();
		}

		private void buttonSelect_Click(object sender, EventArgs e)
		{
			presenter.SelectClicked();
		}

		private void textBoxNewProfile_KeyDown(object sender, KeyEventArgs e)
		{
			// Pressing Return in the new-name box works like the Create button.
			if (e.KeyCode == Keys.Return)
			{
				presenter.CreateClicked();
			}
		}

		private void listBoxProfiles_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A selection and a hit on an item are both required, so double-clicking the empty
			// space below the items does not choose the current profile.
			if (listBoxProfiles.SelectedItem != null)
			{
				// If the user clicked on an item...
				int index = listBoxProfiles.IndexFromPoint(e.Location);
				// IndexFromPoint returns NoMatches when the point lies outside every item.
				if (index != ListBox.NoMatches)
				{
					presenter.SelectClicked();
				}
			}
		}

        private void listBoxProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            presenter.SelectedProfileChanged();
        }

		private void listBoxProfiles_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete and Return on the list do the same as the Delete and Select buttons; other
			// keys are ignored.
			switch (e.KeyCode)
			{
				case Keys.Delete:
                    presenter.DeleteClicked();
					break;

				case Keys.Return:
					presenter.SelectClicked();
					break;
			}
		}

		/// <summary>
		/// Shown fires after the form is first displayed, so the presenter can fill and focus
		/// controls that now exist.
		/// </summary>
		private void FormPlayerProfile_Shown(object sender, EventArgs e)
		{
            presenter.ViewDisplayed();
		}

		private void textBoxNewProfile_Enter(object sender, EventArgs e)
		{
            presenter.NewProfileFocussed();
		}

		private void textBoxNewProfile_Leave(object sender, EventArgs e)
		{
            presenter.NewProfileLostFocus();
		}

        #endregion

        #region IPlayerProfileView Members

        public PlayerProfile[] Players
        {
            set
            {
                // Replaces the whole list, which loses the previous selection; it has to be
                // restored through SelectedPlayer.
                listBoxProfiles.Items.Clear();
                listBoxProfiles.Items.AddRange(PlayerProfileGuiItem.CreateItems(value));
            }
        }

        public PlayerProfile SelectedPlayer
        {
            get
            {
                // Both no selection and an item that is not a PlayerProfileGuiItem give null.
                PlayerProfileGuiItem item = listBoxProfiles.SelectedItem as PlayerProfileGuiItem;
                if (item == null)
                    return null;
                else
                    return item.Profile;
            }

            set
            {
                if (value == null)
                {
                    listBoxProfiles.SelectedItem = null;
                    return;
                }

                foreach (PlayerProfileGuiItem item in listBoxProfiles.Items)
                {
                    // Matches with == on PlayerProfile; if no item matches, the selection stays as
                    // it was.
                    if (item.Profile == value)
                    {
                        listBoxProfiles.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        public void AddPlayer(PlayerProfile player)
        {
            // Appends the item at the end without selecting it.
            listBoxProfiles.Items.Add(
                new PlayerProfileGuiItem(player)
                );
        }

        public void RemovePlayer(PlayerProfile player)
        {
            // Only the first matching item is removed. Breaking right away also stops the loop
            // from going on over a collection it has just changed.
            foreach (PlayerProfileGuiItem item in listBoxProfiles.Items)
            {
                if (item.Profile == player)
                {
                    listBoxProfiles.Items.Remove(item);
                    break;
                }
            }
        }

        public bool ConfirmDeletePlayer(PlayerProfile player)
        {
            // Button2 is the default, so pressing Enter answers No.
            DialogResult dialogresult = MessageBox.Show(
                this,
                string.Format("Delete player '{0}'?", player.Name),
                "Delete",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2
                );

            return dialogresult == DialogResult.Yes;
        }

        public string NewProfileText
        {
            get
            {
                return textBoxNewProfile.Text;
            }
            set
            {
                textBoxNewProfile.Text = value;
            }
        }

        public string HeaderTitle
        {
            set
            {
                labelHeaderTitle.Text = value;
            }
        }

        public string HeaderDescription
        {
            set
            {
                labelHeaderDescription.Text = value;
            }
        }

        public void FocusNewProfileTextBox()
        {
            // Focus does nothing and returns false if the control cannot take focus, for example
            // while the form is hidden.
            textBoxNewProfile.Focus();
        }

        public void FocusProfileList()
        {
            listBoxProfiles.Focus();
        }

        public bool ButtonDeleteEnabled
        {
            set
            {
                buttonDelete.Enabled = value;
            }
        }

        public bool ButtonSelectEnabled
        {
            set
            {
                buttonSelect.Enabled = value;
            }
        }

        public void CloseView(bool success)
        {
            // DialogResult is set to OK whatever success holds, so a modal caller always sees OK
            // when the view is closed this way.
            DialogResult = DialogResult.OK;
            Close();
        }

        public void DisplayMe(bool dialog)
        {
            // ShowDialog blocks until the form closes, while Show returns at once.
            if (dialog)
            {
                ShowDialog();
            }
            else
            {
                Show();
            }
        }

        #endregion
	}
}
