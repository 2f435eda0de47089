/*
 * Keeps high score tables in a dictionary keyed by each table's Name, so one name maps to at most
 * one table. Tables are added one at a time or in batches and are found by name.
 */
using System.Collections;
using System.Collections.Generic;

namespace SelvoTro.KanaPuddle.HighScore
{
    /// <summary>
    /// This class can be used to group High Score Tables.
    /// </summary>
    /// <typeparam name="TItem">The type of the high score items.</typeparam>
    public class HighScoreTableCollection<TItem> : IEnumerable
        where TItem : HighScoreItem
    {
        private Dictionary<string, HighScoreTable<TItem>> collection;

        public HighScoreTableCollection()
        {
            collection = new Dictionary<string, HighScoreTable<TItem>>();
        }

        #region Add methods...

        public bool Contains(string highScoreName)
        {
            return collection.ContainsKey(highScoreName);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException for a Name already present, so an existing table
        /// is never replaced.
        /// </summary>
        public void Add(HighScoreTable<TItem> highScoreTable)
        {
            collection.Add(highScoreTable.Name, highScoreTable);
        }

        public void AddRange(IEnumerable<HighScoreTable<TItem>> highScoreTables)
        {
            List<HighScoreTable<TItem>> addedTables = new List<HighScoreTable<TItem>>();

            try
            {
                foreach (HighScoreTable<TItem> highScoreTable in highScoreTables)
                {
                    collection.Add(highScoreTable.Name, highScoreTable);

                    addedTables.Add(highScoreTable);
                }
            }
            catch
            {
                //  In caz ca apare o exceptie, sterg toate filie pe care le adaugasem in dictionar pan 
                // la momentul exceptiei.
                foreach (HighScoreTable<TItem> table in addedTables)
                {
                    collection.Remove(table.Name);
                }

                // Only names recorded in addedTables are removed, and each of those was absent
                // before this call. After the rollback the collection is back as it was, and
                // tables present earlier are untouched.
                throw;
            }
        }

        #endregion

        public HighScoreTable<TItem> this[string highScoreName]
        {
            // A missing name throws KeyNotFoundException; call Contains first when the name may be
            // absent.
            get { return collection[highScoreName]; }
        }

        public IEnumerator GetEnumerator()
        {
            // Yields the tables themselves rather than key/value pairs. Changing the collection
            // during enumeration makes the enumerator throw.
            return collection.Values.GetEnumerator();
        }

        public void Clear()
        {
            collection.Clear();
        }

        public int Count
        {
            get { return collection.Count; }
        }
    }
}
