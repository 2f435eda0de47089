using System;
using System.Collections;
using System.Collections.Generic;
using SelvoTro.KanaPuddle.Properties;

namespace SelvoTro.KanaPuddle.HighScore
{
    /// <summary>
    /// Semantics:
    /// 1. The item table can maintain maximum MaxCount items.
    /// 2. Initially, the item table is empty.
    /// 3. After inserting a new item, the item table or remains the same (because the item
    /// didn't have a higher rank than the lower item in the table), or its size
    /// increments by one.
    /// 
    /// When the user wins, the game needs to insert it into the highscore table.
    /// If the number of items is less than MaxCount, the item is simply inserted at the right place.
    /// Else, it needs to check if the item has a higher rank than the last item in the table. If the item
    /// ranks higher, remove the item from the table and insert the new one at the right place.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class HighScoreTable<T> : IEnumerable where T : HighScoreItem
    {
        private const int DEFAULT_MAX_COUNT = 10;

        private List<T> itemList;
        private int maxCount;
        private readonly string name;

        public int MaxCount
        {
            get { return maxCount; }
        }

        public int Count
        {
            get { return itemList.Count; }
        }

        public string Name
        {
            get { return name; }
        }

        public HighScoreTable()
            : this(string.Empty, DEFAULT_MAX_COUNT)
        {
        }

        public HighScoreTable(string name)
            : this(name, DEFAULT_MAX_COUNT)
        {
        }

        public HighScoreTable(int maxCount)
            : this(string.Empty, maxCount)
        {
        }

        public HighScoreTable(string name, int maxCount)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            // A zero-size table could never accept an item, and InsertItem would break at the
            // removal step, so sizes below 1 are rejected.
            if (maxCount <= 0)
                throw new ArgumentOutOfRangeException("maxCount", Resources.Ex_HighScore_InvalidMaxCount);

            this.name = name;
            this.maxCount = maxCount;
            itemList = new List<T>(maxCount);
        }

        public T this[int index]
        {
            get { return itemList[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return itemList.GetEnumerator();
        }

        /// <summary>
        /// Returns the last highscore item in the highscore table. If the highscore
        /// table is empty, returns null.
        /// </summary>
        /// <returns></returns>
        public T GetLastItem()
        {
            // Returns null for an empty table rather than throwing, so callers must check before
            // comparing against it.
            if (itemList.Count <= 0)
                return null;

            return itemList[itemList.Count - 1];
        }

        /// <summary>
        /// Inserts a new highscore item in the highscore table. If the table still has
        /// unused highscore rows, it is inserted at its place in the table, ordered
        /// by rank. If the table is full, the method elliminates the last item of the
        /// table and inserts the new one in its place if it ranks higher.
        /// </summary>
        /// <param name="item"></param>
        /// <returns>The index of the freshly inserted item, or -1 if it was not inserted.</returns>
        public int InsertItem(T item)
        {
            // The returned index is where the item belongs. An index equal to MaxCount can only
            // come back when the table is full and the item does not rank above the last row, so
            // nothing changes.
            int ix = CalculateIndex(item);
            if (ix == maxCount)
                return -1;

            // The last row is dropped only after the item is known to rank above it, which keeps
            // Count at or below MaxCount. After the removal ix is at most Count, so the Insert
            // below stays in range.
            if (itemList.Count == maxCount)
                itemList.RemoveAt(itemList.Count - 1);

            itemList.Insert(ix, item);

            return ix;
        }

        /// <summary>
        /// Returns the insert position: the index just after the last item that the new item does
        /// not beat (CompareTo &lt;= 0). Ties therefore go after existing equal items, so an older
        /// score keeps its place. An empty table gives 0.
        /// </summary>
        private int CalculateIndex(T item)
        {
            int result = itemList.Count;

            if (itemList.Count > 0)
            {
                // The walk starts at the bottom and moves upward while the new item ranks higher.
                // Example: with three rows and an item that beats rows 2 and 1 but not row 0,
                // result goes 3, then 2, then 1, and the walk stops at row 0, giving 1.
                for (int i = itemList.Count - 1; i >= 0; i--)
                {
                    if (item.CompareTo(itemList[i]) <= 0)
                        break;

                    result = i;
                }
            }

            return result;
        }

        public override string ToString()
        {
            return string.Format("{0} items", itemList.Count);
        }
    }
}
