/*
 * Holds two string settings for the user interface, the kana font name and a language id, which
 * are read from and written to the configuration file under the attribute names given.
 */
using System.Configuration;

namespace SelvoTro.KanaPuddle.Config.FileConfig
{
    public class UserInterfaceConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("kanaFont")]
        public string KanaFont
        {
            get { return (string) base["kanaFont"]; }
            set { base["kanaFont"] = value; }
        }

        [ConfigurationProperty("languageId")]
        public string LanguageId
        {
            get { return (string) base["languageId"]; }
            set { base["languageId"] = value; }
        }
    }
}
