/*
 * Holds an ordered, duplicate-free list of items, such as the cells of a path, that grows at the
 * end and shrinks only from the end, raising Changed after every Push, Pop or Clear.
 */
namespace Boggle.Net.ViewModels {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.Linq;

    public class Selection<T> : IEnumerable<T> where T : class {
        readonly IList<T> _itemList = new List<T>();

        /// <summary>
        /// Starting with an empty handler lets the methods raise the event without a null check.
        /// </summary>
        public event EventHandler Changed = delegate { };

        public bool IsEmpty { get { return (_itemList.Count == 0); } }

        public void Push(T item) {
            Contract.Requires<ArgumentNullException>(item != null);
            Contract.Requires<ArgumentException>(!this.Contains(item));

            _itemList.Add(item);
            Changed(this, EventArgs.Empty);
        }
        public void Pop() {
            Contract.Requires<InvalidOperationException>(!IsEmpty);

            // Remove deletes the first equal entry, which is the last one here because Push
            // rejects duplicates.
            _itemList.Remove(_itemList.Last());
            Changed(this, EventArgs.Empty);
        }
        public void Clear() {
            _itemList.Clear();
            // Changed is raised even when the list was already empty.
            Changed(this, EventArgs.Empty);
        }

        #region IEnumerable<T> Members //////////////////////////////
        public IEnumerator<T> GetEnumerator() {
            Contract.Ensures(Contract.Result<IEnumerator<T>>() != null);

            return _itemList.GetEnumerator();
        }
        #endregion

        #region IEnumerable Members /////////////////////////////////
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            Contract.Ensures(Contract.Result<System.Collections.IEnumerator>() != null);

            return GetEnumerator();
        }
        #endregion
    }
}
