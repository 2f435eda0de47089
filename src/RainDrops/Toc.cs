/*
 * A named list of TocItem children. A null name becomes an empty string, and a null array or null
 * entries in it are dropped, so the list holds no nulls when construction ends.
 */
using System.Collections.Generic;

namespace SelvoTro.KanaPuddle.RainDrops
{
	/// <summary>
	/// A named table of contents holding a list of items.
	/// </summary>
	public class Toc
	{
		string name;

		public string Name
		{
			get
			{
				return name;
			}
		}

		public List<TocItem> Children
		{
			get
			{
				return children;
			}
		}

		protected List<TocItem> children = new List<TocItem>();

		public Toc(string name, TocItem[] children)
		{
			if (name != null)
			{
				this.name = name;
			}
			else
			{
				this.name = string.Empty;
			}

			if (children != null)
			{
				foreach (TocItem child in children)
				{
					if (child != null)
					{
						this.children.Add(child);
					}
				}
			}
		}
	}
}
