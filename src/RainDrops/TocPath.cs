/*
 * Splits a slash-separated path into TocItem entries and skips empty segments, so leading,
 * trailing or doubled slashes are ignored. A string of slashes alone passes the empty check but
 * throws for having no items.
 */
using System;
using System.Collections.Generic;

namespace SelvoTro.KanaPuddle.RainDrops
{
    public class TocPath
    {
        private List<TocItem> items = new List<TocItem>();

        public TocPath(string treePath)
        {
            if (treePath == null)
                throw new ArgumentNullException("treePath");

            if (treePath.Length == 0)
                throw new ArgumentException("The tree path string is empty.", "treePath");


            // Example: "/a//b/" splits into "", "a", "", "b", "" and yields two items.
            string[] itemStrings = treePath.Split('/');
            foreach (string itemString in itemStrings)
            {
                if (itemString.Length > 0)
                    items.Add(new TocItem(itemString));
            }

            if (items.Count == 0)
                throw new ArgumentException("The tree path string does not contain any item.", "treePath");
        }
    }
}
