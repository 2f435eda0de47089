/*
 * Configuration element that keeps one font file name in the "fileName" attribute, readable and
 * writable through FileName, with an optional constructor that presets it.
 */
using System.Configuration;

namespace SelvoTro.KanaPuddle.Config.FileConfig
{
    public class FontConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("fileName")]
        public string FileName
        {
            get { return (string) this["fileName"]; }
            set { this["fileName"] = value; }
        }

        public FontConfigurationElement()
        {
        }

        public FontConfigurationElement(string fileName)
        {
            FileName = fileName;
        }
    }
}
