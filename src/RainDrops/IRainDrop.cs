/*
 * Contract for a raindrop, a game unit that describes itself through About and two icons. It is
 * set up by Initialize with the general configuration and a delegate for requesting resources. It
 * names its configuration section and can create a default one. It also exposes the controllers
 * for its game, its options page and its high score page.
 */
using System.Configuration;
using System.Drawing;
using SelvoTro.KanaPuddle.Config.FileConfig;
using SelvoTro.KanaPuddle.Game;

namespace SelvoTro.KanaPuddle.RainDrops
{
    public interface IRainDrop
    {
        RainDropInformation About { get; }
        Image SmallIcon { get; }
        Image LargeIcon { get; }
        event InsertedIntoHighScoreHandler InsertedIntoHighScore;

        bool IsInitialized { get; }
        /// <summary>
        /// Resources are obtained through resourcesRequester, and IsInitialized reports whether
        /// this has run.
        /// </summary>
        void Initialize(KanaPuddleConfigurationSection generalConfiguration, RainDropResourcesRequester resourcesRequester);
        string ConfigSectionName { get; }
        ConfigurationSection NewDefaultConfiguration();

        IGameController GameController { get; }
        IOptionsPageUIController OptionsUIController { get; }
        IHighScorePageUIController HighScoreUIController { get; }
    }
}
