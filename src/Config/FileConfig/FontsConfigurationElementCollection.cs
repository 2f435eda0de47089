using System.Configuration;
using System.Collections.Generic;

namespace SelvoTro.KanaPuddle.Config.FileConfig
{
    /// <summary>
    /// This class represents the configuration element collection of FontConfigurationElement
    /// objects.
    /// </summary>
    public class FontsConfigurationElementCollection : ConfigurationElementCollection
    {
        #region Abstract methods implementation...

        protected override ConfigurationElement CreateNewElement()
        {
            return new FontConfigurationElement();
        }

        /// <summary>
        /// The file name is the key, so two elements with the same file name count as the same
        /// entry in the collection.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((FontConfigurationElement)element).FileName;
        }

        #endregion

        public void Add(FontConfigurationElement item)
        {
            BaseAdd(item);
        }

        public void Add(string fontFileName)
        {
            FontConfigurationElement elem = new FontConfigurationElement();
            elem.FileName = fontFileName;

            BaseAdd(elem);
        }

        /// <summary>
        /// Compares with string ==, which is case-sensitive, so names differing only in case are
        /// treated as different here.
        /// </summary>
        public bool Contains(string fontFileName)
        {
            foreach (FontConfigurationElement elem in this)
                if (elem.FileName == fontFileName)
                    return true;

            return false;
        }

        public void AddIfNotExists(string fontFileName)
        {
            if (!Contains(fontFileName))
                BaseAdd(new FontConfigurationElement(fontFileName));
        }

        /// <summary>
        /// Removes all values from the current configuration element collection.
        /// </summary>
        public void Clear()
        {
            BaseClear();
        }

        /// <summary>
        /// Returns all the font file names in a string array.
        /// </summary>
        /// <returns>The font file names.</returns>
        public string[] GetAllValues()
        {
            List<string> list = new List<string>();

            foreach (FontConfigurationElement configElement in this)
                list.Add(configElement.FileName);

            return list.ToArray();
        }
    }
}
