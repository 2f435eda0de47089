using System.Collections.Generic;

namespace SelvoTro.KanaPuddle.KanaResource
{
    /// <summary>
    /// Builds the basic and the voiced kana of both syllabaries, one group for each row of the
    /// chart. A kana's id is its code point; the katakana of a sound lies 0x60 above its hiragana.
    /// </summary>
    internal class KanaFactory : IKanaFactory
    {
        private const int KATAKANA_OFFSET = 0x60;

        /// <summary>
        /// The hiragana code points of each chart row, in reading order.
        /// </summary>
        private static readonly int[][] rowCodes =
        {
            new[] { 0x3042, 0x3044, 0x3046, 0x3048, 0x304A },
            new[] { 0x304B, 0x304D, 0x304F, 0x3051, 0x3053 },
            new[] { 0x3055, 0x3057, 0x3059, 0x305B, 0x305D },
            new[] { 0x305F, 0x3061, 0x3064, 0x3066, 0x3068 },
            new[] { 0x306A, 0x306B, 0x306C, 0x306D, 0x306E },
            new[] { 0x306F, 0x3072, 0x3075, 0x3078, 0x307B },
            new[] { 0x307E, 0x307F, 0x3080, 0x3081, 0x3082 },
            new[] { 0x3084, 0x3086, 0x3088 },
            new[] { 0x3089, 0x308A, 0x308B, 0x308C, 0x308D },
            new[] { 0x308F, 0x3092 },
            new[] { 0x3093 },
            new[] { 0x304C, 0x304E, 0x3050, 0x3052, 0x3054 },
            new[] { 0x3056, 0x3058, 0x305A, 0x305C, 0x305E },
            new[] { 0x3060, 0x3062, 0x3065, 0x3067, 0x3069 },
            new[] { 0x3070, 0x3073, 0x3076, 0x3079, 0x307C },
            new[] { 0x3071, 0x3074, 0x3077, 0x307A, 0x307D }
        };

        /// <summary>
        /// The names of the kana in rowCodes, position by position. A row's group is named after
        /// its first kana.
        /// </summary>
        private static readonly string[][] rowNames =
        {
            new[] { "a", "i", "u", "e", "o" },
            new[] { "ka", "ki", "ku", "ke", "ko" },
            new[] { "sa", "si", "su", "se", "so" },
            new[] { "ta", "ti", "tu", "te", "to" },
            new[] { "na", "ni", "nu", "ne", "no" },
            new[] { "ha", "hi", "hu", "he", "ho" },
            new[] { "ma", "mi", "mu", "me", "mo" },
            new[] { "ya", "yu", "yo" },
            new[] { "ra", "ri", "ru", "re", "ro" },
            new[] { "wa", "wo" },
            new[] { "n" },
            new[] { "ga", "gi", "gu", "ge", "go" },
            new[] { "za", "zi", "zu", "ze", "zo" },
            new[] { "da", "di", "du", "de", "do" },
            new[] { "ba", "bi", "bu", "be", "bo" },
            new[] { "pa", "pi", "pu", "pe", "po" }
        };

        /// <summary>
        /// The romaji of the names that are not read as they are written; every other kana's
        /// romaji is its name. Kana that sound alike share a romaji.
        /// </summary>
        private static readonly Dictionary<string, string> romajiByName = new Dictionary<string, string>
        {
            { "si", "shi" },
            { "ti", "chi" },
            { "tu", "tsu" },
            { "hu", "fu" },
            { "zi", "ji" },
            { "di", "ji" },
            { "du", "zu" }
        };

        public Kana[] CreateAllKana()
        {
            List<Kana> list = new List<Kana>(CreateHiragana());
            list.AddRange(CreateKatakana());
            return list.ToArray();
        }

        public Kana[] CreateHiragana()
        {
            return Flatten(CreateHiraganaGrouped());
        }

        public Kana[] CreateKatakana()
        {
            return Flatten(CreateKatakanaGrouped());
        }

        public KanaGroup[] CreateAllKanaGrouped()
        {
            List<KanaGroup> list = new List<KanaGroup>(CreateHiraganaGrouped());
            list.AddRange(CreateKatakanaGrouped());
            return list.ToArray();
        }

        public KanaGroup[] CreateHiraganaGrouped()
        {
            return CreateGrouped(KanaType.Hiragana, 0, "Hiragana");
        }

        public KanaGroup[] CreateKatakanaGrouped()
        {
            return CreateGrouped(KanaType.Katakana, KATAKANA_OFFSET, "Katakana");
        }

        private static KanaGroup[] CreateGrouped(KanaType kanaType, int codeOffset, string typeName)
        {
            KanaGroup[] groups = new KanaGroup[rowCodes.Length];

            for (int row = 0; row < rowCodes.Length; row++)
            {
                Kana[] kanaList = new Kana[rowCodes[row].Length];

                for (int i = 0; i < kanaList.Length; i++)
                {
                    string name = rowNames[row][i];
                    string romaji = romajiByName.ContainsKey(name) ? romajiByName[name] : name;

                    kanaList[i] = new Kana(rowCodes[row][i] + codeOffset, kanaType, romaji, name);
                }

                groups[row] = new KanaGroup(string.Format("{0} {1}", typeName, rowNames[row][0]), kanaList);
            }

            return groups;
        }

        private static Kana[] Flatten(KanaGroup[] groups)
        {
            List<Kana> list = new List<Kana>();

            foreach (KanaGroup group in groups)
                list.AddRange(group);

            return list.ToArray();
        }
    }
}
