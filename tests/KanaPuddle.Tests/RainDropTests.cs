/*
 * Tests of how rain drops are loaded at start-up. Start-up writes a default section into the
 * config for a rain drop that has none, and the Game menu lists rain drops in the order that
 * rainDropsOrder gives. Choosing a rain drop shows its board and adds its name to the title. The
 * Second rain drop from the test assembly is loaded alongside Find the Kana.
 */
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.Config.FileConfig;
using SelvoTro.KanaPuddle.Examples.FindTheKana;
using SelvoTro.KanaPuddle.RainDrops;
using SelvoTro.KanaPuddle.UI;
using SelvoTro.KanaPuddle.UIControls;
using Xunit;

namespace SelvoTro.KanaPuddle.Tests
{
    public class RainDropTests : ProgramTestBase
    {
        [Fact]
        public void StartUpCreatesAndSavesAMissingSection()
        {
            // The window is not kept; only what its constructor wrote to the config file is
            // checked.
            StartProgram();

            Configuration saved = OpenConfig();
            FindTheKanaConfigurationSection section = (FindTheKanaConfigurationSection) saved.GetSection("findTheKana");
            // The default section holds 15 kana, and 0x3042 comes first.
            Assert.Equal(15, section.Kana.Count);
            Assert.Equal(0x3042, section.Kana.GetAllValues()[0]);
            Assert.Equal("IPAGothic", KanaPuddleConfigurationSection.GetSection(saved).UserInterface.KanaFont);
        }

        [Fact]
        public void RainDropsAreListedInTheConfiguredOrder()
        {
            // Both orders are tried, so a match cannot come from the order in which the rain drops
            // happen to be found.
            foreach (string[] order in new[] { new[] { "Second", "Find the Kana" }, new[] { "Find the Kana", "Second" } })
            {
                // OpenConfig only copies App.config when the file is missing, so the file is
                // deleted for the new order to be written.
                File.Delete(ConfigFileName);
                OpenConfig("IPAGothic", order);

                List<string> names = new List<string>();
                foreach (ToolStripItem item in Field<ToolStripMenuItem>(StartProgram(), "menuItemGame").DropDownItems)
                {
                    // The Tag filter skips the Game menu's other items, which carry no rain drop.
                    if (item.Tag is IRainDrop)
                        names.Add(item.Text);
                }

                Assert.Equal(order, names);
            }
        }

        [Fact]
        public void ChoosingARainDropShowsItsGameAndName()
        {
            FormKanaPuddle form = StartProgram();
            ChoosePlayer(form, "Hanako");

            RainDropItem(form, "Find the Kana").PerformClick();

            // The rain drop's name is appended to the program title.
            Assert.Equal("Kana Puddle 1.0 - Find the Kana", form.Text);
            Assert.IsType<KanaBoard>(Field<Panel>(form, "panelRainDrop").Controls[0]);
            Assert.True(Field<ToolStripMenuItem>(form, "menuItemNewGame").Enabled);
        }
    }
}
