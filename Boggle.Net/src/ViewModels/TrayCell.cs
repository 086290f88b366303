/*
 * Represents one tray position bound to a shared path selection, deciding whether it can be
 * clicked and turning IsSelected changes into pushes and pops so the selected path stays a chain
 * of neighbouring cells.
 */
namespace Boggle.Net.ViewModels {
    using System;
    using System.Linq;
    using Caliburn.Micro;
    using Model;

    public sealed class TrayCell : PropertyChangedBase {
        readonly Tray _tray;
        readonly Tray.Location _location;

        Selection<TrayCell> _selection;

        public TrayCell(Tray tray, Tray.Location location) {
            _tray = tray;
            _location = location;
        }

        public char Letter { get { return _tray.LetterAt(Location); } }
        public Tray.Location Location { get { return _location; } }
        public bool IsEnabled {
            get {
                // Without a selection no cell can be chosen; with an empty one any cell can start
                // a path.
                if(Selection == null) {
                    return false;
                }
                if(!Selection.Any()) {
                    return true;
                }

                TrayCell lastCell = Selection.Last();
                // A cell other than the last is enabled only when it neighbours the last cell;
                // that includes cells earlier in the path, which the setter then ignores.
                if(lastCell != this) {
                    return lastCell.Location.NeighbouringLocations.Contains(Location);
                }
                return true;
            }
        }
        public bool IsSelected {
            get { return (Selection != null) && Selection.Contains(this); }
            set {
                bool itWasSelected = IsSelected;
                if((value == itWasSelected) || (!IsEnabled)) {
                    return;
                }
                if(!itWasSelected) {
                    Selection.Push(this);
                } else if(Selection.Last() == this) {
                    Selection.Pop();
                }
            }
        }

        public Selection<TrayCell> Selection {
            get { return _selection; }
            set {
                if(value == Selection) {
                    return;
                }

                // Moving the handler keeps the cell listening only to its current selection.
                if(Selection != null) {
                    Selection.Changed -= OnSelectionChanged;
                }
                _selection = value;
                if(Selection != null) {
                    Selection.Changed += OnSelectionChanged;
                }

                NotifyOfPropertyChange(() => IsSelected);
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        void OnSelectionChanged(object sender, EventArgs e) {
            NotifyOfPropertyChange(() => IsSelected);
            NotifyOfPropertyChange(() => IsEnabled);
        }
    }
}
