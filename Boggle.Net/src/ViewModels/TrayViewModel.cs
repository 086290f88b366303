/*
 * Presents the tray as one TrayCell per location, all sharing a single Selection, and exposes the
 * selected path and the word it spells. Changes to the selection notify SelectedWord and clear any
 * traced play once the selection is non-empty.
 */
namespace Boggle.Net.ViewModels {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using Caliburn.Micro;
    using Model;

    public sealed class TrayViewModel : PropertyChangedBase {
        readonly Selection<TrayCell> _selection;
        readonly Tray _tray;
        readonly TrayCell[] _cellList;

        AcceptablePlay _tracedPlay;
        bool _isEnabled;

        public TrayViewModel(Tray tray) {
            Contract.Requires<ArgumentNullException>(tray != null);

            _selection = new Selection<TrayCell>();
            _isEnabled = true;

            _tray = tray;
            _cellList = _tray.AllLocations
                .Select(location => new TrayCell(_tray, location) {
                    Selection = this.Selection
                })
                .ToArray();
            // Starting a new path hides a traced play; clearing the selection leaves it.
            _selection.Changed += (sender, e) => {
                NotifyOfPropertyChange(() => SelectedWord);
                if(!this.Selection.IsEmpty) {
                    TracedPlay = null;
                }
            };
        }

        public bool IsEnabled {
            get { return _isEnabled; }
            set {
                if(value == IsEnabled) {
                    return;
                }
                _isEnabled = value;

                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        public IEnumerable<TrayCell> CellList { get { return _cellList; } }
        public Selection<TrayCell> Selection { get { return _selection; } }
        public AcceptablePlay TracedPlay {
            get { return _tracedPlay; }
            set {
                if(value == TracedPlay) {
                    return;
                }
                _tracedPlay = value;
                NotifyOfPropertyChange(() => TracedPlay);
            }
        }
        public IEnumerable<Tray.Location> SelectedPath {
            // Copied into an array, so callers get the path as it was when read.
            get { return Selection.Select(cell => cell.Location).ToArray(); }
        }
        public string SelectedWord {
            // Each cell contributes whatever LettersAt returns for its location, and this text is
            // what play words are compared against.
            get { return string.Concat(Selection.Select(
                cell => _tray.LettersAt(cell.Location))); }
        }

        public void CopyToClipboard() {
            string contents = _tray.ToRows();
            // Clipboard.SetText can throw while another process holds the clipboard, so the copy
            // is retried up to ten times, 10 ms apart; after the last failure it gives up with
            // only the trace output.
            const int MaximumAttempts = 10;
            for(int attempt = 0; attempt < MaximumAttempts; ++attempt) {
                try {
                    Clipboard.SetText(contents);
                } catch(Exception ex) {
                    Trace.WriteLine(ex);
                    Thread.Sleep(10);
                    continue;
                }
                // Reached only after SetText succeeds, ending the retries.
                break;
            }
        }
    }
}
