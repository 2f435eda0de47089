using System.Configuration;
using System.Drawing;
using SelvoTro.KanaPuddle.Game;
using SelvoTro.KanaPuddle.RainDrops;

namespace SelvoTro.KanaPuddle.Examples.FindTheKana
{
    /// <summary>
    /// The example rain drop: the board shows the chosen kana and the status bar asks for one of
    /// them by its romaji. Its icons are blank placeholders.
    /// </summary>
    public class FindTheKanaRainDrop : KanaRainDropBase<FindTheKanaConfigurationSection>
    {
        /// <summary>
        /// A relative name, so the file lies in the working folder beside players.xml.
        /// </summary>
        private const string HIGH_SCORE_FILE_NAME = "findthekana.highscore";

        /// <summary>
        /// The vowel, ka and sa rows of hiragana.
        /// </summary>
        private static readonly int[] defaultKana =
        {
            0x3042, 0x3044, 0x3046, 0x3048, 0x304A, 0x304B, 0x304D, 0x304F,
            0x3051, 0x3053, 0x3055, 0x3057, 0x3059, 0x305B, 0x305D
        };

        private readonly RainDropInformation about;
        /// <summary>
        /// The icons are blank bitmaps of the small and large icon sizes.
        /// </summary>
        private readonly Image smallIcon = new Bitmap(16, 16);
        private readonly Image largeIcon = new Bitmap(32, 32);
        private FindTheKanaHighScoreManager highScoreManager;

        public FindTheKanaRainDrop()
        {
            about = new RainDropInformation();
        }

        public override RainDropInformation About
        {
            get { return about; }
        }

        public override Image SmallIcon
        {
            get { return smallIcon; }
        }

        public override Image LargeIcon
        {
            get { return largeIcon; }
        }

        public override string ConfigSectionName
        {
            // This is the key of this rain drop's section in the program's configuration.
            get { return "findTheKana"; }
        }

        public override ConfigurationSection NewDefaultConfiguration()
        {
            FindTheKanaConfigurationSection section = new FindTheKanaConfigurationSection();

            // The default codes are the first three rows of KanaFactory's hiragana chart.
            foreach (int code in defaultKana)
                section.Kana.Add(code);

            return section;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The high score file is loaded once here and shared by every game and by the high
            // score page.
            highScoreManager = new FindTheKanaHighScoreManager(HIGH_SCORE_FILE_NAME);
            highScoreManager.LoadOrDefault();
        }

        protected override IGame NewGame()
        {
            return new FindTheKanaGame(highScoreManager);
        }

        protected override IGameController NewGameController()
        {
            // The cast expects game to come from NewGame, which only makes FindTheKanaGame.
            return new FindTheKanaGameController((FindTheKanaGame) game, rainDropConfiguration, generalConfiguration, kanaRepository);
        }

        protected override IOptionsPageUIController NewOptionsUIController()
        {
            FindTheKanaOptionsController controller = new FindTheKanaOptionsController(kanaRepository);
            // The page is initialized here so that it shows the saved choice when first opened.
            controller.Initialize(rainDropConfiguration);
            return controller;
        }

        protected override IHighScorePageUIController NewHighScoreUIController()
        {
            return new FindTheKanaHighScoreController(highScoreManager);
        }
    }
}
