/*
 * Holds a list of string values for a configuration section, keyed by the hash code of each value.
 * Add appends through BaseAdd. AddIfNotExists first scans the items with Contains, so a value
 * already present is skipped. GetAllValues copies the values out in enumeration order.
 */
using System.Configuration;
using System.Collections.Generic;

namespace SelvoTro.KanaPuddle.Config.FileConfig
{
	/// <summary>
	/// A configuration collection of string values.
	/// </summary>
	public class StringValueConfigurationElementCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new StringValueConfigurationElement();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			// Contains compares the strings themselves, but this key uses only the hash code of
			// Value.
			return ((StringValueConfigurationElement) element).Value.GetHashCode();
		}

		public void Add(StringValueConfigurationElement item)
		{
            this.BaseAdd(item);
        }

		public void Add(string value)
		{
			this.BaseAdd(new StringValueConfigurationElement(value));
		}

		public bool Contains(string value)
		{
			foreach (StringValueConfigurationElement item in this)
			{
				// This is a linear scan, so its cost grows with the number of items.
				if (item.Value == value)
					return true;
			}
			return false;
		}

		public void AddIfNotExists(string value)
		{
			if (!Contains(value))
				this.BaseAdd(new StringValueConfigurationElement(value));
		}

		public void Clear()
		{
			this.BaseClear();
		}

		public string[] GetAllValues()
		{
			List<string> values = new List<string>();

			foreach (StringValueConfigurationElement item in this)
			{
				values.Add(item.Value);
			}

			return values.ToArray();
		}
	}
}
