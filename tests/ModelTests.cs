/*
 * Unit tests for the model: dice selection by game number, scoring by length, word-list filtering,
 * the tray search and the tray's layout. Word lists are built in memory, and the Q cell reads as
 * the two letters QU.
 */
namespace Boggle.Net.Tests {
    using System;
    using System.IO;
    using System.Linq;
    using Model;
    using Xunit;

    public class ModelTests {
        /// <summary>
        /// Shared with the view-model tests; each line of the text is one candidate word, kept only
        /// if IsWordWithinBounds accepts it.
        /// </summary>
        internal static BasicWordList WordList(string words) {
            var wordList = new BasicWordList();
            wordList.Load(new StringReader(words), BasicWordList.IsWordWithinBounds);
            return wordList;
        }

        [Fact]
        public void SameGameNumberGivesSameTrayWithOneFaceOfEachDie() {
            char[] letters = Game.SelectJumbledLetters(1234);
            Assert.Equal(letters, Game.SelectJumbledLetters(1234));

            // The same series picks the faces before shuffling them.
            char[] faces = Game.SelectLetterFromEachDice(new Random(1234).Next);
            // IndexOf gives -1 if face i is not among the letters of die i.
            Assert.All(Game.Dice.Zip(faces, (die, face) => die.IndexOf(face)), index => Assert.True(index >= 0));
            // Sorting both sides compares them as multisets, so the jumbled tray holds exactly
            // those faces in another order.
            Assert.Equal(faces.OrderBy(letter => letter), letters.OrderBy(letter => letter));
        }

        [Fact]
        public void ScoreDependsOnWordLength() {
            // Lengths 3 and 4 score 1, 5 scores 2, 6 scores 3, 7 scores 5, and 8 or more score 11.
            Assert.Equal(new[] { 0, 0, 0, 1, 1, 2, 3, 5, 11, 11 }, Enumerable.Range(0, 10).Select(Game.ScoreLetterCount));
            Assert.Throws<ArgumentOutOfRangeException>(() => Game.ScoreLetterCount(-1));

            // QUITE: four cells, five letters.
            var tray = new Tray("QITEABCDFGHJKLMN".ToCharArray());
            // Scoring goes by the word's five letters, giving 2 from the table above, where four
            // would give 1.
            Assert.Equal(2, tray.FindAllWordsIn(WordList("QUITE")).Single().Score());
        }

        [Fact]
        public void WordListKeepsUpperCasedWordsOfThreeToSixteenLetters() {
            var wordList = WordList("ab\nabc\nAbsolutely\nabcdefghijklmnop\nabcdefghijklmnopq");

            Assert.True(wordList.ContainsWord("ABC"));
            Assert.True(wordList.ContainsWord("ABSOLUTELY"));
            Assert.True(wordList.ContainsWord("ABCDEFGHIJKLMNOP"));
            Assert.False(wordList.ContainsWord("AB"));
            Assert.False(wordList.ContainsWord("ABCDEFGHIJKLMNOPQ"));
            Assert.False(wordList.ContainsWord("abc"));

            Assert.True(wordList.ContainsWordStartingWith("ZZZZZ"));
            Assert.True(wordList.ContainsWordStartingWith("ABSOLUX"));
            Assert.False(wordList.ContainsWordStartingWith("ABSOLV"));
        }

        [Fact]
        public void FindsEachWordAlongNeighbouringUnrepeatedCells() {
            // Q I T E
            // A B C D
            // F G H J
            // K L M N
            var tray = new Tray("QITEABCDFGHJKLMN".ToCharArray());
            // QIT fails because the Q cell reads QU, TIT needs the single T twice, CAB needs C
            // next to A, and ZOO has no letters here.
            var wordList = WordList("QUIT\nQUITE\nQIT\nBAG\nCAB\nTIT\nZOO");

            var results = tray.FindAllWordsIn(wordList).ToList();

            Assert.Equal(new[] { "BAG", "QUIT", "QUITE" }, results.Select(result => result.Word).OrderBy(word => word));
            Assert.All(results, result => {
                Assert.Equal(result.Word, string.Concat(result.Path.Select(tray.LettersAt)));
                Assert.Equal(result.Path.Length, result.Path.Distinct().Count());
                Assert.All(result.Path.Skip(1).Zip(result.Path, (next, previous) => previous.NeighbouringLocations.Contains(next)),
                    Assert.True);
            });

            // A search left after its first word still pops its path, so the next one starts clean.
            var finder = new WordFinder(tray, wordList);
            finder.WordsFoundStartingAt(new Tray.Location(0, 0)).First();
            // From Q the second search yields QUIT and then QUITE.
            Assert.Equal(new[] { "QUIT", "QUITE" }, finder.WordsFoundStartingAt(new Tray.Location(0, 0)).Select(result => result.Word));

            // A lower-case letter, or a second Q, makes building or searching the tray throw
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new Tray("QITEaBCDFGHJKLMN".ToCharArray()).FindAllWordsIn(wordList));
            Assert.Throws<ArgumentException>(() => new Tray("QITEQBCDFGHJKLMN".ToCharArray()).FindAllWordsIn(wordList));
        }

        [Fact]
        public void TrayFillsRowByRow() {
            var tray = new Tray("ABCDEFGHIJKLMNOP".ToCharArray());

            // Location(1, 2) is column 1 of row 2, index 2×4+1 = 9 in the letters, which is J.
            Assert.Equal('J', tray[new Tray.Location(1, 2)]);
            Assert.Equal(string.Join(Environment.NewLine, "ABCD", "EFGH", "IJKL", "MNOP"), tray.ToRows());
            // A corner has 3 neighbours, a non-corner edge cell 5 and an inner cell 8.
            Assert.Equal(3, new Tray.Location(3, 3).NeighbouringLocations.Count());
            Assert.Equal(5, new Tray.Location(0, 2).NeighbouringLocations.Count());
            Assert.Equal(8, new Tray.Location(2, 1).NeighbouringLocations.Count());
            Assert.Throws<ArgumentException>(() => new Tray("ABCDEFGHIJKLMNO".ToCharArray()));
        }
    }
}
