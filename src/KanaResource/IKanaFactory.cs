/*
 * Builds Kana arrays in three sets (all kana, hiragana only or katakana only), either flat or
 * grouped as KanaGroup arrays.
 */
namespace SelvoTro.KanaPuddle.KanaResource
{
    internal interface IKanaFactory
    {
        Kana[] CreateAllKana();
        Kana[] CreateHiragana();
        Kana[] CreateKatakana();

        KanaGroup[] CreateAllKanaGrouped();
        KanaGroup[] CreateHiraganaGrouped();
        KanaGroup[] CreateKatakanaGrouped();
    }
}
