/*
 * Keeps an integer in configuration as hexadecimal text under the "value" attribute; Value
 * converts on every read and write, so ValueString holds the only stored copy.
 */
using System.Configuration;
using System.Globalization;

namespace SelvoTro.KanaPuddle.Config.FileConfig
{
    public class HexaValueConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("value")]
        public string ValueString
        {
            get { return (string) this["value"]; }
            set { this["value"] = value; }
        }

        public int Value
        {
            get
            {
                // Digits are read without a prefix, e.g. "FF" gives 255 and "FFFFFFFF" gives -1.
                return int.Parse(ValueString, NumberStyles.HexNumber);
            }
            set
            {
                ValueString = value.ToString("X");
            }
        }

        public HexaValueConfigurationElement()
            : this(0)
        {
        }

        public HexaValueConfigurationElement(int value)
        {
            Value = value;
        }
    }
}
