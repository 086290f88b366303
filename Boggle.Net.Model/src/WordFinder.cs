/*
 * Depth-first search of a tray for listed words. From a start cell it grows a path through
 * adjacent, unused cells and spells the path with Q read as QU. It yields a result each time the
 * spelled string is a listed word. All recursion shares one path list that each step pushes onto
 * and pops from, which is why FindAllWordsIn gives each start cell its own finder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;

namespace Boggle.Net.Model
{
    public sealed class SearchResult
    {
        /// <summary>
        /// Only the search builds results. Path has one entry per cell, so it is shorter than Word
        /// when a cell reads QU.
        /// </summary>
        internal SearchResult(Tray.Location[] path, string word)
        {
            Contract.Requires<ArgumentNullException>(path != null);
            Contract.Requires<ArgumentException>(!string.IsNullOrEmpty(word));

            Path = path;
            Word = word;
        }

        public Tray.Location[] Path { get; private set; }
        public string Word { get; private set; }
    }

    public sealed class WordFinder
    {
        private readonly List<Tray.Location> _searchPath;
        private readonly Tray _tray;
        private readonly IWordList _wordList;

        public WordFinder(Tray tray, IWordList wordList)
        {
            Contract.Requires<ArgumentNullException>(tray != null);
            Contract.Requires<ArgumentNullException>(wordList != null);

            // No cell repeats, so sixteen cells bound the path.
            _searchPath = new List<Tray.Location>(Tray.Capacity);
            _wordList = wordList;
            _tray = tray;
        }

        public IEnumerable<SearchResult> WordsFoundStartingAt(Tray.Location location)
        {
            Contract.Requires<ArgumentNullException>(location != null);

            return WordsFoundEndingAt(location);
        }

        /// <summary>
        /// Depth-first step. It pushes the location, reports a word of at least three cells,
        /// recurses into unvisited neighbours while the prefix can still grow, then pops, even when
        /// the enumeration stops early.
        /// </summary>
        private IEnumerable<SearchResult> WordsFoundEndingAt(Tray.Location location)
        {
            _searchPath.Add(location);
            try
            {
                var searchWord = string.Concat(_searchPath.Select(searchLocation => _tray.LettersAt(searchLocation)));

                if (_searchPath.Count >= Game.MinimumWordLength && _wordList.ContainsWord(searchWord))
                    yield return new SearchResult(_searchPath.ToArray(), searchWord);

                // Stops at sixteen cells, when nothing is left to visit, and prunes only when the
                // word list rules out the current prefix.
                if (_searchPath.Count < Tray.Capacity && _wordList.ContainsWordStartingWith(searchWord))
                    foreach (var searchResult in
                        location.NeighbouringLocations.Except(_searchPath).SelectMany(WordsFoundEndingAt))
                        yield return searchResult;
            }
            finally
            {
                // Also pops when the enumerator is abandoned partway or an exception passes.
                _searchPath.RemoveAt(_searchPath.Count - 1);
            }
        }
    }
}
