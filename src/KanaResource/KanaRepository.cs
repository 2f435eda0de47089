/*
 * Stores hiragana and katakana in per-script lists that keep insertion order. Beside them are
 * dictionaries for lookup by Id, by name within a script, and by romaji, where one romaji may map
 * to several kana. Every way in (the constructor, AddKana, both AddRange overloads, group adds and
 * the Create factories) ends in addKana, which rejects duplicates and then writes the kana into
 * every index of its script. Groups are kept in separate per-script lists, readers return copies
 * or single lookups, and Clear empties everything together.
 */
using System;
using System.Collections.Generic;

using SelvoTro.KanaPuddle.Properties;

namespace SelvoTro.KanaPuddle.KanaResource
{
    public class KanaRepository : IKanaRepository
    {
        private List<Kana> hiraganaList;
        private List<Kana> katakanaList;

        /// <summary>
        /// Ids are unique across both scripts because hiragana and katakana share this one
        /// dictionary; names are unique only within a script.
        /// </summary>
        private Dictionary<int, Kana> allKanaById;
        private Dictionary<string, Kana> hiraganaByName;
        private Dictionary<string, Kana> katakanaByName;
        /// <summary>
        /// Each romaji key holds a list because several kana of one script may share a romaji; the
        /// list keeps them in insertion order.
        /// </summary>
        private Dictionary<string, List<Kana>> hiraganaByRomaji;
        private Dictionary<string, List<Kana>> katakanaByRomaji;

        private List<KanaGroup> hiraganaGroups;
        private List<KanaGroup> katakanaGroups;

        public KanaRepository()
            : this(null)
        {
        }

        public KanaRepository(IEnumerable<Kana> items)
        {
            allKanaById = new Dictionary<int, Kana>();
            hiraganaByName = new Dictionary<string, Kana>();
            katakanaByName = new Dictionary<string, Kana>();

            hiraganaList = new List<Kana>();
            katakanaList = new List<Kana>();

            hiraganaByRomaji = new Dictionary<string, List<Kana>>();
            katakanaByRomaji = new Dictionary<string, List<Kana>>();

            hiraganaGroups = new List<KanaGroup>();
            katakanaGroups = new List<KanaGroup>();

            if (items != null)
            {
                foreach (Kana kana in items)
                    addKana(kana);
            }
        }

        /// <summary>
        /// Fills a new repository from the groups of a new KanaFactory. A null array from the
        /// factory yields an empty repository rather than an error.
        /// </summary>
        internal static KanaRepository Create()
        {
            KanaRepository repository = new KanaRepository();

            KanaGroup[] kanaGroupArray = new KanaFactory().CreateAllKanaGrouped();
            if (kanaGroupArray != null)
            {
                // Groups go in through AddRange, so null groups are skipped and every kana is
                // checked for duplicates by addKana.
                repository.AddRange(kanaGroupArray);
            }

            return repository;
        }

        /// <summary>
        /// Same as Create(), but uses the factory passed by the caller.
        /// </summary>
        internal static KanaRepository Create(IKanaFactory kanaFactory)
        {
            if (kanaFactory == null)
                throw new ArgumentNullException("kanaFactory");

            KanaRepository repository = new KanaRepository();

            KanaGroup[] kanaGroupArray = kanaFactory.CreateAllKanaGrouped();
            if (kanaGroupArray != null)
            {
                repository.AddRange(kanaGroupArray);
            }

            return repository;
        }

        /// <summary>
        /// All nine collections are emptied together so that counts, lookups and lists stay in
        /// step. Emptying only some would let lookups find kana that the lists and counts no longer
        /// hold.
        /// </summary>
        public void Clear()
        {
            hiraganaByRomaji.Clear();
            katakanaByRomaji.Clear();

            hiraganaByName.Clear();
            katakanaByName.Clear();
            allKanaById.Clear();

            hiraganaList.Clear();
            katakanaList.Clear();

            hiraganaGroups.Clear();
            katakanaGroups.Clear();
        }

        #region Kana items...

        /// <summary>
        /// Adds several Kana items an the specified order.
        /// </summary>
        public void AddRange(IEnumerable<Kana> items)
        {
            if (items == null)
                throw new ArgumentNullException("items");

            // Null entries are skipped silently. A duplicate stops the loop with
            // KanaRepositoryException, and the kana added before it stay in the repository.
            foreach (Kana kana in items)
            {
                if (kana != null)
                    addKana(kana);
            }
        }

        public void AddKana(Kana kana)
        {
            if (kana == null)
                throw new ArgumentNullException("kana");

            addKana(kana);
        }

        private void addKana(Kana kana)
        {
            // Both checks come before any insert, so a kana rejected for a duplicate Id or name
            // leaves every index unchanged. For example, a katakana whose Id equals an existing
            // hiragana's Id fails the shared id check even if its name is new among katakana.
            switch (kana.Type)
            {
                case KanaType.Hiragana:
                    // If a kana with the same internal id already exists, throw exception.
                    if (allKanaById.ContainsKey(kana.Id))
                        throw new KanaRepositoryException(String.Format(Resources.Ex_Rep_KanaIdExists, kana.Id));

                    // If another hiragana with the same name exists, throw exception. Every
                    // hiragana must have a different name.
                    if (hiraganaByName.ContainsKey(kana.Name))
                        throw new KanaRepositoryException(String.Format(Resources.Ex_Rep_HiraganaNameExists, kana.Name));

                    allKanaById.Add(kana.Id, kana);

                    hiraganaByName.Add(kana.Name, kana);

                    // The romaji list is created on first use. A second hiragana with the same
                    // romaji is appended to it, not rejected.
                    if (!hiraganaByRomaji.ContainsKey(kana.Romaji))
                        hiraganaByRomaji.Add(kana.Romaji, new List<Kana>());
                    hiraganaByRomaji[kana.Romaji].Add(kana);

                    hiraganaList.Add(kana);
                    break;

                case KanaType.Katakana:
                    // If a kana with the same internal id already exists, throw exception.
                    if (allKanaById.ContainsKey(kana.Id))
                        throw new KanaRepositoryException(String.Format(Resources.Ex_Rep_KanaIdExists, kana.Id));

                    // If another katakana with the same name exists, throw exception. Every
                    // katakana must have a different name.
                    if (katakanaByName.ContainsKey(kana.Name))
                        throw new KanaRepositoryException(String.Format(Resources.Ex_Rep_KatakanaNameExists, kana.Name));

                    allKanaById.Add(kana.Id, kana);

                    katakanaByName.Add(kana.Name, kana);

                    if (!katakanaByRomaji.ContainsKey(kana.Romaji))
                        katakanaByRomaji.Add(kana.Romaji, new List<Kana>());
                    katakanaByRomaji[kana.Romaji].Add(kana);

                    katakanaList.Add(kana);
                    break;

                // Any other type, such as NotKana, is refused here.
                default:
                    throw new ArgumentException(Resources.Ex_InvalidKanaType, "kana");
            }
        }

        #endregion

        #region Group of Kana...

        public void AddRange(IEnumerable<KanaGroup> items)
        {
            if (items == null)
                throw new ArgumentNullException("items");

            // Null groups are skipped, and each group goes straight to addKanaGroup, so the
            // emptiness and same-type checks of AddKanaGroup do not run here. Each kana is still
            // checked by addKana against its own Type.
            foreach (KanaGroup kanaGroup in items)
            {
                if (kanaGroup != null)
                    addKanaGroup(kanaGroup);
            }
        }

        public void AddKanaGroup(KanaGroup kanaGroup)
        {
            if (kanaGroup == null) throw new ArgumentNullException("kanaGroup");
            if (kanaGroup.Count == 0) throw new ArgumentException("The group contains no kana.", "kanaGroup");


            // pentru a introduce un grup in repository trebuie sa fie in indeplinite urmatoarele conditii:
            // - toate Kana in grup trebuie sa fie de acelasi tip
            // - tipul lor sa fie hiragana sau katakana, grupuri de NotKana nu se admit
            // - grupul sa nu fie null
            // - grupul sa contina cel putin un elemnt
            // - niciun element din grup sa nu fie null

            KanaType kanaType = kanaGroup[0].Type;

            // The loop runs before the type test, so the single check on kanaType below then
            // covers every kana in the group.
            foreach (Kana kana in kanaGroup)
            {
                if (kana == null)
                {
                    throw new ArgumentException(
                        "The group cannot be added to the repository because it contains null items.", "kanaGroup");
                }

                if (kana.Type != kanaType)
                {
                    throw new ArgumentException(
                        "The group cannot be added to the repository because it contains kana of different types.",
                        "kanaGroup");
                }
            }

            if (kanaType != KanaType.Hiragana && kanaType != KanaType.Katakana)
            {
                throw new ArgumentException(
                    "The group cannot be added to the repository because it contains invalid type of kana.",
                    "kanaGroup");
            }


            addKanaGroup(kanaGroup);
        }

        private void addKanaGroup(KanaGroup kanaGroup)
        {
            // The group is filed by its first kana's type. Each kana is then added through addKana
            // in group order, which also fixes its position in the script's list and so its normal
            // sort order.
            KanaType type = kanaGroup[0].Type;

            switch (type)
            {
                case KanaType.Hiragana:
                    hiraganaGroups.Add(kanaGroup);

                    foreach (Kana kana in kanaGroup)
                        addKana(kana);
                    break;

                case KanaType.Katakana:
                    katakanaGroups.Add(kanaGroup);

                    foreach (Kana kana in kanaGroup)
                        addKana(kana);
                    break;

                default:
                    throw new ArgumentException("Invalid kana type in the kana group.", "kanaGroup");
            }
        }

        #endregion

        #region Counters...

        /// <summary>
        /// Counts both scripts. It equals HiraganaCount plus KatakanaCount because each stored kana
        /// goes into the id dictionary and into exactly one script list.
        /// </summary>
        public int KanaCount
        {
            get { return allKanaById.Count; }
        }

        public int HiraganaCount
        {
            get { return hiraganaList.Count; }
        }

        public int KatakanaCount
        {
            get { return katakanaList.Count; }
        }

        #endregion

        #region Information retrieval...

        public string[] GetAllKanaAsStrings()
        {
            // Hiragana come first, then katakana, each in insertion order.
            string[] list = new string[hiraganaList.Count + katakanaList.Count];

            int i = 0;

            // Each Id is taken as a Unicode code point. ConvertFromUtf32 gives a two-char string
            // above 0xFFFF and throws for surrogate or out-of-range values.
            for (; i < hiraganaList.Count; i++)
                list[i] = Char.ConvertFromUtf32(hiraganaList[i].Id);

            // After the first loop, i equals the hiragana count and serves as the offset. With 3
            // hiragana and 2 katakana, the katakana land at indexes 3 and 4.
            for (int j = 0; j < katakanaList.Count; j++)
                list[i + j] = Char.ConvertFromUtf32(katakanaList[j].Id);

            return list;
        }

        /// <summary>
        /// ToArray builds a new array on each call, so callers can reorder it without affecting the
        /// repository; the Kana objects themselves are shared.
        /// </summary>
        public Kana[] GetAllHiragana()
        {
            return hiraganaList.ToArray();
        }

        public Kana[] GetAllKatakana()
        {
            return katakanaList.ToArray();
        }

        public Kana[] GetAllKana()
        {
            Kana[] hiraganaArray = hiraganaList.ToArray();
            Kana[] katakanaArray = katakanaList.ToArray();

            Kana[] array = new Kana[hiraganaArray.Length + katakanaArray.Length];

            Array.Copy(hiraganaArray, array, hiraganaArray.Length);
            // The katakana copy starts at destination index hiraganaArray.Length, giving the same
            // hiragana-then-katakana order as GetAllKanaAsStrings.
            Array.Copy(katakanaArray, 0, array, hiraganaArray.Length, katakanaArray.Length);

            return array;
        }

        public Kana GetKana(KanaType kanaType, string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            // Any type other than Hiragana or Katakana falls out of the switch and returns null,
            // as does a name absent from that script.
            switch (kanaType)
            {
                case KanaType.Hiragana:
                    if (hiraganaByName.ContainsKey(name))
                        return hiraganaByName[name];
                    break;

                case KanaType.Katakana:
                    if (katakanaByName.ContainsKey(name))
                        return katakanaByName[name];
                    break;
            }

            return null;
        }

        public Kana GetKana(int id)
        {
            if (allKanaById.ContainsKey(id))
                return allKanaById[id];

            return null;
        }

        #endregion

        #region Information retrieval (group of Kana)...

        /// <summary>
        /// Returns the list of all Kana group introduced in this repository.
        /// </summary>
        public KanaGroup[] GetAllKanaGroups()
        {
            KanaGroup[] hiraganaArray = hiraganaGroups.ToArray();
            KanaGroup[] katakanaArray = katakanaGroups.ToArray();

            KanaGroup[] array = new KanaGroup[hiraganaArray.Length + katakanaArray.Length];

            // Hiragana groups come first, then katakana groups, each in the order they were added.
            Array.Copy(hiraganaArray, array, hiraganaArray.Length);
            Array.Copy(katakanaArray, 0, array, hiraganaArray.Length, katakanaArray.Length);

            return array;
        }

        public KanaGroup[] GetAllHiraganaGroups()
        {
            return hiraganaGroups.ToArray();
        }

        public KanaGroup[] GetAllKatakanaGroups()
        {
            return katakanaGroups.ToArray();
        }

        #endregion

        public bool ContainsRomaji(string romaji)
        {
            if (romaji == null)
                throw new ArgumentNullException("romaji");

            // An empty string is refused rather than reported as absent; the result is true when
            // either script has that romaji.
            if (romaji.Length == 0)
                throw new ArgumentException(Resources.Ex_RomajiIsEmptyString, "romaji");

            return hiraganaByRomaji.ContainsKey(romaji) || katakanaByRomaji.ContainsKey(romaji);
        }

        public bool ContainsRomaji(KanaType kanaType, string romaji)
        {
            if (romaji == null)
                throw new ArgumentNullException("romaji");

            if (romaji.Length == 0)
                throw new ArgumentException(Resources.Ex_RomajiIsEmptyString, "romaji");

            // Unlike GetKana, an unsupported kanaType throws here instead of giving a negative
            // answer.
            switch (kanaType)
            {
                case KanaType.Hiragana:
                    return hiraganaByRomaji.ContainsKey(romaji);

                case KanaType.Katakana:
                    return katakanaByRomaji.ContainsKey(romaji);

                default:
                    throw new ArgumentException(Resources.Ex_InvalidKanaType, "kanaType");
            }
        }

        /// <summary>
        /// Orders by Id. The signature matches Comparison&lt;Kana&gt;, so it can be passed to
        /// List&lt;Kana&gt;.Sort.
        /// </summary>
        public int CompareKanaByUnicodeCode(Kana kana1, Kana kana2)
        {
            return kana1.Id.CompareTo(kana2.Id);
        }

        public int CompareKanaByNormalOrder(Kana kana1, Kana kana2)
        {
            // Kana of different types are ordered by the underlying values of KanaType. Only when
            // the types match does insertion position decide.
            int result = kana1.Type.CompareTo(kana2.Type);
            if (result == 0)
            {
                switch (kana1.Type)
                {
                    case KanaType.NotKana:
                        return 0;

                    case KanaType.Hiragana:
                        // IndexOf searches linearly and gives -1 for a kana not in the list, so
                        // such a kana sorts before every stored one. Example: with hiragana added
                        // as a, i, u, comparing u with i gives 2 against 1, a positive result.
                        int i1 = hiraganaList.IndexOf(kana1);
                        int i2 = hiraganaList.IndexOf(kana2);
                        return i1.CompareTo(i2);

                    case KanaType.Katakana:
                        int j1 = katakanaList.IndexOf(kana1);
                        int j2 = katakanaList.IndexOf(kana2);
                        return j1.CompareTo(j2);

                    default:
                        return 0;
                }
            }
            else
            {
                return result;
            }
        }
    }
}
