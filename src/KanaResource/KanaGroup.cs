using System;
using System.Collections.ObjectModel;

namespace SelvoTro.KanaPuddle.KanaResource
{
    /// <summary>
    /// Represents a group of Kana characters.
    /// </summary>
    public class KanaGroup : ReadOnlyCollection<Kana>
    {
        /// <summary>
        /// Never null after construction. Used as the label under which high scores are shown.
        /// </summary>
        private string name;

        /// <summary>
        /// Gets the name of that group. The name is used when highscores are displayed.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Initializes a new instance that is a read-only wrapper around the specified list.
        /// </summary>
        /// <param name="name">The name of the group.</param>
        /// <param name="kanaList">The list to wrap.</param>
        /// <exception cref="ArgumentNullException">The <i>name</i> or <i>kanaList</i> is null.</exception>
        /// <exception cref="ArgumentException">The list contains null values.</exception>
        public KanaGroup(string name, Kana[] kanaList)
            : base(kanaList)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            if (kanaList == null)
                throw new ArgumentNullException("kanaList");

            // Null entries are rejected so that every item can be used without a check. The array
            // is wrapped, not copied, so later changes to it still show through the group.
            foreach (Kana item in kanaList)
                if (item == null)
                    throw new ArgumentException("The list contains null values.", "kanaList");

            this.name = name;
        }
    }
}
