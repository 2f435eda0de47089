/*
 * Opens the kana chart window from the main menu twice and checks that one window shows the
 * expected number of kana in each of its six grids, in one font, and that the romaji box switches
 * all grids together. It also checks that disposing a grid leaves the default font usable, and
 * that CreateBiggestFont picks the largest size that still fits every text in a box.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.Fonts;
using SelvoTro.KanaPuddle.KanaResource;
using SelvoTro.KanaPuddle.UI;
using SelvoTro.KanaPuddle.UIControls;
using Xunit;

namespace SelvoTro.KanaPuddle.Tests
{
    public class KanaTableTests : ProgramTestBase
    {
        /// <summary>
        /// Three grids per syllabary; the order matches the expected counts in the chart test.
        /// </summary>
        private static readonly string[] grids =
        {
            "kanaTableGridHiraganaLeft", "kanaTableGridHiraganaRight", "kanaTableGridHiraganaExLeft",
            "kanaTableGridKatakanaLeft", "kanaTableGridKatakanaRight", "kanaTableGridKatakanaExLeft"
        };

        /// <summary>
        /// Every name the charts ask for is found in both syllabaries: only the five gaps of each
        /// right chart stay empty.
        /// </summary>
        [Fact]
        public void ChartsShowEveryKanaTogglesRomajiAndOpenOnce()
        {
            FormKanaPuddle form = StartProgram();
            ToolStripMenuItem kanaTable = Field<ToolStripMenuItem>(form, "menuItemKanaTable");

            // Two clicks on the menu item must still leave only one chart window open.
            kanaTable.PerformClick();
            kanaTable.PerformClick();

            List<FormKanaTable> tables = new List<FormKanaTable>();
            foreach (Form open in OpenForms())
            {
                if (open is FormKanaTable)
                    tables.Add((FormKanaTable) open);
            }
            Assert.Single(tables);

            // Per syllabary 30 + 16 + 25 = 71, the same count as in the repository. Only non-null
            // entries are counted, because the empty places in a chart are null.
            int[] expected = { 30, 16, 25, 30, 16, 25 };
            for (int i = 0; i < grids.Length; i++)
            {
                KanaTableGrid grid = Field<KanaTableGrid>(tables[0], grids[i]);
                Assert.Equal(expected[i], new List<Kana>(grid.KanaList).FindAll(kana => kana != null).Count);
                Assert.Equal("IPAGothic", grid.KanaFont.FontFamily.Name);
            }

            // Unchecking the one box must turn off romaji in all six grids.
            Field<CheckBox>(tables[0], "checkBoxShowRomaji").Checked = false;
            foreach (string grid in grids)
                Assert.False(Field<KanaTableGrid>(tables[0], grid).DisplayRomaji);
        }

        [Fact]
        public void AGridWithTheDefaultFontLeavesItInUseWhenDisposed()
        {
            // A grid that never set its own font must not dispose the shared Control.DefaultFont
            // when it is disposed; the test reads that font's height afterwards.
            new KanaTableGrid().Dispose();

            Assert.True(Control.DefaultFont.GetHeight() > 0);
        }

        /// <summary>
        /// Boxes that a text first overflows in one dimension only, or that a later text overflows.
        /// </summary>
        [Fact]
        public void CreateBiggestFontReturnsTheBiggestFontThatFitsEveryText()
        {
            FontFamily family = FontsManager.GetFontFamily("IPAGothic");
            // One kana, a wider Latin text and two kana side by side.
            string[] texts = { "あ", "shi", "あい" };

            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // A square box, a narrow tall box where width binds first, and a wide short box
                // where height binds first.
                foreach (Size box in new[] { new Size(50, 50), new Size(12, 60), new Size(90, 20) })
                {
                    using (Font font = FontsManager.CreateBiggestFont(graphics, family, texts, box))
                    using (Font bigger = new Font(family, font.Size + 1))
                    {
                        bool biggerOverflows = false;
                        foreach (string text in texts)
                        {
                            SizeF size = graphics.MeasureString(text, font);
                            Assert.True(size.Width <= box.Width && size.Height <= box.Height, text + " overflows " + box);

                            SizeF biggerSize = graphics.MeasureString(text, bigger);
                            // At least one text must overflow at the larger size; otherwise a
                            // bigger font would also have fitted the box.
                            biggerOverflows |= biggerSize.Width > box.Width || biggerSize.Height > box.Height;
                        }
                        Assert.True(biggerOverflows, "a bigger font fits " + box);
                    }
                }
            }
        }
    }
}
