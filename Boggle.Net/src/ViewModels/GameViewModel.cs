/*
 * Runs a single round. It wraps the tray in a TrayViewModel, collects every play the solver
 * reports into _wordList, and starts the clock only when the search completes and statistics are
 * built. Each change to the tray selection looks up a play whose path matches the selection
 * exactly; AddSelection marks that play found, adds its score and clears the selection. The round
 * ends through Solve, called by the player, by the clock reaching zero, or once every distinct
 * word is found; the WordList view then stops hiding unfound plays.
 */
namespace Boggle.Net.ViewModels {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Data;
    using Caliburn.Micro;
    using Model;
    using Tray = Model.Tray;

    public sealed class GameViewModel : PropertyChangedBase, IDisposable {
        readonly TimeSpan _timerLimit = TimeSpan.FromMinutes(3.01);
        readonly TrayViewModel _tray;
        readonly ObservableCollection<AcceptablePlay> _wordList;
        readonly CollectionView _filteredWordList;

        AcceptablePlay _matchingWord;
        IDisposable _searchTask;

        bool _isFinished;
        int _score;

        public GameViewModel(Tray tray) {
            _tray = new TrayViewModel(tray);
            _tray.Selection.Changed += OnSelectionOnChanged;

            _wordList = new ObservableCollection<AcceptablePlay>();
            // The filtered view shows only found plays during play and every play once finished;
            // UpdateWordList refreshes it after either changes.
            _filteredWordList = new ListCollectionView(_wordList) {
                Filter = FilterWord
            };
            GameTime = _timerLimit;

            Timer = IoC.Get<IStopwatch>();
            Timer.Tick += (sender, e) => UpdateTimeRemaining();

            DateTime startingTime = DateTime.Now;
            // Plays are added as they arrive; the completion callback computes statistics from the
            // whole list and the elapsed search time, then starts the timer, so the countdown does
            // not include search time.
            _searchTask = IoC.Get<ISolver>().FindAllWordsIn(tray).Subscribe(acceptablePlay => {
                _wordList.Add(acceptablePlay);
            }, () => {
                SearchStatistics = new StatisticsViewModel(_wordList, DateTime.Now - startingTime);
                NotifyOfPropertyChange(() => SearchStatistics);
                Timer.IsRunning = true;
            });
        }

        public void Dispose() {
            // Disposing the subscription stops further plays arriving and keeps the completion
            // callback from starting a clock for a discarded game.
            CancelSearch();

            if (Timer != null) {
                Timer.Dispose();
                Timer = null;
            }
        }

        public int Score {
            get { return _score; }
            set {
                _score = value;
                NotifyOfPropertyChange(() => Score);
            }
        }

        public TimeSpan GameTime { get; set; }
        public TrayViewModel Tray { get { return _tray; } }
        public StatisticsViewModel SearchStatistics { get; private set; }
        public IEnumerable<AcceptablePlay> FoundPlays {
            // Evaluated lazily, so each enumeration reflects the current WasFound flags.
            get { return _wordList.Where(play => play.WasFound); }
        }

        public object WordList { get { return _filteredWordList; } }
        public IEnumerable<string> DistinctWordList {
            get { return _wordList.Select(result => result.Word).Distinct(); }
        }

        public bool IsFinished {
            get { return _isFinished; }
            set {
                if(value == IsFinished) {
                    return;
                }
                _isFinished = value;
                NotifyOfPropertyChange(() => IsFinished);
                // CanSolve derives from IsFinished, so its guard notification is raised here too.
                NotifyOfPropertyChange(() => CanSolve);
                UpdateWordList();
            }
        }

        public bool CanSolve {
            get { return !IsFinished; }
        }
        public void Solve() {
            if(!CanSolve) {
                return;
            }
            Timer.IsRunning = false;
            Tray.IsEnabled = false;
            IsFinished = true;
            ClearSelection();
        }

        public bool CanAddSelection {
            get { return !IsFinished && _matchingWord != null; }
        }
        public void AddSelection() {
            if(!CanAddSelection) {
                return;
            }
            _matchingWord.WasFound = true;
            Score += _matchingWord.Score;

            ClearSelection();
            UpdateWordList();
            // The game ends once the count of found plays equals the distinct-word count; each
            // word can be found only once because FindPlayThatMatchesSelection rejects words
            // already found. Solve stops the clock and the tray as the end of time does.
            if((SearchStatistics != null) &&
                (_wordList.Count(item => item.WasFound) == SearchStatistics.TotalDistinctWords)) {
                Solve();
            }
        }

        public bool CanClearSelection {
            get { return !Tray.Selection.IsEmpty; }
        }
        public void ClearSelection() {
            Tray.Selection.Clear();
        }

        IStopwatch Timer { get; set; }

        void CancelSearch() {
            // Returns early when already cancelled, so Dispose can run more than once.
            if(_searchTask == null) {
                return;
            }
            _searchTask.Dispose();
            _searchTask = null;
        }

        bool FilterWord(object item) {
            // Items are always AcceptablePlay because the view wraps _wordList.
            return IsFinished || ((AcceptablePlay)item).WasFound;
        }
        AcceptablePlay FindPlayThatMatchesSelection() {
            // Selections of fewer cells than a word's minimum length never match a play.
            if(IsFinished || _tray.Selection.Count() < Game.MinimumWordLength) {
                return null;
            }
            string wordBeingBuilt = _tray.SelectedWord;

            AcceptablePlay[] playList = _wordList
                .Where(result => result.Word == wordBeingBuilt)
                .ToArray();
            // A word reachable by several paths has one play per path; once any of them is found
            // the word cannot score again, so finding TEA along one path blocks its other paths.
            if(playList.Any(result => result.WasFound)) {
                return null;
            }

            var path = Tray.SelectedPath;
            // Otherwise only a play whose path equals the selected locations, in order, matches.
            return playList.FirstOrDefault(result => result.Path.SequenceEqual(path));
        }

        void UpdateWordList() {
            _filteredWordList.Refresh();
        }
        void UpdateTimeRemaining() {
            // For example, with the 3.01-minute limit and 3.02 minutes elapsed, the remaining time
            // is negative, so GameTime shows zero and Solve runs.
            TimeSpan timeRemaining = _timerLimit - Timer.TotalRunningTime;
            bool gameOver = (timeRemaining <= TimeSpan.Zero);
            GameTime = (gameOver) ? TimeSpan.Zero : timeRemaining;
            NotifyOfPropertyChange(() => GameTime);
            if(gameOver) {
                Solve();
            }
        }
        void OnSelectionOnChanged(object sender, EventArgs e) {
            // The cached match drives CanAddSelection, so AddSelection acts on the play found when
            // the selection last changed.
            _matchingWord = FindPlayThatMatchesSelection();
            NotifyOfPropertyChange(() => CanAddSelection);
            NotifyOfPropertyChange(() => CanClearSelection);
        }
    }
}
