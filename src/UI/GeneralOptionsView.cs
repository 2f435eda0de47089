/*
 * Lets the user pick the kana font and the interface language held in a
 * KanaPuddleConfigurationSection, and writes those choices back into it. Initialize stores the
 * section and calls DisplayValues, which fills the font list, radio buttons, text box and language
 * combo box. SaveChanges copies the private font file names, the font in the text box and the
 * selected culture name into the section, and DiscardChanges shows the stored values again. Clear,
 * SaveChanges and DiscardChanges throw NotInitializedException until Initialize has run. Hovering
 * over, selecting and double-clicking fonts in the list updates a five-label preview through
 * Exemplify, and double-clicking a font or adding one raises DataChanged.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.Config.FileConfig;
using SelvoTro.KanaPuddle.Fonts;
using SelvoTro.KanaPuddle.Languages;
using SelvoTro.KanaPuddle.RainDrops;
using FontFamily=System.Drawing.FontFamily;

namespace SelvoTro.KanaPuddle.UI
{
    internal partial class GeneralOptionsView : UserControl
    {
        /// <summary>
        /// Set once Initialize has stored a section. The public methods that read config check this
        /// flag first.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// True only while Initialize runs DisplayValues. The radio and list handlers check it so
        /// that setting values from code does not reload the list or redraw the preview a second
        /// time.
        /// </summary>
        private bool isInitializeMode;
        private KanaPuddleConfigurationSection config;
        private readonly LanguageManager languageManager;

        public event DataChangedHandler DataChanged;

        protected virtual void OnDataChanged(DataChangedEventArgs e)
        {
            if (DataChanged != null)
                DataChanged(this, e);
        }

        /// <summary>
        /// languageManager is checked first, so a null argument throws before any control is
        /// created.
        /// </summary>
        public GeneralOptionsView(LanguageManager languageManager)
        {
            if (languageManager == null)
                throw new ArgumentNullException("languageManager");

            // This has to run before PopulateLanguagesComboBox, because it creates
            // comboBoxLanguage.
            InitializeComponent();

            this.languageManager = languageManager;

            PopulateLanguagesComboBox();
        }

        private void PopulateLanguagesComboBox()
        {
            List<LanguageItem> availableLanguages = new List<LanguageItem>();

            // The default culture goes in first, so it is always at index 0. DisplayValues relies
            // on this when the stored language id is "en".
            availableLanguages.Add(new LanguageItem(languageManager.DefaultCulture, true));
            foreach (CultureInfo cultureInfo in languageManager.Cultures)
                availableLanguages.Add(new LanguageItem(cultureInfo));

            comboBoxLanguage.Items.AddRange(availableLanguages.ToArray());
        }

        public GeneralOptionsUIController CreateController()
        {
            return new GeneralOptionsUIController(this);
        }

        /// <summary>
        /// This only checks that Initialize has run. It changes no state.
        /// </summary>
        public void Clear()
        {
            if (!isInitialized)
                throw new NotInitializedException();
        }

        public void Initialize(ConfigurationSection config)
        {
            if (config == null)
                throw new ArgumentNullException("config");

            // Any other section type is rejected with an ArgumentException that names the expected
            // type.
            if (config is KanaPuddleConfigurationSection)
                Initialize((KanaPuddleConfigurationSection)config);
            else
            {
                string message = string.Format("The config parameters should be of type '{0}'.", typeof(KanaPuddleConfigurationSection).FullName);
                throw new ArgumentException(message, "config");
            }
        }

        public void Initialize(KanaPuddleConfigurationSection config)
        {
            // isInitialized is set before DisplayValues because DisplayValues reads config.
            // isInitializeMode brackets the call so the CheckedChanged and SelectedIndexChanged
            // handlers do nothing while it runs.
            isInitializeMode = true;
            this.config = config;
            isInitialized = true;
            DisplayValues();
            isInitializeMode = false;
        }

        public void SaveChanges()
        {
            if (!isInitialized)
                throw new NotInitializedException();

            // The font list is rebuilt from the fonts FontsManager holds now, not from the old
            // entries. Each private font name is turned into its file name.
            config.Fonts.Clear();
            string[] privateFontNames = FontsManager.GetPrivateFontNames();
            foreach (string privateFontName in privateFontNames)
            {
                string fileName = FontsManager.GetFileName(privateFontName);
                config.Fonts.Add(fileName);
            }

            // The saved font is the one that was double-clicked into the text box, not whatever is
            // highlighted in the list. An empty text box saves an empty string.
            config.UserInterface.KanaFont = textBoxSelectedFontName.Text;
            
            // With nothing selected, which happens when DisplayValues found no match, the language
            // id is saved as an empty string.
            if (comboBoxLanguage.SelectedItem != null)
            {
                CultureInfo selectedCultureInfo = ((LanguageItem) comboBoxLanguage.SelectedItem).CultureInfo;
                config.UserInterface.LanguageId = selectedCultureInfo.Name;
            }
            else
                config.UserInterface.LanguageId = string.Empty;
        }

        public void DiscardChanges()
        {
            if (!isInitialized)
                throw new NotInitializedException();

            // Unlike Initialize, this does not set isInitializeMode, so the radio and list
            // handlers run while the values are shown again.
            DisplayValues();
        }

        private void DisplayValues()
        {
            string fontName = config.UserInterface.KanaFont;
            
            FontInstalledLocation fontInstalledLocation = FontsManager.GetInstalledLocation(fontName);
            switch (fontInstalledLocation)
            {
                // A font that is not installed only fills the list with system fonts. The text
                // box, the radio buttons and the preview are left as they were.
                case FontInstalledLocation.NotInstalled:
                    {
                        DisplaySystemFonts();
                        break;
                    }

                case FontInstalledLocation.System:
                    {
                        textBoxSelectedFontName.Text = fontName;
                        // Checking the radio button from code does not reload the list during
                        // Initialize, so DisplaySystemFonts is called directly. The list must be
                        // filled before SelectedItem is set, or no item can match.
                        radioButtonSystemFont.Checked = true;
                        
                        DisplaySystemFonts();
                        listBoxFonts.SelectedItem = fontName;

                        // If the family cannot be loaded, the preview labels are blanked instead
                        // of the exception being passed on.
                        try
                        {
                            FontFamily fontFamily = FontsManager.GetFontFamily(fontName);
                            Exemplify(fontFamily);
                        }
                        catch
                        {
                            Exemplify(null);
                        }

                        break;
                    }

                case FontInstalledLocation.Private:
                    {
                        textBoxSelectedFontName.Text = fontName;
                        // This mirrors the System case but fills the list with private fonts,
                        // which also enables the open-font button.
                        radioButtonPrivateFont.Checked = true;

                        DisplayPrivateFonts();
                        listBoxFonts.SelectedItem = fontName;

                        try
                        {
                            FontFamily fontFamily = FontsManager.GetFontFamily(fontName);
                            Exemplify(fontFamily);
                        }
                        catch
                        {
                            Exemplify(null);
                        }

                        break;
                    }
            }

            LanguageItem selectedLanguageItem = null;

            // The id "en" maps to item 0, the default culture added first. Any other id is matched
            // against each item's CultureInfo.Name, for example "de" matches an item whose culture
            // name is "de".
            if (config.UserInterface.LanguageId.Equals("en"))
                selectedLanguageItem = (LanguageItem) comboBoxLanguage.Items[0];
            else
            {
                foreach (LanguageItem languageItem in comboBoxLanguage.Items)
                {
                    if (languageItem.CultureInfo.Name.Equals(config.UserInterface.LanguageId))
                    {
                        selectedLanguageItem = languageItem;
                        break;
                    }
                }
            }

            // If no item matched, selectedLanguageItem is still null, which clears the combo box
            // selection.
            comboBoxLanguage.SelectedItem = selectedLanguageItem;
        }

        private void buttonOpenFont_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The button is only enabled while private fonts are listed, so the list is
                // refilled with private font names to include the new one.
                FontsManager.AddFont(openFileDialog1.FileName);

                listBoxFonts.Items.Clear();
                listBoxFonts.Items.AddRange(FontsManager.GetPrivateFontNames());

                // Any exception thrown by a DataChanged subscriber is swallowed here.
                try
                {
                    OnDataChanged(new DataChangedEventArgs());
                }
                catch
                {
                }
            }
        }

        private void DisplaySystemFonts()
        {
            listBoxFonts.Items.Clear();
            listBoxFonts.Items.AddRange(FontsManager.GetSystemFontNames());
            buttonOpenFont.Enabled = false;
        }

        private void DisplayPrivateFonts()
        {
            listBoxFonts.Items.Clear();
            listBoxFonts.Items.AddRange(FontsManager.GetPrivateFontNames());
            buttonOpenFont.Enabled = true;
        }

        private void radioButtonSystemFont_CheckedChanged(object sender, EventArgs e)
        {
            if (!isInitializeMode)
                DisplaySystemFonts();
        }

        private void radioButtonPrivateFont_CheckedChanged(object sender, EventArgs e)
        {
            if (!isInitializeMode)
                DisplayPrivateFonts();
        }

        private void GeneralOptionsView_Load(object sender, EventArgs e)
        {
        }

        private void listBoxFonts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means no item is selected, so there is nothing to preview.
            if (!isInitializeMode && listBoxFonts.SelectedIndex >= 0)
            {
                try
                {
                    FontFamily fontFamily = FontsManager.GetFontFamily((string) listBoxFonts.SelectedItem);
                    Exemplify(fontFamily);
                }
                catch
                {
                    Exemplify(null);
                }
            }
        }

        /// <summary>
        /// The Graphics object comes from this control and is disposed once
        /// CalculateOptimalFontSize returns.
        /// </summary>
        private int MeasureFont(FontFamily fontFamily, int optimal)
        {
            using (Graphics graphics = CreateGraphics())
            {
                return FontsManager.CalculateOptimalFontSize(graphics, fontFamily, optimal);
            }
        }

        /// <summary>
        /// A null family blanks the text of all five labels but leaves their fonts unchanged.
        /// Otherwise each label gets the same new Font and one fixed code point.
        /// </summary>
        private void Exemplify(FontFamily fontFamily)
        {
            if (fontFamily != null)
            {
                // 50 is passed to CalculateOptimalFontSize as its optimal argument, and the size
                // it returns is used for the Font.
                int fontSize = MeasureFont(fontFamily, 50);
                Font font = new Font(fontFamily, fontSize);
            
                labelKanaExampleA.Font = font;
                labelKanaExampleI.Font = font;
                labelKanaExampleU.Font = font;
                labelKanaExampleE.Font = font;
                labelKanaExampleO.Font = font;

                labelKanaExampleA.Text = char.ConvertFromUtf32(0x3042);
                labelKanaExampleI.Text = char.ConvertFromUtf32(0x3044);
                labelKanaExampleU.Text = char.ConvertFromUtf32(0x3046);
                labelKanaExampleE.Text = char.ConvertFromUtf32(0x3048);
                labelKanaExampleO.Text = char.ConvertFromUtf32(0x304A);
            }
            else
            {
                labelKanaExampleA.Text = string.Empty;
                labelKanaExampleI.Text = string.Empty;
                labelKanaExampleU.Text = string.Empty;
                labelKanaExampleE.Text = string.Empty;
                labelKanaExampleO.Text = string.Empty;
            }
        }

        /// <summary>
        /// Double-clicking commits the highlighted font to the text box, which is the value
        /// SaveChanges stores. Single selection only changes the preview.
        /// </summary>
        private void listBoxFonts_DoubleClick(object sender, EventArgs e)
        {
            if (listBoxFonts.SelectedItem != null)
            {
                textBoxSelectedFontName.Text = (string) listBoxFonts.SelectedItem;

                try
                {
                    OnDataChanged(new DataChangedEventArgs());
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// While the pointer is over the list, the preview shows the highlighted font and the list
        /// uses the Info background. With no selection the preview is blanked.
        /// </summary>
        private void listBoxFonts_MouseEnter(object sender, EventArgs e)
        {
            listBoxFonts.BackColor = SystemColors.Info;

            if (listBoxFonts.SelectedItem != null)
            {
                try
                {
                    FontFamily fontFamily = FontsManager.GetFontFamily((string) listBoxFonts.SelectedItem);
                    Exemplify(fontFamily);
                }
                catch
                {
                    Exemplify(null);
                }
            }
            else
                Exemplify(null);
        }

        /// <summary>
        /// Leaving the list restores the Window background and sets the preview back to the font in
        /// the text box. An empty text box blanks the preview.
        /// </summary>
        private void listBoxFonts_MouseLeave(object sender, EventArgs e)
        {
            listBoxFonts.BackColor = SystemColors.Window;

            if (textBoxSelectedFontName.Text.Length > 0)
            {
                try
                {
                    FontFamily fontFamily = FontsManager.GetFontFamily(textBoxSelectedFontName.Text);
                    Exemplify(fontFamily);
                }
                catch
                {
                    Exemplify(null);
                }
            }
            else
                Exemplify(null);
        }

        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }


}
