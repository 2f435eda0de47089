using System.Collections.Generic;

namespace SelvoTro.KanaPuddle.KanaResource
{
    /// <summary>
    /// Store of kana and kana groups, queried by type, name, id and romaji. The two Compare methods
    /// match Comparison&lt;Kana&gt;, so they can be passed to Array.Sort.
    /// </summary>
    public interface IKanaRepository
    {
        void Clear();

        /// <summary>
        /// There are two AddRange overloads: this one takes single kana, the one below takes
        /// groups.
        /// </summary>
        void AddRange(IEnumerable<Kana> items);
        void AddKana(Kana kana);
        void AddRange(IEnumerable<KanaGroup> items);
        void AddKanaGroup(KanaGroup kanaGroup);

        int KanaCount { get; }
        
        /// <summary>
        /// The number of hiragana in the repository. The Unicode interval for hiragana is [0x3040, 0x309F].
        /// </summary>
        int HiraganaCount { get; }
        
        /// <summary>
        /// The number of katakana in the repository. The Unicode interval for katakana is [0x30A0, 0x30FF]
        /// </summary>
        int KatakanaCount { get; }

        string[] GetAllKanaAsStrings();

        Kana[] GetAllHiragana();

        Kana[] GetAllKatakana();

        Kana[] GetAllKana();


        /// <summary>
        /// Get Kana by name.
        /// </summary>
        /// <param name="kanaType">The type of the Kana. Make sure that this paramater matches the type of the Kana that is being requested.</param>
        /// <param name="name">The name of the Kana that is being request in the current InvariantCulture.</param>
        Kana GetKana(KanaType kanaType, string name);

        /// <summary>
        /// Looks a kana up by numeric id instead of by type and name.
        /// </summary>
        Kana GetKana(int id);


        /// <summary>
        /// Get all group of Kana. The Kana not included in any group will be returned in the NoGroup container.
        /// </summary>
        /// <returns>Returns a list of groups of Kana.</returns>
        KanaGroup[] GetAllKanaGroups();

        KanaGroup[] GetAllHiraganaGroups();

        KanaGroup[] GetAllKatakanaGroups();

        bool ContainsRomaji(string romaji);

        /// <summary>
        /// Limits the romaji lookup to one KanaType.
        /// </summary>
        bool ContainsRomaji(KanaType kanaType, string romaji);

        /// <summary>
        /// Compare the Kana based on their Unicode code.
        /// </summary>
        /// <param name="kana1">First kana to compare.</param>
        /// <param name="kana2">Second kana to compare.</param>
        /// <returns>Returns 0 if the Kana are identical. Returns negative if kana1 should come before kana2. Returns positive if kana1 must come after kana2 number.</returns>
        int CompareKanaByUnicodeCode(Kana kana1, Kana kana2);

        /// <summary>
        /// Compare the Kana based on their order in the Unicode code set.
        /// </summary>
        /// <param name="kana1">First kana to compare.</param>
        /// <param name="kana2">Second kana to compare.</param>
        /// <returns>Returns 0 if the Kana are identical. Returns negative if kana1 should come before kana2. Returns positive if kana1 must come after kana2.</returns>
        int CompareKanaByNormalOrder(Kana kana1, Kana kana2);
    }

    /// <summary>
    /// NotKana is the zero value, so an unset KanaType means "not kana".
    /// </summary>
    public enum KanaType
    {
        NotKana = 0,
        Hiragana = 1,
        Katakana = 2
    }
}
