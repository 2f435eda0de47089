/*
 * Tests the kana repository: the counts and chart-row groups of the built-in set, lookups by
 * alternate romaji, and the refusal of duplicate kana, mixed or non-kana groups, and empty romaji.
 */
using System;
using SelvoTro.KanaPuddle.KanaResource;
using Xunit;

namespace SelvoTro.KanaPuddle.Tests
{
    public class KanaRepositoryTests
    {
        [Fact]
        public void CreateHoldsBothSyllabariesGroupedByChartRow()
        {
            KanaRepository repository = KanaRepository.Create();

            // 71 kana per syllabary gives 142 in all, each syllabary split into 16 chart-row
            // groups.
            Assert.Equal(71, repository.HiraganaCount);
            Assert.Equal(71, repository.KatakanaCount);
            Assert.Equal(142, repository.KanaCount);
            Assert.Equal(16, repository.GetAllHiraganaGroups().Length);
            Assert.Equal(16, repository.GetAllKatakanaGroups().Length);

            // The group sizes add up to KanaCount, so together the groups hold as many kana as the
            // repository.
            int grouped = 0;
            foreach (KanaGroup group in repository.GetAllKanaGroups())
                grouped += group.Count;
            Assert.Equal(repository.KanaCount, grouped);

            // Group index 3 is the katakana ta row. Its entry at index 2 is the kana that GetKana
            // finds by "tu", yet its Romaji reads "tsu".
            KanaGroup taRow = repository.GetAllKatakanaGroups()[3];
            Assert.Equal("Katakana ta", taRow.Name);
            Assert.Same(repository.GetKana(KanaType.Katakana, "tu"), taRow[2]);
            Assert.Equal(0x30C4, taRow[2].Id);
            Assert.Equal("tsu", taRow[2].Romaji);

            // Both "zi" and "di" lead to a hiragana whose romaji is "ji".
            Assert.Equal("ji", repository.GetKana(KanaType.Hiragana, "zi").Romaji);
            Assert.Equal("ji", repository.GetKana(KanaType.Hiragana, "di").Romaji);
            // ContainsRomaji finds "shi" but gives false for "si" in katakana, while GetKana above
            // accepted the alternate "tu".
            Assert.True(repository.ContainsRomaji(KanaType.Hiragana, "shi"));
            Assert.False(repository.ContainsRomaji(KanaType.Katakana, "si"));
        }

        [Fact]
        public void AddKanaRefusesADuplicateIdOrName()
        {
            KanaRepository repository = new KanaRepository();
            repository.AddKana(new Kana(0x3042, KanaType.Hiragana, "a", "a"));

            // The first call repeats an existing id; the second uses a new id with an existing
            // name in the same syllabary. The katakana kana that follows, with the same romaji and
            // name, is accepted, giving a count of 2.
            Assert.Throws<KanaRepositoryException>(() => repository.AddKana(new Kana(0x3042, KanaType.Hiragana, "a", "other")));
            Assert.Throws<KanaRepositoryException>(() => repository.AddKana(new Kana(0x3044, KanaType.Hiragana, "i", "a")));
            repository.AddKana(new Kana(0x30A2, KanaType.Katakana, "a", "a"));
            Assert.Equal(2, repository.KanaCount);
        }

        [Fact]
        public void AddKanaGroupRefusesMixedOrNonKanaGroups()
        {
            KanaRepository repository = new KanaRepository();
            KanaGroup mixed = new KanaGroup("mixed", new[]
            {
                new Kana(0x3042, KanaType.Hiragana, "a", "a"), new Kana(0x30A2, KanaType.Katakana, "a", "a")
            });
            KanaGroup notKana = new KanaGroup("latin", new[] { new Kana(0x41, KanaType.NotKana, "a", "a") });

            // After both refusals the repository is still empty: a refused group adds none of its
            // kana.
            Assert.Throws<ArgumentException>(() => repository.AddKanaGroup(mixed));
            Assert.Throws<ArgumentException>(() => repository.AddKanaGroup(notKana));
            Assert.Equal(0, repository.KanaCount);
            Assert.Empty(repository.GetAllKanaGroups());
        }

        [Fact]
        public void ContainsRomajiRefusesAnEmptyRomaji()
        {
            KanaRepository repository = KanaRepository.Create();

            // Both the untyped and the typed overloads throw ArgumentException for an empty
            // romaji.
            Assert.Throws<ArgumentException>(() => repository.ContainsRomaji(""));
            Assert.Throws<ArgumentException>(() => repository.ContainsRomaji(KanaType.Katakana, ""));
        }
    }
}
