/*
 * Configuration element that holds one string in its "value" attribute. The parameterless
 * constructor stores an empty string, so Value starts out empty instead of null.
 */
using System.Configuration;

namespace SelvoTro.KanaPuddle.Config.FileConfig
{
    public class StringValueConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("value")]
        public string Value
        {
            get { return (string) this["value"]; }
            set { this["value"] = value; }
        }

        public StringValueConfigurationElement()
            : this(string.Empty)
        { }

        public StringValueConfigurationElement(string value)
        {
            Value = value;
        }
    }
}
