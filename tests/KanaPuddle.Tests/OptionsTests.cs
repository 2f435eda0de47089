/*
 * Tests of the Options dialog, opened from the main window's menu and driven through WhileModal
 * steps that reach private controls by reflection. The constructor starts the program with a "ja"
 * culture folder beside the test assembly, so the language list includes it, and then removes the
 * folder. It then selects a new player and opens the Find the Kana rain drop, so the board and the
 * rain drop's options page exist. Each test edits one page of the dialog, saves or cancels, and
 * then checks the config file in the working folder and the live window.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.Config.FileConfig;
using SelvoTro.KanaPuddle.Examples.FindTheKana;
using SelvoTro.KanaPuddle.KanaResource;
using SelvoTro.KanaPuddle.UI;
using SelvoTro.KanaPuddle.UIControls;
using Xunit;

namespace SelvoTro.KanaPuddle.Tests
{
    public class OptionsTests : ProgramTestBase
    {
        private readonly FormKanaPuddle form;
        private readonly ToolStripMenuItem options;

        /// <summary>
        /// The program lists the languages of the culture folders beside it when it starts.
        /// </summary>
        public OptionsTests()
        {
            // The folder only has to exist while the window is built; the finally block removes it
            // even if start-up throws, so the bin folder used by every other test is left as it
            // was.
            string cultureFolder = Path.Combine(BinFolder, "ja");
            Directory.CreateDirectory(cultureFolder);
            try
            {
                form = StartProgram();
            }
            finally
            {
                Directory.Delete(cultureFolder);
            }
            // Without a selected player the rain drop's menu item is disabled, so the click below
            // would have no effect.
            ChoosePlayer(form, "Hanako");
            RainDropItem(form, "Find the Kana").PerformClick();
            options = Field<ToolStripMenuItem>(form, "menuItemOptions");
        }

        /// <summary>
        /// The font chosen by double-click and the language of the culture folder are saved, and
        /// the font reaches the open kana table and the games.
        /// </summary>
        [Fact]
        public void GeneralPageSavesTheChosenFontAndLanguage()
        {
            // The kana table is opened first so the test can check below that a saved font also
            // reaches a table that is already open.
            Field<ToolStripMenuItem>(form, "menuItemKanaTable").PerformClick();
            bool applyEnabled = false;

            WhileModal(() => options.PerformClick(),
                       dialog =>
                       {
                           TreeView contents = Field<TreeView>(dialog, "treeViewTableOfContent");
                           // The dialog opens on the rain drop's page (the other test reads it as
                           // Controls[0] directly), so the first node is selected to swap the
                           // general page into panelPageContent.
                           contents.SelectedNode = contents.Nodes[0];
                           Control page = Field<Panel>(dialog, "panelPageContent").Controls[0];
                           ListBox fonts = Field<ListBox>(page, "listBoxFonts");
                           fonts.SelectedItem = "IPAPGothic";
                           // Setting SelectedItem alone does not choose the font; the double-click
                           // handler is invoked by reflection because no real mouse double-click
                           // happens here.
                           Call(page, typeof(GeneralOptionsView), "listBoxFonts_DoubleClick", fonts, EventArgs.Empty);
                           // Index 1 must be the language taken from the culture folder, which is
                           // why LanguageId is checked against "ja" below.
                           Field<ComboBox>(page, "comboBoxLanguage").SelectedIndex = 1;
                           // Apply's state is read before Save closes the dialog; the edits above
                           // must have enabled it.
                           applyEnabled = Field<Button>(dialog, "buttonApply").Enabled;
                           Field<Button>(dialog, "buttonSave").PerformClick();
                       });

            // OpenConfig finds the file already written, so this only reopens it and reads what
            // Save stored.
            UserInterfaceConfigurationElement saved = KanaPuddleConfigurationSection.GetSection(OpenConfig()).UserInterface;
            Assert.True(applyEnabled);
            Assert.Equal("IPAPGothic", saved.KanaFont);
            Assert.Equal("ja", saved.LanguageId);
            // The font must reach the kana table controller and the rain drop's board without a
            // restart.
            Assert.Equal("IPAPGothic", Field<KanaTableController>(Presenter(form), "kanaTableController").FontFamily.Name);
            KanaBoard board = (KanaBoard) Field<Panel>(form, "panelRainDrop").Controls[0];
            Assert.Equal("IPAPGothic", board.KanaFont.FontFamily.Name);
        }

        [Fact]
        public void RainDropPageSavesItsSectionAndCancelDiscards()
        {
            // The kana is fetched before the dialog opens, so that it can later be made the page's
            // only selection.
            Kana a = Field<KanaRepository>(Presenter(form), "kanaRepository").GetKana(0x3042);
            // The page is kept outside the lambda so that its state can still be read after the
            // dialog has closed.
            KanaListView page = null;

            WhileModal(() => options.PerformClick(),
                       dialog =>
                       {
                           page = (KanaListView) Field<Panel>(dialog, "panelPageContent").Controls[0];
                           Field<Button>(page, "buttonDeselectAllKana").PerformClick();
                           Field<Button>(dialog, "buttonCancel").PerformClick();
                       });

            // After Cancel the page again reports all 15 kana, and the file still holds the 15
            // that start-up wrote, so deselecting everything was discarded.
            Assert.Equal(15, page.SelectedKana.Length);
            Assert.Equal(15, SavedKana().Length);

            WhileModal(() => options.PerformClick(),
                       dialog =>
                       {
                           page = (KanaListView) Field<Panel>(dialog, "panelPageContent").Controls[0];
                           Field<Button>(page, "buttonDeselectAllKana").PerformClick();
                           // Deselecting everything before setting a single kana leaves exactly
                           // one kana in the selection that Save writes.
                           page.SelectedKana = new[] { a };
                           Field<Button>(dialog, "buttonSave").PerformClick();
                       });

            Assert.Equal(new[] { 0x3042 }, SavedKana());
            // The Second rain drop's section is also present in the saved file.
            Assert.NotNull(OpenConfig().GetSection("second"));
            // Saving the rain drop page leaves the general font at "IPAGothic", the value that
            // OpenConfig wrote by default.
            Assert.Equal("IPAGothic", KanaPuddleConfigurationSection.GetSection(OpenConfig()).UserInterface.KanaFont);
        }

        /// <summary>
        /// Opens the file again each time it is called, so the values returned are what was last
        /// saved to disk and not what the dialog holds.
        /// </summary>
        private int[] SavedKana()
        {
            return ((FindTheKanaConfigurationSection) OpenConfig().GetSection("findTheKana")).Kana.GetAllValues();
        }
    }
}
