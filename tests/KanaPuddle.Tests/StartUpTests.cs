/*
 * Tests of the main window at start-up. The window opens with no player, so the game items are
 * disabled. A misspelt kana font in the config makes the constructor throw. Load failures from a
 * file that is not an assembly and from a rain drop whose Initialize throws are gathered and shown
 * in one message box, followed by the profile dialog, while the other rain drops still load. The
 * Exit and About menu items are also checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.KanaResource;
using SelvoTro.KanaPuddle.RainDrops;
using SelvoTro.KanaPuddle.UI;
using Xunit;

namespace SelvoTro.KanaPuddle.Tests
{
    public class StartUpTests : ProgramTestBase
    {
        [Fact]
        public void MainWindowShowsTitlePlayerAndDisabledGameItems()
        {
            FormKanaPuddle form = StartProgram();

            Assert.Equal("Kana Puddle 1.0", form.Text);
            Assert.Equal("< No Player >", Field<ToolStripStatusLabel>(form, "statusLabelPlayer").Text);
            Assert.Equal("Ready", Field<ToolStripStatusLabel>(form, "statusLabelText").Text);
            // Every game command stays disabled until a player and a rain drop have been chosen.
            Assert.False(Field<ToolStripMenuItem>(form, "menuItemNewGame").Enabled);
            Assert.False(Field<ToolStripMenuItem>(form, "menuItemPauseGame").Enabled);
            Assert.False(Field<ToolStripMenuItem>(form, "menuItemStopGame").Enabled);
            Assert.False(RainDropItem(form, "Find the Kana").Enabled);
        }

        [Fact]
        public void MisspeltKanaFontStopsStartUp()
        {
            KanaPuddleException ex = Assert.Throws<KanaPuddleException>(
                () => new FormKanaPuddle(OpenConfig("IPAGothik"), KanaRepository.Create(), new RainDropProvider()));

            // StartsWith is used because the message may carry more text after this sentence.
            Assert.StartsWith("The kana font does not exist.", ex.Message);
        }

        /// <summary>
        /// A file that is no assembly and a rain drop that throws in Initialize are both reported
        /// in one message box; the other rain drops still load, the profile dialog follows, and
        /// Exit closes the window.
        /// </summary>
        [Fact]
        public void WarningsAreShownTogetherThenTheProfileDialogAndExitCloses()
        {
            // The bad file only has to be present while the window is built, which is when rain
            // drops are loaded; it is deleted right after, even on failure.
            string notARainDrop = Path.Combine(BinFolder, "NotARainDrop.dll");
            File.WriteAllText(notARainDrop, "not an assembly");
            FormKanaPuddle form;
            try
            {
                form = StartProgram();
            }
            finally
            {
                File.Delete(notARainDrop);
            }
            string warnings = null;

            // Showing the window brings up two modal windows in turn: first the combined warnings
            // box, then the profile dialog, since no player exists yet.
            WhileModal(() => form.Show(),
                       box => { warnings = MessageText(box); box.DialogResult = DialogResult.OK; },
                       dialog => { Assert.IsType<FormPlayerProfile>(dialog); dialog.Close(); });

            List<Exception> loadWarnings = Field<List<Exception>>(Presenter(form), "warnings");
            Assert.Contains(loadWarnings, ex => ex is BadImageFormatException);
            // The exception thrown by ThrowingRainDrop is reported as a warning under this
            // message.
            Assert.Contains(loadWarnings, ex => ex.Message == "Error initializing 'Thrower' Rain Drop.");
            // Every gathered warning must appear in the text of the single message box.
            foreach (Exception ex in loadWarnings)
                Assert.Contains(ex.Message, warnings);
            Assert.NotNull(RainDropItem(form, "Find the Kana"));
            // The rain drop whose Initialize failed gets no menu item, while Find the Kana still
            // gets one.
            Assert.Null(RainDropItem(form, "Thrower"));

            Field<ToolStripMenuItem>(form, "menuItemExit").PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void AboutBoxShowsTheAssemblyAndResourceTexts()
        {
            FormKanaPuddle form = StartProgram();
            List<string> texts = new List<string>();

            WhileModal(() => Field<ToolStripMenuItem>(form, "menuItemAbout").PerformClick(),
                       dialog =>
                       {
                           foreach (string name in new[] { "labelTitle", "labelVersion", "labelAuthor", "labelCopyright", "textBoxDescription" })
                               texts.Add(Field<Control>(dialog, name).Text);
                           dialog.Close();
                       });

            // The version comes from the assembly, and the description comes from the program's
            // resources.
            Assert.Equal(new[] { "Kana Puddle 1.0", "Version: 1.0.0.0", "Author: SelvoTro", "Copyright © SelvoTro", Properties.Resources.About_Description }, texts);
        }
    }
}
