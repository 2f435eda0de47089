using System;
using System.Configuration;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.KanaResource;
using SelvoTro.KanaPuddle.Players;
using SelvoTro.KanaPuddle.Properties;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.UI
{
    /// <summary>
    /// The main window: menu, toolbar and status bar around the area that hosts the current rain
    /// drop. Every command is handed to the presenter.
    /// </summary>
    internal class FormKanaPuddle : Form, IKanaPuddleView
    {
        private MenuStrip menuStrip;
        private ToolStripMenuItem menuItemGame;
        private ToolStripSeparator menuItemRainDropsSeparator;
        private ToolStripMenuItem menuItemNewGame;
        private ToolStripMenuItem menuItemPauseGame;
        private ToolStripMenuItem menuItemStopGame;
        private ToolStripMenuItem menuItemExit;
        private ToolStripMenuItem menuItemTools;
        private ToolStripMenuItem menuItemSelectPlayer;
        private ToolStripMenuItem menuItemHighScore;
        private ToolStripMenuItem menuItemOptions;
        private ToolStripMenuItem menuItemKanaTable;
        private ToolStripMenuItem menuItemHelp;
        private ToolStripMenuItem menuItemAbout;
        private ToolStrip toolStrip;
        private ToolStripButton toolButtonNewGame;
        private ToolStripButton toolButtonPauseGame;
        private ToolStripButton toolButtonStopGame;
        private ToolStripButton toolButtonSelectPlayer;
        private ToolStripButton toolButtonHighScore;
        private ToolStripButton toolButtonOptions;
        private ToolStripButton toolButtonKanaTable;
        private ToolStripButton toolButtonAbout;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabelText;
        private ToolStripStatusLabel statusLabelPlayer;
        private Panel panelRainDrop;

        private readonly KanaPuddlePresenter presenter;

        /// <summary>
        /// The presenter is built after InitializeComponent, because its constructor already fills
        /// the title, the player name and the rain drop menu items.
        /// </summary>
        public FormKanaPuddle(Configuration config, KanaRepository kanaRepository, IRainDropProvider rainDropProvider)
        {
            InitializeComponent();

            presenter = new KanaPuddlePresenter(this, config, kanaRepository, rainDropProvider);
        }

        /// <summary>
        /// Menu items and toolbar buttons share click handlers, so each command acts the same from
        /// both. The panel is added to Controls before the strips, so that when docked Fill it
        /// takes only the space they leave. The game commands start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new MenuStrip();
            this.menuItemGame = new ToolStripMenuItem("&Game");
            this.menuItemRainDropsSeparator = new ToolStripSeparator();
            this.menuItemNewGame = new ToolStripMenuItem("&New game", Resources.control_play_blue, menuItemNewGame_Click);
            this.menuItemPauseGame = new ToolStripMenuItem("&Pause", Resources.control_pause_blue, menuItemPauseGame_Click);
            this.menuItemStopGame = new ToolStripMenuItem("&Stop", Resources.control_stop_blue, menuItemStopGame_Click);
            this.menuItemExit = new ToolStripMenuItem("E&xit", null, menuItemExit_Click);
            this.menuItemTools = new ToolStripMenuItem("&Tools");
            this.menuItemSelectPlayer = new ToolStripMenuItem("Select &player...", Resources.select_player, menuItemSelectPlayer_Click);
            this.menuItemHighScore = new ToolStripMenuItem("&High score...", Resources.high_score, menuItemHighScore_Click);
            this.menuItemOptions = new ToolStripMenuItem("&Options...", Resources.options, menuItemOptions_Click);
            this.menuItemKanaTable = new ToolStripMenuItem("&Kana table", Resources.kana, menuItemKanaTable_Click);
            this.menuItemHelp = new ToolStripMenuItem("&Help");
            this.menuItemAbout = new ToolStripMenuItem("&About...", Resources.about, menuItemAbout_Click);
            this.toolStrip = new ToolStrip();
            this.toolButtonNewGame = new ToolStripButton("New game", Resources.control_play_blue, menuItemNewGame_Click);
            this.toolButtonPauseGame = new ToolStripButton("Pause", Resources.control_pause_blue, menuItemPauseGame_Click);
            this.toolButtonStopGame = new ToolStripButton("Stop", Resources.control_stop_blue, menuItemStopGame_Click);
            this.toolButtonSelectPlayer = new ToolStripButton("Select player", Resources.select_player, menuItemSelectPlayer_Click);
            this.toolButtonHighScore = new ToolStripButton("High score", Resources.high_score, menuItemHighScore_Click);
            this.toolButtonOptions = new ToolStripButton("Options", Resources.options, menuItemOptions_Click);
            this.toolButtonKanaTable = new ToolStripButton("Kana table", Resources.kana, menuItemKanaTable_Click);
            this.toolButtonAbout = new ToolStripButton("About", Resources.about, menuItemAbout_Click);
            this.statusStrip = new StatusStrip();
            this.statusLabelText = new ToolStripStatusLabel(Resources.Status_Ready);
            this.statusLabelPlayer = new ToolStripStatusLabel();
            this.panelRainDrop = new Panel();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuItemGame.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuItemRainDropsSeparator, this.menuItemNewGame, this.menuItemPauseGame, this.menuItemStopGame,
                new ToolStripSeparator(), this.menuItemExit });
            this.menuItemTools.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuItemSelectPlayer, this.menuItemHighScore, this.menuItemOptions, this.menuItemKanaTable });
            this.menuItemHelp.DropDownItems.Add(this.menuItemAbout);
            this.menuStrip.Items.AddRange(new ToolStripItem[] { this.menuItemGame, this.menuItemTools, this.menuItemHelp });
            this.menuStrip.Name = "menuStrip";
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
                this.toolButtonNewGame, this.toolButtonPauseGame, this.toolButtonStopGame, new ToolStripSeparator(),
                this.toolButtonSelectPlayer, this.toolButtonHighScore, this.toolButtonOptions, this.toolButtonKanaTable,
                this.toolButtonAbout });
            this.toolStrip.Name = "toolStrip";
            // 
            // statusStrip
            // 
            this.statusLabelText.Spring = true;
            this.statusLabelText.TextAlign = ContentAlignment.MiddleLeft;
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.statusLabelText, this.statusLabelPlayer });
            this.statusStrip.Name = "statusStrip";
            // 
            // panelRainDrop
            // 
            this.panelRainDrop.Dock = DockStyle.Fill;
            this.panelRainDrop.Name = "panelRainDrop";
            // 
            // FormKanaPuddle
            // 
            this.ClientSize = new Size(800, 560);
            this.Controls.Add(this.panelRainDrop);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormKanaPuddle";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Shown += new EventHandler(this.FormKanaPuddle_Shown);
            this.Deactivate += new EventHandler(this.FormKanaPuddle_Deactivate);
            this.MenuItemNewGameEnabled = false;
            this.MenuItemPauseGameEnabled = false;
            this.MenuItemStopGameEnabled = false;
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Events handling

        private void FormKanaPuddle_Shown(object sender, EventArgs e)
        {
            presenter.WindowShown();
        }

        private void FormKanaPuddle_Deactivate(object sender, EventArgs e)
        {
            presenter.WindowDeactivated();
        }

        private void menuItemRainDrop_Click(object sender, EventArgs e)
        {
            // The Tag holds the rain drop set by CreateRainDropMenuItems; any other Tag passes
            // null.
            presenter.RainDropMenuItemClicked(((ToolStripItem) sender).Tag as IRainDrop);
        }

        private void menuItemNewGame_Click(object sender, EventArgs e)
        {
            presenter.NewGameMenuItemClicked();
        }

        private void menuItemPauseGame_Click(object sender, EventArgs e)
        {
            presenter.PauseGameMenuItemClicked();
        }

        private void menuItemStopGame_Click(object sender, EventArgs e)
        {
            presenter.StopGameMenuItemClicked();
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            presenter.ExitMenuItemClicked();
        }

        private void menuItemSelectPlayer_Click(object sender, EventArgs e)
        {
            presenter.SelectPlayerMenuItemClicked();
        }

        private void menuItemHighScore_Click(object sender, EventArgs e)
        {
            presenter.HighScoreMenuItemClicked();
        }

        private void menuItemOptions_Click(object sender, EventArgs e)
        {
            presenter.OptionsMenuItemClicked();
        }

        private void menuItemKanaTable_Click(object sender, EventArgs e)
        {
            presenter.KanaTableMenuItemClicked();
        }

        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            presenter.AboutMenuItemClicked();
        }

        #endregion

        #region IKanaPuddleView Members

        public string WindowTitle
        {
            set { Text = value; }
        }

        public string PlayerName
        {
            set { statusLabelPlayer.Text = value; }
        }

        public void DisplayError(Exception ex)
        {
            MessageBox.Show(this, ex.Message, Resources.UI_MessageBox_ErrorDefaultTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void DisplayErrorMessage(string message)
        {
            MessageBox.Show(this, message, Resources.UI_MessageBox_ErrorDefaultTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void DisplayMessage(string message)
        {
            MessageBox.Show(this, message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// One message box lists every message, each inner exception's under its own.
        /// </summary>
        public void DisplayErrors(Exception[] ex)
        {
            StringBuilder text = new StringBuilder();

            foreach (Exception exception in ex)
            {
                // Only one level of inner exception is shown.
                text.AppendLine(exception.Message);
                if (exception.InnerException != null)
                    text.AppendLine("    " + exception.InnerException.Message);
            }

            DisplayErrorMessage(text.ToString());
        }

        /// <summary>
        /// The items go above the game commands, in the given order, each holding its rain drop in
        /// Tag. They stay disabled until a player is chosen.
        /// </summary>
        public void CreateRainDropMenuItems(IRainDrop[] rainDrops)
        {
            for (int i = 0; i < rainDrops.Length; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(rainDrops[i].About.Name, rainDrops[i].SmallIcon, menuItemRainDrop_Click);
                item.Tag = rainDrops[i];
                item.Enabled = false;

                // Inserting at i keeps the given order and places the items ahead of the
                // separator, which is the first item in the Game menu.
                menuItemGame.DropDownItems.Insert(i, item);
            }
        }

        public void CloseWindow()
        {
            Close();
        }

        public string StatusText
        {
            set { statusLabelText.Text = value; }
        }

        public bool MenuItemsRainDropsEnabled
        {
            set
            {
                foreach (ToolStripItem item in menuItemGame.DropDownItems)
                {
                    // Only items holding a rain drop are changed, so the game commands keep their
                    // own state.
                    if (item.Tag is IRainDrop)
                        item.Enabled = value;
                }
            }
        }

        public bool MenuItemNewGameEnabled
        {
            // The menu item and its toolbar button always share one enabled state.
            set { menuItemNewGame.Enabled = toolButtonNewGame.Enabled = value; }
        }

        public bool MenuItemStopGameEnabled
        {
            set { menuItemStopGame.Enabled = toolButtonStopGame.Enabled = value; }
        }

        public bool MenuItemPauseGameEnabled
        {
            set { menuItemPauseGame.Enabled = toolButtonPauseGame.Enabled = value; }
        }

        /// <summary>
        /// A Control fills the game area; null or any other object leaves it empty.
        /// </summary>
        public object RainDropGUI
        {
            set
            {
                // The previous control is removed even when the new value is not a Control.
                // Controls.Clear removes it without disposing it.
                panelRainDrop.Controls.Clear();

                Control control = value as Control;
                if (control != null)
                {
                    control.Dock = DockStyle.Fill;
                    panelRainDrop.Controls.Add(control);
                }
            }
        }

        public HighScoreController CreateHighScoresGUI(IHighScorePageUIController[] highScoreUIList)
        {
            return new FormHighScore(highScoreUIList).Controller;
        }

        public bool ConfirmStopRunningGames()
        {
            // No is the default button, so pressing Enter does not stop the games.
            return MessageBox.Show(this, "Stop the running games?", "Stop", MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        public void DisplayAbout()
        {
            // The using block disposes the modal form once it closes.
            using (FormAbout formAbout = new FormAbout())
            {
                formAbout.ShowDialog(this);
            }
        }

        public OptionsController CreateOptionsGUI(Configuration configuration, IOptionsPageUIController[] optionPages)
        {
            return new FormOptions(configuration, optionPages).Controller;
        }

        public PlayerProfileController CreateProfilesGUI(IPlayersManager playersManager)
        {
            return new FormPlayerProfile(playersManager).Controller;
        }

        public KanaTableController CreateKanaTableGUI(KanaRepository kanaRepository, FontFamily fontFamily)
        {
            return new FormKanaTable(kanaRepository, fontFamily).Controller;
        }

        #endregion
    }
}
