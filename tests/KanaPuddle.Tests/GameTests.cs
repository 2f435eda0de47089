/*
 * Each test builds a fresh main window through the base class, chooses the player and selects the
 * example rain drop. It then reaches private controls by field name through the Field helper.
 * Games are driven by PerformClick on menu items and by raising the board's OnStoneClicked
 * directly. Modal dialogs are run through WhileModal, with a callback that answers or closes them.
 * UseKana rewrites the kana list in the in-memory configuration, so the next new game places only
 * those kana on the board. Wanted reads which kana is asked from the status text.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.Examples.FindTheKana;
using SelvoTro.KanaPuddle.HighScore;
using SelvoTro.KanaPuddle.KanaResource;
using SelvoTro.KanaPuddle.RainDrops;
using SelvoTro.KanaPuddle.UI;
using SelvoTro.KanaPuddle.UIControls;
using Xunit;

namespace SelvoTro.KanaPuddle.Tests
{
    /// <summary>
    /// The example rain drop played through the main window, with Hanako as the player.
    /// </summary>
    public class GameTests : ProgramTestBase
    {
        private readonly FormKanaPuddle form;
        private readonly IGameController game;
        private readonly ToolStripMenuItem newGame;
        private readonly ToolStripMenuItem pause;
        private readonly ToolStripMenuItem stop;
        private readonly ToolStripStatusLabel status;
        private readonly Kana a;
        private readonly Kana ka;

        /// <summary>
        /// The player is chosen before the rain drop is selected. The game controller is then taken
        /// from the IRainDrop stored in the menu item's Tag, so the tests watch the same controller
        /// that the window drives.
        /// </summary>
        public GameTests()
        {
            form = StartProgram();
            ChoosePlayer(form, "Hanako");
            RainDropItem(form, "Find the Kana").PerformClick();

            game = ((IRainDrop) RainDropItem(form, "Find the Kana").Tag).GameController;
            newGame = Field<ToolStripMenuItem>(form, "menuItemNewGame");
            pause = Field<ToolStripMenuItem>(form, "menuItemPauseGame");
            stop = Field<ToolStripMenuItem>(form, "menuItemStopGame");
            status = Field<ToolStripStatusLabel>(form, "statusLabelText");
            KanaRepository repository = Field<KanaRepository>(Presenter(form), "kanaRepository");
            // The two kana are looked up by id in the presenter's own repository, so they are the
            // same instances the board and the status text refer to.
            a = repository.GetKana(0x3042);
            ka = repository.GetKana(0x304B);
        }

        [Fact]
        public void CommandsAndStatusFollowTheGame()
        {
            newGame.PerformClick();
            Assert.Equal(GameState.Running, game.State);
            Assert.True(pause.Enabled && stop.Enabled);
            Assert.StartsWith("Find '", status.Text);

            pause.PerformClick();
            Assert.Equal(GameState.Paused, game.State);
            Assert.Equal("Paused.", status.Text);

            // Switching to the other rain drop and back must leave the paused game resumable:
            // Pause stays enabled, and a second click on it resumes the game.
            RainDropItem(form, "Second").PerformClick();
            RainDropItem(form, "Find the Kana").PerformClick();
            Assert.True(pause.Enabled);
            pause.PerformClick();
            Assert.Equal(GameState.Running, game.State);

            // Stop asks for confirmation. Answering No keeps the game running; Yes stops it,
            // disables Pause and Stop, and enables New game again.
            WhileModal(() => stop.PerformClick(), Answer(DialogResult.No));
            Assert.Equal(GameState.Running, game.State);
            WhileModal(() => stop.PerformClick(), Answer(DialogResult.Yes));
            Assert.Equal(GameState.Stopped, game.State);
            Assert.False(pause.Enabled || stop.Enabled);
            Assert.True(newGame.Enabled);
        }

        [Fact]
        public void GamesPauseWhenADialogOpensOrTheWindowIsLeft()
        {
            newGame.PerformClick();
            WhileModal(() => Field<ToolStripMenuItem>(form, "menuItemAbout").PerformClick(), dialog => dialog.Close());
            Assert.Equal(GameState.Paused, game.State);

            // From Paused, the Pause item resumes the game, and deactivating the window then
            // pauses it again.
            pause.PerformClick();
            Presenter(form).WindowDeactivated();
            Assert.Equal(GameState.Paused, game.State);
        }

        /// <summary>
        /// Two kana, one wrong click and two right ones: the game ends with a score of 1, the high
        /// score window opens on the new row, and the row is read back from the file.
        /// </summary>
        [Fact]
        public void AWonGameOpensTheHighScoreOnItsRowAndIsSaved()
        {
            UseKana(0x3042, 0x304B);
            newGame.PerformClick();
            DataGridView grid = null;

            // The first click is on the kana not asked, which is the wrong click. The last right
            // click ends the game and opens the high score window modally, so the grid is captured
            // inside the callback before the dialog is closed.
            Click(Board, Wanted() == a ? ka : a);
            Click(Board, Wanted());
            WhileModal(() => Click(Board, Wanted()),
                       dialog =>
                       {
                           grid = (DataGridView) Field<Panel>(dialog, "panelPageContent").Controls[0];
                           dialog.Close();
                       });

            Assert.Equal(GameState.Stopped, game.State);
            // In the new row, cell 1 holds the name and cell 2 the score, and the row is
            // highlighted gold.
            Assert.Equal("Hanako", grid.Rows[0].Cells[1].Value);
            Assert.Equal(1, grid.Rows[0].Cells[2].Value);
            Assert.Equal(System.Drawing.Color.Gold, grid.Rows[0].DefaultCellStyle.BackColor);

            // A new manager on the same file name reads back what the finished game saved.
            FindTheKanaHighScoreManager reloaded = new FindTheKanaHighScoreManager("findthekana.highscore");
            reloaded.Load();
            HighScoreItem best = reloaded.GetTable(FindTheKanaGame.HIGH_SCORE_TABLE_NAME)[0];
            Assert.Equal("Hanako", best.Name);
            Assert.Equal(1, best.Score);
        }

        [Fact]
        public void NewGameDuringAGameAsksBeforeStoppingIt()
        {
            UseKana(0x3042, 0x304B);
            newGame.PerformClick();
            // The asked text is kept so the test can show that refusing the question leaves both
            // the asked kana and the board unchanged.
            string asked = status.Text;
            string question = null;

            WhileModal(() => newGame.PerformClick(),
                       dialog =>
                       {
                           question = MessageText(dialog);
                           dialog.DialogResult = DialogResult.No;
                       });
            Assert.Equal("Stop the current game?", question);
            Assert.Equal(GameState.Running, game.State);
            Assert.Equal(asked, status.Text);
            Assert.Equal(2, Board.StoneCount);
            Click(Board, Wanted());
            Assert.EndsWith("Score: 1", status.Text);

            // Answering Yes starts a fresh game, so one right click reads Score: 1 again rather
            // than 2.
            WhileModal(() => newGame.PerformClick(), Answer(DialogResult.Yes));
            Assert.Equal(GameState.Running, game.State);
            Click(Board, Wanted());
            Assert.EndsWith("Score: 1", status.Text);
        }

        [Fact]
        public void NewGameWithNoKanaChosenDoesNotStart()
        {
            UseKana();

            // With an empty kana list the click still shows a modal dialog, which is run here
            // without a callback. The game stays stopped and the status points to the options
            // page.
            WhileModal(() => newGame.PerformClick());

            Assert.Equal(GameState.Stopped, game.State);
            Assert.Contains("options page", status.Text);
        }

        [Fact]
        public void HighScoreWindowHasAPagePerRainDropWithTheCurrentOneSelected()
        {
            TreeView contents = null;

            WhileModal(() => Field<ToolStripMenuItem>(form, "menuItemHighScore").PerformClick(),
                       dialog =>
                       {
                           contents = Field<TreeView>(dialog, "treeViewTableOfContent");
                           dialog.Close();
                       });

            // One page per rain drop (Find the Kana and Second), and the selected page's Tag is
            // the current drop's high score controller.
            Assert.Equal(2, contents.Nodes.Count);
            Assert.Same(((IRainDrop) RainDropItem(form, "Find the Kana").Tag).HighScoreUIController, contents.SelectedNode.Tag);
        }

        /// <summary>
        /// A fair shuffle of three stones leaves them as they were once in six times.
        /// </summary>
        [Fact]
        public void TheRandomArrangementShufflesTheStonesFairly()
        {
            // With three stones the order is unchanged only when the first two stay in place,
            // since the third is then fixed: a chance of 1/6. Over 1200 clicks that gives 200
            // expected, with a standard deviation of about 12.9, so the range 150 to 250 allows
            // roughly 3.9 deviations either way.
            UseKana(0x3042, 0x304B, 0x3055);
            newGame.PerformClick();
            List<Control> stones = Field<List<Control>>(Board, "stoneList");
            ToolStripMenuItem random = Field<ToolStripMenuItem>(Board, "randomToolStripMenuItem");
            int unchanged = 0;

            for (int i = 0; i < 1200; i++)
            {
                // The list is read once before the loop and compared after each click, so the
                // check sees the shuffle only if it reorders that same list object; ToArray keeps
                // the order from before the click.
                Control[] before = stones.ToArray();
                random.PerformClick();
                if (stones[0] == before[0] && stones[1] == before[1])
                    unchanged++;
            }

            Assert.InRange(unchanged, 150, 250);
        }

        [Fact]
        public void AKanaStoneDrawsInItsNewForeColor()
        {
            using (KanaStone stone = new KanaStone())
            using (Bitmap bitmap = new Bitmap(40, 40))
            {
                stone.Size = bitmap.Size;
                stone.Kana = a;
                stone.DrawToBitmap(bitmap, new Rectangle(Point.Empty, stone.Size));
                stone.ForeColor = Color.Red;
                // The second draw, made after ForeColor changes, must overwrite the first in the
                // same bitmap, so the corner pixel has to read red.
                stone.DrawToBitmap(bitmap, new Rectangle(Point.Empty, stone.Size));

                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
            }
        }

        /// <summary>
        /// A pending hide that fired on the closed panel would end the program from the timer's thread.
        /// </summary>
        [Fact]
        public void AnAutoHidePanelClosedBeforeItsTimeoutLetsTheProgramRunOn()
        {
            // The timeout of 100 is passed when the hide is started. The using block disposes the
            // form, and with it the panel, before that time runs out.
            AutoHidePanel panel = new AutoHidePanel(100);
            using (Form owner = new Form())
            {
                owner.Controls.Add(panel);
                owner.Show();
                panel.DisplayWithTimeout();
            }

            // The wait runs well past the timeout, and DoEvents handles any pending messages. The
            // test reaches its assert only if nothing fired on the disposed panel ends the
            // program.
            Thread.Sleep(500);
            Application.DoEvents();
            Assert.True(panel.IsDisposed);
        }

        private KanaBoard Board
        {
            // The board is the first control in the rain drop panel and is read again on each use
            // rather than kept.
            get { return (KanaBoard) Field<Panel>(form, "panelRainDrop").Controls[0]; }
        }

        /// <summary>
        /// Edits the configuration section in memory; the change takes effect at the next new game.
        /// Passing no codes leaves the list empty.
        /// </summary>
        private void UseKana(params int[] codes)
        {
            FindTheKanaConfigurationSection section = (FindTheKanaConfigurationSection)
                Field<Configuration>(Presenter(form), "config").GetSection("findTheKana");
            section.Kana.Clear();
            foreach (int code in codes)
                section.Kana.Add(code);
        }

        private Kana Wanted()
        {
            // Captures the lowercase romaji between the quotes. "a" gives a and anything else
            // gives ka, so this is only right while the board holds just those two kana.
            return Regex.Match(status.Text, "Find '([a-z]+)'").Groups[1].Value == "a" ? a : ka;
        }

        private static void Click(KanaBoard board, Kana kana)
        {
            // Raises the protected OnStoneClicked handler by reflection with the kana's event
            // arguments, as a stone click would, without any mouse input.
            Call(board, typeof(KanaBoard), "OnStoneClicked", new KanaBoard.StoneClickedEventArgs(kana));
        }
    }
}
