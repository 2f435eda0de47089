/*
 * Tests of player profiles through the profile dialog, PlayersManager and the players file reader.
 * The first test first creates a player: an empty name is refused with a message box, and the
 * named player is then created and selected. It then deletes that player, where refusing the
 * confirmation keeps the profile and accepting removes it, and the main window's status label and
 * rain drop item follow each change. The other tests check that a reload keeps the current player
 * and that a file with a newer version is rejected.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.Players;
using SelvoTro.KanaPuddle.RainDrops;
using SelvoTro.KanaPuddle.UI;
using Xunit;

namespace SelvoTro.KanaPuddle.Tests
{
    public class PlayerProfileTests : ProgramTestBase
    {
        [Fact]
        public void ProfilesAreCreatedSelectedSavedAndDeletedAfterConfirmation()
        {
            FormKanaPuddle form = StartProgram();
            ToolStripMenuItem selectPlayer = Field<ToolStripMenuItem>(form, "menuItemSelectPlayer");
            ToolStripStatusLabel playerName = Field<ToolStripStatusLabel>(form, "statusLabelPlayer");
            // The rain drop is taken from the menu item's Tag so that the player handed to its
            // game controller can be checked.
            IRainDrop rainDrop = (IRainDrop) RainDropItem(form, "Find the Kana").Tag;
            string refusal = null;

            WhileModal(() => selectPlayer.PerformClick(),
                       dialog =>
                       {
                           // Create with an empty text box opens a message box that the outer step
                           // cannot reach, so a nested WhileModal reads its text and closes it
                           // through DialogResult.
                           WhileModal(() => Field<Button>(dialog, "buttonCreate").PerformClick(),
                                      box => { refusal = MessageText(box); box.DialogResult = DialogResult.OK; });
                           Field<TextBox>(dialog, "textBoxNewProfile").Text = "Hanako";
                           Field<Button>(dialog, "buttonCreate").PerformClick();
                           Field<Button>(dialog, "buttonSelect").PerformClick();
                       });

            Assert.Equal("Please provide a name for the new player.", refusal);
            Assert.Equal("Hanako", playerName.Text);
            Assert.Equal("Hanako", rainDrop.GameController.Player.Name);
            Assert.True(RainDropItem(form, "Find the Kana").Enabled);
            // A fresh PlayersManager still finds the player, so the profile was written to the
            // players file and not only kept in memory.
            Assert.Equal("Hanako", new PlayersManager().GetPlayers()[0].Name);

            // It starts at -1, so a step that never ran cannot pass as a count of 1.
            int countAfterRefusedDelete = -1;
            WhileModal(() => selectPlayer.PerformClick(),
                       dialog =>
                       {
                           ListBox list = Field<ListBox>(dialog, "listBoxProfiles");
                           list.SelectedIndex = 0;
                           Button delete = Field<Button>(dialog, "buttonDelete");
                           // Answering No must leave the profile in the list; the count is read
                           // before the second delete, which is answered Yes.
                           WhileModal(() => delete.PerformClick(), Answer(DialogResult.No));
                           countAfterRefusedDelete = list.Items.Count;
                           WhileModal(() => delete.PerformClick(), Answer(DialogResult.Yes));
                           // The dialog is closed directly because no profile is left to select.
                           dialog.Close();
                       });

            Assert.Equal(1, countAfterRefusedDelete);
            Assert.Empty(new PlayersManager().GetPlayers());
            Assert.Equal("< No Player >", playerName.Text);
            // Once the last player is gone, the status label shows the placeholder again and the
            // rain drop item is disabled again.
            Assert.False(RainDropItem(form, "Find the Kana").Enabled);
        }

        [Fact]
        public void AReloadKeepsTheCurrentPlayerInTheList()
        {
            PlayersManager manager = new PlayersManager();
            manager.AddPlayer(new PlayerProfile("Hanako"));
            manager.Save();
            // The current player is taken from the list after Save, so the check below shows that
            // ReloadPlayers keeps it findable by Contains in the reloaded list.
            manager.CurrentPlayer = manager.GetPlayers()[0];

            manager.ReloadPlayers();

            Assert.True(manager.Contains(manager.CurrentPlayer));
        }

        [Fact]
        public void APlayersFileOfANewerVersionIsRefusedWithAMessage()
        {
            // The version "99.0" is above what the reader accepts, so Deserialize must throw with
            // its generic message.
            byte[] data = Encoding.UTF8.GetBytes("<kanaPuddle version=\"99.0\"><players /></kanaPuddle>");

            InvalidPlayerProfileStreamException ex = Assert.Throws<InvalidPlayerProfileStreamException>(
                () => PlayerProfileSerializer.Deserialize(new MemoryStream(data)));

            Assert.Equal("The stream does not contain valid data.", ex.Message);
        }
    }
}
