/*
 * Models the 4x4 grid as a jagged array indexed row then column, filled row by row from a flat
 * letter list. Locations are value-typed coordinates. AllLocations walks them in row-major order,
 * so AllLetters, ToString and ToRows reproduce the input order. NeighbouringLocations gives the up
 * to eight adjacent cells that the word search steps through.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Linq;

namespace Boggle.Net.Model
{
    public sealed class Tray
    {
        public const int Columns = 4;
        public const int Rows = 4;
        public const int Capacity = Columns * Rows;

        readonly char[][] _tray;

        /// <summary>
        /// Letters fill the rows in order: the first four become row 0, the next four row 1, and so
        /// on.
        /// </summary>
        public Tray(ICollection<char> letters)
        {
            Contract.Requires<ArgumentNullException>(letters != null);
            Contract.Requires<ArgumentException>(letters.Count == Capacity);

            _tray = new char[Columns][];

            for (int rowIndex = 0; rowIndex < Columns; rowIndex++)
                _tray[rowIndex] = letters.Skip(rowIndex * Columns).Take(Columns).ToArray();
        }

        public IEnumerable<Location> AllLocations
        {
            get
            {
                for (int rowIndex = 0; rowIndex < Rows; rowIndex++)
                    for (int columnIndex = 0; columnIndex < Columns; columnIndex++)
                        yield return new Location(columnIndex, rowIndex);
            }
        }

        /// <summary>
        /// Reads through LetterAt, so a Q cell yields 'Q' here; only the LettersAt extension
        /// expands it to QU.
        /// </summary>
        public IEnumerable<char> AllLetters { get { return AllLocations.Select(LetterAt); } }

        #region LetterAt

        public char LetterAt(Location location) { return this[location]; }

        public char this[Location location]
        {
            get { return _tray[location.Row][location.Column]; }
            // Writes go straight to the grid with no letter check.
            set { _tray[location.Row][location.Column] = value; }
        }

        #endregion

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return string.Concat(AllLetters);
        }

        public static Tray FilledWith(char[] letters)
        {
            return new Tray(letters);
        }

        /// <summary>
        /// Immutable column/row pair compared by value. The invariant keeps it on the grid when
        /// Code Contracts runtime checking is on, and the default value (0,0) lies inside the grid.
        /// </summary>
        [DebuggerDisplay("{Column}, {Row}")]
        public struct Location
        {
            private readonly int _column;
            private readonly int _row;

            [ContractInvariantMethod]
            private void ObjectInvariant()
            {
                Contract.Invariant(IsWithinBounds);
            }

            public Location(int column, int row)
                : this()
            {
                _column = column;
                _row = row;
            }

            #region Position

            public int Column
            {
                get
                {
                    return _column;
                }
            }

            public int Row
            {
                get
                {
                    return _row;
                }
            }

            #endregion

            #region IsWithinBounds

            public bool IsWithinBounds
            {
                get
                {
                    return IsLocationWithinBounds(Column, Row);
                }
            }

            [Pure]
            public static bool IsLocationWithinBounds(int column, int row)
            {
                // Both axes run from 0 to 3 inclusive.
                return column >= 0 && column < Columns && row >= 0 && row < Rows;
            }

            #endregion

            #region NeighbouringLocations

            public IEnumerable<Location> NeighbouringLocations
            {
                get
                {
                    // Clamping drops off-grid cells: (0,0) yields (1,0), (0,1) and (1,1), while an
                    // interior cell yields eight neighbours in row-major order, skipping itself.
                    var minimumColumn = Math.Max(Column - 1, 0);
                    var maximumColumn = Math.Min(Column + 1, Tray.Columns - 1);
                    var minimumRow = Math.Max(Row - 1, 0);
                    var maximumRow = Math.Min(Row + 1, Tray.Columns - 1);

                    for (var rowIndex = minimumRow; rowIndex <= maximumRow; rowIndex++)
                        for (var columnIndex = minimumColumn; columnIndex <= maximumColumn; columnIndex++)
                            if (columnIndex != Column || rowIndex != Row)
                                yield return new Location(columnIndex, rowIndex);
                }
            }

            #endregion

            public override string ToString()
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // Formats as "(column,row)"; for example, (2,0) is the third cell of the top row.
                return string.Format("({0},{1})", Column, Row);
            }

            /// <summary>
            /// Value equality on both coordinates; Except in WordFinder uses it, together with
            /// GetHashCode, to skip cells already on the path.
            /// </summary>
            public bool Equals(Location location)
            {
                return location.Column == Column && location.Row == Row;
            }

            public override bool Equals(object obj)
            {
                return obj is Location && Equals((Location) obj);
            }

            public override int GetHashCode()
            {
                // XOR of the coordinates: (1,2) and (2,1) both give 3, and Equals tells them
                // apart.
                return Column ^ Row;
            }

            public static bool operator ==(Location left, Location right)
            {
                return left.Equals(right);
            }

            public static bool operator !=(Location left, Location right)
            {
                return !(left == right);
            }
        }
    }
}
