/*
 * Defines the dice, the word-length floor, tray jumbling and the score table. A tray is built by
 * taking a random face from each of the sixteen dice and then shuffling those letters with the
 * same random series. One seeded Random therefore yields both the faces and their order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;

namespace Boggle.Net.Model
{
    public static class Game
    {
        public const int MinimumWordLength = 3;

        #region Dice

        public static IEnumerable<string> Dice
        {
            get
            {
                return new[]
                    {
                        "AACIOT", "ABILTY", "ABJMOQ", "ACDEMP", "ACELRS", "ADENVZ", "AHMORS", "BIFORX", "DENOSW",
                        "DKNOTU", "EEFHIY", "EGINTV", "EGKLUY", "EHINPS", "ELPSTU", "GILRUW"
                    };
            }
        }

        #endregion

        public static int MaxQsPerGame
        {
            get
            {
                // Counts Q faces over every die, which for these dice is one; Validate uses it as
                // the upper bound on Qs in a tray.
                return Dice.SelectMany(dice => dice).Count(face => face == 'Q');
            }
        }

        #region Jumbling

        public static char[] SelectLetterFromEachDice(Func<int, int> randomSeries)
        {
            // randomSeries(6) must return 0..5, one index per face of a six-letter die.
            return Dice.Select(dice => dice[randomSeries.Invoke(6)]).ToArray();
        }

        public static char[] SelectJumbledLetters(Func<int, int> randomSeries)
        {
            return SelectLetterFromEachDice(randomSeries).Shuffle(randomSeries);
        }

        public static char[] SelectJumbledLetters(int seed)
        {
            var random = new Random(seed);
            return SelectLetterFromEachDice(random.Next).Shuffle(random.Next);
        }

        #endregion

        #region Scoring

        public static int ScoreLetterCount(int count)
        {
            Contract.Requires<ArgumentOutOfRangeException>(count >= 0);

// ReSharper disable SwitchStatementMissingSomeCases
            switch (count)
// ReSharper restore SwitchStatementMissingSomeCases
            {
                case 3:
                case 4:
                    return 1;
                case 5:
                    return 2;
                case 6:
                    return 3;
                case 7:
                    return 5;
                default:
                    // Lengths 0–2 score nothing and lengths of 8 or more score 11; for example, 5
                    // letters give 2 and 7 give 5.
                    return count >= 8 ? 11 : 0;
            }
        }
        #endregion
    }
}
