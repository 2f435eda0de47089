/*
 * Same shape as TocItem, but its children are TocItem nodes, not TocItemInfo ones. The
 * three-argument constructor, reached by the other two, throws on a null or empty id, uses the id
 * as text when text is null or empty, and skips null entries of the children array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SelvoTro.KanaPuddle.RainDrops
{
    public class TocItemInfo
    {
        #region Attributes

        protected string id;
        protected string text;
        protected Image icon;
        /// <summary>
        /// Initialized here so the list exists even when the constructor receives a null array;
        /// Children hands out this same list.
        /// </summary>
        protected List<TocItem> children = new List<TocItem>();

        #endregion

        #region Properties

        public string Id
        {
            get { return id; }
        }

        public string Text
        {
            get { return text; }
        }

        public Image Icon
        {
            get { return icon; }
        }

        public List<TocItem> Children
        {
            get { return children; }
        }

        #endregion

        #region Costructors

        public TocItemInfo(string id)
            : this(id, id, null)
        {
        }

        public TocItemInfo(string id, TocItem[] children)
            : this(id, id, children)
        {
        }

        public TocItemInfo(string id, string text, TocItem[] children)
        {
            if (id == null)
                throw new ArgumentNullException("id");
            if (id.Length == 0)
                throw new ArgumentException("The id parameter is empty string.", "id");

            this.id = id;

            if (string.IsNullOrEmpty(text))
                this.text = id;
            else
                this.text = text;

            if (children != null)
                foreach (TocItem child in children)
                    if (child != null)
                        this.children.Add(child);
        }

        #endregion
    }
}
