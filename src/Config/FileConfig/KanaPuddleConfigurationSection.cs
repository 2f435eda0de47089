using System.Configuration;

namespace SelvoTro.KanaPuddle.Config.FileConfig
{
    /// <summary>
    /// Defines the specific configuration section for the Kana Puddle application.
    /// </summary>
    public class KanaPuddleConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Must match the section element name registered in the configSections of the
        /// application's config file.
        /// </summary>
        private const string SECTION_NAME = "kanaPuddle";

        /// <summary>
        /// Gets the configuration settings specific for this application.
        /// </summary>
        /// <returns>The configuration settings.</returns>
        public static KanaPuddleConfigurationSection GetSection()
        {
            // Returns null when no section with this name is present, and the cast throws
            // InvalidCastException if the name is registered for another section type.
            return (KanaPuddleConfigurationSection) ConfigurationManager.GetSection(SECTION_NAME);
        }

        /// <summary>
        /// Reads the section from a Configuration object the caller opened, instead of the running
        /// application's own configuration.
        /// </summary>
        public static KanaPuddleConfigurationSection GetSection(Configuration config)
        {
            return (KanaPuddleConfigurationSection) config.GetSection(SECTION_NAME);
        }

        /// <summary>
        /// Gets or sets the layout of RainDrops on the screen. The layout is specified as a list of zone IDs.
        /// </summary>
        [ConfigurationProperty("rainDropsOrder", IsRequired = false)]
        [ConfigurationCollection(typeof(StringValueConfigurationElement),
                                 AddItemName = "add",
                                 ClearItemsName = "clear",
                                 RemoveItemName = "remove")]
        public StringValueConfigurationElementCollection RainDropsOrder
        {
            // The element is optional. When it is absent, the indexer yields an empty collection
            // rather than null.
            get { return (StringValueConfigurationElementCollection) base["rainDropsOrder"]; }
            set { base["rainDropsOrder"] = value; }
        }

        /// <summary>
        /// Gets or sets the collection of fonts used to display the Kana letters in the RainDrops.
        /// </summary>
        [ConfigurationProperty("fonts")]
        [ConfigurationCollection(typeof(FontsConfigurationElementCollection),
                                 AddItemName = "font",
                                 ClearItemsName = "clear",
                                 RemoveItemName = "remove")]
        public FontsConfigurationElementCollection Fonts
        {
            get { return (FontsConfigurationElementCollection) base["fonts"]; }
            set { base["fonts"] = value; }
        }

        /// <summary>
        /// Gets or sets the description of the UserInterface Configuration Element..
        /// </summary>
        [ConfigurationProperty("userInterface")]
        public UserInterfaceConfigurationElement UserInterface
        {
            get { return (UserInterfaceConfigurationElement) base["userInterface"]; }
            set { base["userInterface"] = value; }
        }
    }
}
