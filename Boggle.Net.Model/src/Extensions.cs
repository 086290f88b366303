/*
 * Helpers for shuffling letters, checking a tray, expanding Q to QU, finding words and scoring
 * them. FindAllWordsIn runs one search per tray cell in parallel, with a new WordFinder for each,
 * since a finder keeps one mutable path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;

namespace Boggle.Net.Model
{
    public static class Extensions
    {
        /// <summary>
        /// Fisher–Yates shuffle done in place, returning the same array; nextInSeries(n) must
        /// return a value in [0, n). For three items it swaps index 2 with a draw from 0..2, then
        /// index 1 with 0..1, then index 0 with itself.
        /// </summary>
        public static T[] Shuffle<T>(this T[] t, Func<int, int> nextInSeries)
        {
            Contract.Requires<ArgumentNullException>(t != null);
            Contract.Requires<ArgumentNullException>(nextInSeries != null);

            var length = t.Length;

            while (length > 0)
            {
                var random = nextInSeries(length--);

                var swap = t[length];
                t[length] = t[random];
                t[random] = swap;
            }

            return t;
        }

        public static string AsString(this IEnumerable<Tray.Location> path, string delimiter = ", ")
        {
            return string.Join(delimiter, path.Select(location => location.ToString()));
        }

        [Pure]
        public static bool Validate(this Tray tray)
        {
            Contract.Requires<ArgumentNullException>(tray != null);

            var allAlphabetic = tray.AllLetters.All(letter => char.IsLetter(letter) && char.IsUpper(letter));
            return allAlphabetic && tray.AllLetters.Count(letter => letter == 'Q') <= Game.MaxQsPerGame;
        }

        public static string LettersAt(this Tray tray, Tray.Location location)
        {
            var letter = tray.LetterAt(location);

            // fudge for Qu boggle letters
            return letter == 'Q' ? "QU" : letter.ToString(CultureInfo.InvariantCulture);
        }

        public static IEnumerable<SearchResult> FindAllWordsIn(this Tray tray, IWordList wordList)
        {
            Contract.Requires<ArgumentException>(tray.Validate());
            Contract.Requires<ArgumentNullException>(wordList != null);

            // PLINQ gives no result order, and a word found along several paths is reported once
            // per path.
            return tray.AllLocations.AsParallel().SelectMany(
                location => new WordFinder(tray, wordList).WordsFoundStartingAt(location));
        }

        public static string ToRows(this Tray tray)
        {
            Contract.Requires<ArgumentException>(tray.Validate());

            // AllLocations is row-major, so grouping by Row keeps rows and letters in order; a Q
            // shows as Q here, not QU.
            var rows = tray.AllLocations.GroupBy(location => location.Row)
                           .Select(
                               rowLocations =>
                               string.Concat(rowLocations.Select(tray.LetterAt))).ToArray();

            return string.Join(Environment.NewLine, rows);
        }

        public static int Score(this SearchResult result)
        {
            Contract.Requires<ArgumentNullException>(result != null);
            // Counts letters, not cells: "QUIT" spelled from three cells scores as four letters,
            // which is one point.
            return Game.ScoreLetterCount(result.Word.Length);
        }
    }
}
