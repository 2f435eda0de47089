/*
 * Holds integer-valued configuration elements keyed by their values, with helpers to add, test,
 * clear and export them. AddIfNotExists calls Contains, a linear scan, to skip values already
 * present.
 */
using System.Collections.Generic;
using System.Configuration;

namespace SelvoTro.KanaPuddle.Config.FileConfig
{
    public class HexaValueConfigurationElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new HexaValueConfigurationElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Int32.GetHashCode returns the integer itself, so each element's key equals its
            // Value; an element with Value 12 has key 12.
            return ((HexaValueConfigurationElement)element).Value.GetHashCode();
        }

        public void Add(HexaValueConfigurationElement item)
        {
            this.BaseAdd(item);
        }

        public void Add(int value)
        {
            BaseAdd(new HexaValueConfigurationElement(value));
        }

        public bool Contains(int value)
        {
            foreach (HexaValueConfigurationElement element in this)
            {
                if (element.Value == value)
                    return true;
            }

            return false;
        }

        public void AddIfNotExists(int value)
        {
            if (!Contains(value))
                BaseAdd(new HexaValueConfigurationElement(value));
        }

        public void Clear()
        {
            BaseClear();
        }

        /// <summary>
        /// Values come out in the collection's enumeration order, and an empty collection yields an
        /// empty array rather than null.
        /// </summary>
        public int[] GetAllValues()
        {
            List<int> values = new List<int>();

            foreach (HexaValueConfigurationElement element in this)
                values.Add(element.Value);

            return values.ToArray();
        }
    }
}
