/*
 * Tests the file-based high score manager through a subclass with a single table named "table".
 * Its serializer writes one byte and then throws. Each manager is loaded with LoadOrDefault before
 * it is saved or given rows.
 */
using System;
using System.IO;
using SelvoTro.KanaPuddle.HighScore;
using Xunit;

namespace SelvoTro.KanaPuddle.Tests
{
    public class HighScoreManagerTests : ProgramTestBase
    {
        [Fact]
        public void AFailedFirstSaveLeavesNoFileAndReportsItsOwnError()
        {
            FailingManager manager = new FailingManager();
            manager.LoadOrDefault();

            KanaPuddleException ex = Assert.Throws<KanaPuddleException>(() => manager.Save());

            // The wrapped error must be the serializer's own IOException. Even though a byte was
            // written, neither the target file nor a .bak file may remain.
            Assert.IsType<IOException>(ex.InnerException);
            Assert.Equal("disk full", ex.InnerException.Message);
            Assert.False(File.Exists("scores"));
            Assert.False(File.Exists("scores.bak"));
        }

        [Fact]
        public void ALowerScoreQualifiesWhileTheTableHasFreeRows()
        {
            FailingManager manager = new FailingManager();
            manager.LoadOrDefault();
            // One row, with a score of 5, leaves the table with free rows, so a lower score of 3
            // still qualifies.
            manager.InsertItem(new HighScoreItem("Hanako", 5), "table");

            Assert.True(manager.CheckInsert(new HighScoreItem("Taro", 3), "table"));
        }

        private class FailingManager : FileHighScoreManagerBase<HighScoreItem>
        {
            public FailingManager()
                : base("scores", new FailingSerializer())
            {
            }

            /// <summary>
            /// The default tables are the empty ones, so LoadOrDefault starts with a single table
            /// holding no rows.
            /// </summary>
            protected override HighScoreTable<HighScoreItem>[] GetEmptyHighScoreTables()
            {
                return new[] { new HighScoreTable<HighScoreItem>("table") };
            }

            protected override HighScoreTable<HighScoreItem>[] GetDefaultHighScoreTables()
            {
                return GetEmptyHighScoreTables();
            }
        }

        private class FailingSerializer : IHighScoreSerializer<HighScoreItem>
        {
            public void Serialize(Stream stream, HighScoreTableCollection<HighScoreItem> highScoreTables)
            {
                // A byte is written before the failure, so the output stream is not empty when the
                // error strikes.
                stream.WriteByte(1);
                throw new IOException("disk full");
            }

            public HighScoreTableCollection<HighScoreItem> Deserialize(Stream stream)
            {
                // Deserialize is never reached in these tests.
                throw new NotSupportedException();
            }
        }
    }
}
