/*
 * Wraps one solver result, a word with the tray path that spells it, and tracks whether the player
 * has found it; Score is computed from the word's length on each read.
 */
namespace Boggle.Net.Model {
    using Caliburn.Micro;

    public sealed class AcceptablePlay : PropertyChangedBase {
        readonly SearchResult _searchResult;
        bool _wasFound;

        public AcceptablePlay(SearchResult searchResult) {
            _searchResult = searchResult;
        }

        public bool WasFound {
            get { return _wasFound; }
            set {
                // Equal values return early so no change notification fires.
                if(value == WasFound) {
                    return;
                }
                _wasFound = value;
                NotifyOfPropertyChange(() => WasFound);
            }
        }

        public int Score { get { return Game.ScoreLetterCount(Word.Length); } }
        public string Word { get { return _searchResult.Word; } }
        public Tray.Location[] Path { get { return _searchResult.Path; } }
    }
}
