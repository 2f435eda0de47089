/*
 * View contract for the kana table window. Most properties are write-only, so callers push kana
 * lists, fonts and romaji flags for hiragana and katakana, each split into Left, Right and ExLeft
 * panels. ShowRomajiChecked can also be read back. GetGraphics returns a Graphics from the view,
 * FocusMe and DisplayMe focus and show it, and the Display methods report errors and messages.
 */
using System;
using System.Drawing;
using SelvoTro.KanaPuddle.KanaResource;

namespace SelvoTro.KanaPuddle.UI
{
    internal interface IKanaTableView
    {
        // Messages
        void DisplayError(Exception ex);
        void DisplayErrorMessage(string message);
        void DisplayMessage(string message);

        // General Properties
        bool ShowRomajiChecked { get; set; }

        // Hiragana Properties
        Kana[] HiraganaLeftKanaList { set; }
        Kana[] HiraganaRightKanaList { set; }
        Kana[] HiraganaExLeftKanaList { set; }
        Font HiraganaLeftKanaFont { set; }
        Font HiraganaRightKanaFont { set; }
        Font HiraganaExLeftKanaFont { set; }
        bool HiraganaLeftDisplayRomaji { set; }
        bool HiraganaRightDisplayRomaji { set; }
        bool HiraganaExLeftDisplayRomaji { set; }

        // Katakana Properties
        Kana[] KatakanaLeftKanaList { set; }
        Kana[] KatakanaRightKanaList { set; }
        Kana[] KatakanaExLeftKanaList { set; }
        Font KatakanaLeftKanaFont { set; }
        Font KatakanaRightKanaFont { set; }
        Font KatakanaExLeftKanaFont { set; }
        bool KatakanaLeftDisplayRomaji { set; }
        bool KatakanaRightDisplayRomaji { set; }
        bool KatakanaExLeftDisplayRomaji { set; }

        Graphics GetGraphics();
        void FocusMe();
        void DisplayMe();
    }
}
