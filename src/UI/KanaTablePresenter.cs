/*
 * Fills a kana table view with six charts of hiragana and katakana looked up in a KanaRepository,
 * all drawn in one font that FontsManager builds from the full kana set. OnViewLoad builds the
 * font and then the charts, ShowRomajiCheckedChanged toggles romaji on every chart, and ViewClosed
 * reports closing through the controller. The presenter owns the current Font: SetKanaFont hands
 * the same instance to all six charts and disposes the one it replaces, and setting FontFamily
 * rebuilds it. Errors during load and close are shown by the view rather than thrown.
 */
using System;
using System.Drawing;
using SelvoTro.KanaPuddle.Fonts;
using SelvoTro.KanaPuddle.KanaResource;

namespace SelvoTro.KanaPuddle.UI
{
    internal class KanaTablePresenter
    {
        /// <summary>
        /// Every chart, font, romaji flag and error message goes out through this view.
        /// </summary>
        private readonly IKanaTableView view;
        /// <summary>
        /// Built in the constructor with this presenter; ViewClosed forwards closing to it.
        /// </summary>
        private readonly KanaTableController controller;
        /// <summary>
        /// Source of both the strings measured for the font and the kana objects placed in the
        /// charts; assigned only in the constructor.
        /// </summary>
        private KanaRepository kanaRepository;
        /// <summary>
        /// Family that the current font is built from; replaced through the FontFamily setter,
        /// which also rebuilds the font.
        /// </summary>
        private FontFamily fontFamily;
        /// <summary>
        /// Font currently shown by all six charts. It is null until the first SetKanaFont call and
        /// is owned here, since SetKanaFont disposes it when a new one arrives.
        /// </summary>
        private Font kanaFont;

        /// <summary>
        /// Gives outside code the controller built in the constructor, which stays the same
        /// instance for the presenter's lifetime because the field is readonly.
        /// </summary>
        public KanaTableController Controller
        {
            get { return controller; }
        }

        public FontFamily FontFamily
        {
            get { return fontFamily; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                // The family is stored before the font is built, so if CreateFont throws,
                // FontFamily already reports the new family while the charts keep the old font.
                // The exception is not caught here, unlike in OnViewLoad, so it reaches the
                // caller.
                fontFamily = value;
                SetKanaFont(CreateFont(fontFamily));
            }
        }

        /// <summary>
        /// All three arguments are required, and a null one throws ArgumentNullException. The
        /// constructor only stores them and creates the controller; no font is built and no kana
        /// are shown until OnViewLoad runs.
        /// </summary>
        public KanaTablePresenter(IKanaTableView view, KanaRepository kanaRepository, FontFamily fontFamily)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            if (kanaRepository == null)
                throw new ArgumentNullException("kanaRepository");

            if (fontFamily == null)
                throw new ArgumentNullException("fontFamily");

            this.view = view; 
            this.kanaRepository = kanaRepository;
            this.fontFamily = fontFamily;

            // Created last, once every field is assigned, so the presenter passed to the
            // controller is fully set up.
            controller = new KanaTableController(this);
        }

        /// <summary>
        /// Measures through a Graphics obtained from the view, passing every kana string from the
        /// repository and a 50 by 50 size to FontsManager.CreateBiggestFont.
        /// </summary>
        private Font CreateFont(FontFamily fontFamily)
        {
            // The using block disposes the Graphics as soon as the font is returned, so each call
            // asks the view for a fresh one.
            using (Graphics graphics = view.GetGraphics())
            {
                return FontsManager.CreateBiggestFont(graphics, fontFamily, kanaRepository.GetAllKanaAsStrings(), new Size(50, 50));
            }
        }

        /// <summary>
        /// The font is built first, then the charts are filled. If building the font fails,
        /// DisplayKana is skipped.
        /// </summary>
        internal void OnViewLoad()
        {
            try
            {
                // On a first load kanaFont is still null, so SetKanaFont has nothing to dispose.
                SetKanaFont(CreateFont(fontFamily));

                DisplayKana();
            }
            catch (Exception ex)
            {
                // Every exception type is caught here, including ones from the repository lookups
                // in DisplayKana. Because the charts are assigned one after another, a failure
                // midway leaves the charts set before it in place.
                view.DisplayError(ex);
            }
        }

        /// <summary>
        /// Fills the six charts with kana looked up by type and romaji key. The lookups use the
        /// spellings written here, such as "si", "ti" and "hu", for both scripts.
        /// </summary>
        private void DisplayKana()
        {
            // Thirty entries in groups of five following the vowel order a, i, u, e, o: the a, ka,
            // sa, ta, na and ha rows.
            view.HiraganaLeftKanaList = new[]
                                            {
                                                kanaRepository.GetKana(KanaType.Hiragana, "a"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "i"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "u"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "e"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "o"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "ka"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "ki"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "ku"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "ke"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "ko"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "sa"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "si"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "su"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "se"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "so"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "ta"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "ti"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "tu"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "te"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "to"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "na"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "ni"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "nu"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "ne"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "no"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "ha"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "hi"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "hu"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "he"),
                                                kanaRepository.GetKana(KanaType.Hiragana, "ho")
                                            };

            // Groups of five again. Null fills the places that have no kana (ya, null, yu, null,
            // yo and wa, null, null, null, wo), so yu sits third and wo fifth in their groups,
            // like u and o elsewhere. The single n is the trailing 21st entry.
            view.HiraganaRightKanaList = new[]
                                             {
                                                 kanaRepository.GetKana(KanaType.Hiragana, "ma"),
                                                 kanaRepository.GetKana(KanaType.Hiragana, "mi"),
                                                 kanaRepository.GetKana(KanaType.Hiragana, "mu"),
                                                 kanaRepository.GetKana(KanaType.Hiragana, "me"),
                                                 kanaRepository.GetKana(KanaType.Hiragana, "mo"),
                                                 kanaRepository.GetKana(KanaType.Hiragana, "ya"),

                                                 null, 

                                                 kanaRepository.GetKana(KanaType.Hiragana, "yu"), 

                                                 null, 

                                                 kanaRepository.GetKana(KanaType.Hiragana, "yo"),
                                                 kanaRepository.GetKana(KanaType.Hiragana, "ra"),
                                                 kanaRepository.GetKana(KanaType.Hiragana, "ri"),
                                                 kanaRepository.GetKana(KanaType.Hiragana, "ru"),
                                                 kanaRepository.GetKana(KanaType.Hiragana, "re"),
                                                 kanaRepository.GetKana(KanaType.Hiragana, "ro"),
                                                 kanaRepository.GetKana(KanaType.Hiragana, "wa"),

                                                 null, 

                                                 null, 

                                                 null, 

                                                 kanaRepository.GetKana(KanaType.Hiragana, "wo"),
                                                 kanaRepository.GetKana(KanaType.Hiragana, "n")
                                             };

            // Twenty-five entries with no gaps: the ga, za, da, ba and pa rows, five each.
            view.HiraganaExLeftKanaList = new[]
                                              {
                                                  kanaRepository.GetKana(KanaType.Hiragana, "ga"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "gi"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "gu"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "ge"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "go"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "za"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "zi"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "zu"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "ze"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "zo"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "da"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "di"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "du"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "de"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "do"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "ba"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "bi"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "bu"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "be"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "bo"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "pa"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "pi"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "pu"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "pe"),
                                                  kanaRepository.GetKana(KanaType.Hiragana, "po")
                                              };

            // Same layout and keys as HiraganaLeftKanaList, looked up as katakana.
            view.KatakanaLeftKanaList = new[]
                                            {
                                                kanaRepository.GetKana(KanaType.Katakana, "a"),
                                                kanaRepository.GetKana(KanaType.Katakana, "i"),
                                                kanaRepository.GetKana(KanaType.Katakana, "u"),
                                                kanaRepository.GetKana(KanaType.Katakana, "e"),
                                                kanaRepository.GetKana(KanaType.Katakana, "o"),
                                                kanaRepository.GetKana(KanaType.Katakana, "ka"),
                                                kanaRepository.GetKana(KanaType.Katakana, "ki"),
                                                kanaRepository.GetKana(KanaType.Katakana, "ku"),
                                                kanaRepository.GetKana(KanaType.Katakana, "ke"),
                                                kanaRepository.GetKana(KanaType.Katakana, "ko"),
                                                kanaRepository.GetKana(KanaType.Katakana, "sa"),
                                                kanaRepository.GetKana(KanaType.Katakana, "si"),
                                                kanaRepository.GetKana(KanaType.Katakana, "su"),
                                                kanaRepository.GetKana(KanaType.Katakana, "se"),
                                                kanaRepository.GetKana(KanaType.Katakana, "so"),
                                                kanaRepository.GetKana(KanaType.Katakana, "ta"),
                                                kanaRepository.GetKana(KanaType.Katakana, "ti"),
                                                kanaRepository.GetKana(KanaType.Katakana, "tu"),
                                                kanaRepository.GetKana(KanaType.Katakana, "te"),
                                                kanaRepository.GetKana(KanaType.Katakana, "to"),
                                                kanaRepository.GetKana(KanaType.Katakana, "na"),
                                                kanaRepository.GetKana(KanaType.Katakana, "ni"),
                                                kanaRepository.GetKana(KanaType.Katakana, "nu"),
                                                kanaRepository.GetKana(KanaType.Katakana, "ne"),
                                                kanaRepository.GetKana(KanaType.Katakana, "no"),
                                                kanaRepository.GetKana(KanaType.Katakana, "ha"),
                                                kanaRepository.GetKana(KanaType.Katakana, "hi"),
                                                kanaRepository.GetKana(KanaType.Katakana, "hu"),
                                                kanaRepository.GetKana(KanaType.Katakana, "he"),
                                                kanaRepository.GetKana(KanaType.Katakana, "ho")
                                            };

            // Mirrors the hiragana right chart, including the null gaps, so both scripts line up
            // position by position.
            view.KatakanaRightKanaList = new[]
                                             {
                                                 kanaRepository.GetKana(KanaType.Katakana, "ma"),
                                                 kanaRepository.GetKana(KanaType.Katakana, "mi"),
                                                 kanaRepository.GetKana(KanaType.Katakana, "mu"),
                                                 kanaRepository.GetKana(KanaType.Katakana, "me"),
                                                 kanaRepository.GetKana(KanaType.Katakana, "mo"),
                                                 kanaRepository.GetKana(KanaType.Katakana, "ya"),

                                                 null, 

                                                 kanaRepository.GetKana(KanaType.Katakana, "yu"), 

                                                 null, 

                                                 kanaRepository.GetKana(KanaType.Katakana, "yo"),
                                                 kanaRepository.GetKana(KanaType.Katakana, "ra"),
                                                 kanaRepository.GetKana(KanaType.Katakana, "ri"),
                                                 kanaRepository.GetKana(KanaType.Katakana, "ru"),
                                                 kanaRepository.GetKana(KanaType.Katakana, "re"),
                                                 kanaRepository.GetKana(KanaType.Katakana, "ro"),
                                                 kanaRepository.GetKana(KanaType.Katakana, "wa"),

                                                 null, 

                                                 null, 

                                                 null, 

                                                 kanaRepository.GetKana(KanaType.Katakana, "wo"),
                                                 kanaRepository.GetKana(KanaType.Katakana, "n")
                                             };

            // Katakana counterpart of HiraganaExLeftKanaList, with the same 25 keys in the same
            // order.
            view.KatakanaExLeftKanaList = new[]
                                              {
                                                  kanaRepository.GetKana(KanaType.Katakana, "ga"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "gi"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "gu"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "ge"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "go"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "za"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "zi"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "zu"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "ze"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "zo"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "da"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "di"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "du"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "de"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "do"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "ba"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "bi"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "bu"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "be"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "bo"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "pa"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "pi"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "pu"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "pe"),
                                                  kanaRepository.GetKana(KanaType.Katakana, "po")
                                              };
        }

        /// <summary>
        /// All six charts get the same Font instance, so their glyph sizes always match. The font
        /// that they showed before is disposed once none of them uses it.
        /// </summary>
        private void SetKanaFont(Font font)
        {
            // Taken before the field is overwritten, so the old font can still be disposed at the
            // end.
            Font previousFont = kanaFont;
            kanaFont = font;

            view.HiraganaLeftKanaFont = font;
            view.HiraganaRightKanaFont = font;
            view.HiraganaExLeftKanaFont = font;

            view.KatakanaLeftKanaFont = font;
            view.KatakanaRightKanaFont = font;
            view.KatakanaExLeftKanaFont = font;

            // Null on the first call, when no font has been shown yet.
            if (previousFont != null)
                previousFont.Dispose();
        }

        /// <summary>
        /// Turns romaji display on for all six charts together, so the charts never disagree.
        /// </summary>
        private void ShowRomajiLabel()
        {
            view.HiraganaLeftDisplayRomaji = true;
            view.HiraganaRightDisplayRomaji = true;
            view.HiraganaExLeftDisplayRomaji = true;

            view.KatakanaLeftDisplayRomaji = true;
            view.KatakanaRightDisplayRomaji = true;
            view.KatakanaExLeftDisplayRomaji = true;
        }

        /// <summary>
        /// Counterpart of ShowRomajiLabel that sets the same six flags to false.
        /// </summary>
        private void HideRomajiLabel()
        {
            view.HiraganaLeftDisplayRomaji = false;
            view.HiraganaRightDisplayRomaji = false;
            view.HiraganaExLeftDisplayRomaji = false;

            view.KatakanaLeftDisplayRomaji = false;
            view.KatakanaRightDisplayRomaji = false;
            view.KatakanaExLeftDisplayRomaji = false;
        }

        /// <summary>
        /// Reads the checkbox state from the view each time instead of storing it, so the charts
        /// follow whatever view.ShowRomajiChecked reports at the moment of the call.
        /// </summary>
        public void ShowRomajiCheckedChanged()
        {
            if (view.ShowRomajiChecked)
                ShowRomajiLabel();
            else
                HideRomajiLabel();
        }

        /// <summary>
        /// Makes the view visible on screen.
        /// </summary>
        public void ShowView()
        {
            view.DisplayMe();
        }

        /// <summary>
        /// Asks the view to take focus. Unlike ViewClosed, this catches nothing, so any exception
        /// from the view reaches the caller.
        /// </summary>
        public void FocusView()
        {
            view.FocusMe();
        }

        /// <summary>
        /// Passes the close on to the controller. Any exception it throws is shown through
        /// view.DisplayError rather than escaping the close handling.
        /// </summary>
        internal void ViewClosed()
        {
            try
            {
                controller.AnnounceClosed();
            }
            catch (Exception ex)
            {
                view.DisplayError(ex);
            }
        }
    }
}
