/*
 * Two rain drops that RainDropProvider finds in the test folder next to the example.
 * SecondRainDrop reuses the Find the Kana game under its own name and config section, so that
 * ordering and saving can involve more than one rain drop. ThrowingRainDrop fails in Initialize so
 * that start-up has to report it as a warning.
 */
using System;
using System.Configuration;
using System.Drawing;
using SelvoTro.KanaPuddle.Config.FileConfig;
using SelvoTro.KanaPuddle.Examples.FindTheKana;
using SelvoTro.KanaPuddle.Game;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.Tests
{
    /// <summary>
    /// A second working rain drop, found by RainDropProvider in the test folder like the example.
    /// </summary>
    public class SecondRainDrop : FindTheKanaRainDrop
    {
        public override RainDropInformation About
        {
            // The name "Second" is the text that the order test expects on the menu item.
            get { return new RainDropInformation("Second", new Version(1, 0), "1.0", "", ""); }
        }

        public override string ConfigSectionName
        {
            // Its own section name keeps its settings apart from findTheKana; the options test
            // checks that this section exists after saving.
            get { return "second"; }
        }
    }

    /// <summary>
    /// A rain drop whose Initialize fails: start-up must turn it into a warning.
    /// </summary>
    public class ThrowingRainDrop : IRainDrop
    {
        public RainDropInformation About
        {
            get { return new RainDropInformation("Thrower", new Version(1, 0), "1.0", "", ""); }
        }

        public void Initialize(KanaPuddleConfigurationSection generalConfiguration, RainDropResourcesRequester resourcesRequester)
        {
            // Start-up reports this failure under the message "Error initializing 'Thrower' Rain
            // Drop.".
            throw new InvalidOperationException("broken");
        }

        /// <summary>
        /// The event's add and remove keep no handlers, and the members below are inert stubs that
        /// hold no state and return only null or false.
        /// </summary>
        public event InsertedIntoHighScoreHandler InsertedIntoHighScore { add { } remove { } }
        public Image SmallIcon { get { return null; } }
        public Image LargeIcon { get { return null; } }
        public bool IsInitialized { get { return false; } }
        public string ConfigSectionName { get { return "thrower"; } }
        public ConfigurationSection NewDefaultConfiguration() { return null; }
        public IGameController GameController { get { return null; } }
        public IOptionsPageUIController OptionsUIController { get { return null; } }
        public IHighScorePageUIController HighScoreUIController { get { return null; } }
    }
}
