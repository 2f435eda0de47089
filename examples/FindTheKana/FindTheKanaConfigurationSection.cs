using System.Configuration;
using SelvoTro.KanaPuddle.Config.FileConfig;

namespace SelvoTro.KanaPuddle.Examples.FindTheKana
{
    /// <summary>
    /// The rain drop's section of the program's configuration: the code points of the kana that a
    /// game asks for.
    /// </summary>
    public class FindTheKanaConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("kana")]
        [ConfigurationCollection(typeof(HexaValueConfigurationElement))]
        public HexaValueConfigurationElementCollection Kana
        {
            get { return (HexaValueConfigurationElementCollection) base["kana"]; }
        }
    }
}
