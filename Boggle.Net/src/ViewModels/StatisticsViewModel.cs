/*
 * Summarizes a finished search: counts every play, counts distinct words, and totals the best
 * score reachable by scoring each word once.
 */
namespace Boggle.Net.ViewModels {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using Model;

    public class StatisticsViewModel {
        public StatisticsViewModel(ICollection<AcceptablePlay> wordList, TimeSpan searchTime) {
            Contract.Requires<ArgumentNullException>(wordList != null);
            Contract.Requires<ArgumentException>(searchTime >= TimeSpan.Zero);

            // Grouping by word merges plays that spell the same word along different paths; since
            // Score depends only on word length, each group's Max is that word's single score.
            List<IGrouping<string, AcceptablePlay>> playGroups = wordList
                .GroupBy(result => result.Word)
                .ToList();
            SearchTime = searchTime;
            TotalWords = wordList.Count;
            TotalDistinctWords = playGroups.Count;
            MaximumScore = playGroups.Sum(
                candidates => candidates.Max(play => play.Score));
        }

        public TimeSpan SearchTime { get; private set; }
        public int MaximumScore { get; private set; }
        public int TotalWords { get; private set; }
        public int TotalDistinctWords { get; private set; }
    }
}
