using System;
using System.Collections.Generic;
using System.Collections;

namespace Weltetra.WSFramework.Svc {
    /// <summary>
    /// Kolekcia objektov ItemPriorityPair
    /// </summary>
    public class ItemPriorityCollection<T> : IEnumerable<ItemPriorityPair<T>> {
        /// <summary>
        /// Iterator nad poloziek v kolekcii
        /// </summary>
        /// <param name="index">index prvku</param>
        public ItemPriorityPair<T> this[int index] {
            get {
                return mItems[index];
            }
        }

        /// <summary>
        /// Pocet poloziek v kolekcii
        /// </summary>
        public int Count {
            get {
                return mItems.Count;
            }
        }

        /// <summary>
        /// Prida novu polozku kolekcie, priorita je generovana framworkom
        /// </summary>
        /// <param name="item">Objekt na pridanie do kolekscie</param>
        public void Add(T item) {
            // This is a reference null check; for value types T it never fires.
            if(item == null) {
                throw new ArgumentNullException("item");
            }
            int priority;
            if(mItems.Count == 0) {
                // Priorities step by 100, so explicit priorities can be inserted between generated
                // ones. For example, 100, 200, 300.
                priority = 100;
            } else {
                // The new priority is derived from the last item's priority, which after sorting
                // is the highest one. It can overflow int after many adds.
                priority = mItems[mItems.Count - 1].Priority + 100;
            }
            mItems.Add(new ItemPriorityPair<T>(priority, item));
        }

        /// <summary>
        /// Prida novy objekt do kolekcie s urcenou prioritou
        /// </summary>
        /// <param name="item">Objekt na pridanie</param>
        /// <param name="priority">Poziadovana priorita</param>
        public void Add(T item, int priority) {
            if(item == null) {
                throw new ArgumentNullException("item");
            }
            mItems.Add(new ItemPriorityPair<T>(priority, item));
            // List.Sort is not stable, so items with equal priority may change order.
            mItems.Sort();
        }

        /// <summary>
        /// Vymaze vsetky polozky z kolekcie
        /// </summary>
        public void Clear() {
            mItems.Clear();
        }

        /// <summary>
        /// Odstrani vstupnu polozky z kolekcie
        /// </summary>
        /// <param name="item">Polozka k odstraneniu</param>
        /// <returns>true - polozka bola odstranena, false - polozka nebola najdena</returns>
        public bool Remove(T item) {
            if(item == null) {
                throw new ArgumentNullException("item");
            }
            for(int i = 0; i < mItems.Count; i++) {
                // Only the first match is removed, using Equals on the stored item.
                if(mItems[i].Item.Equals(item)) {
                    mItems.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        private List<ItemPriorityPair<T>> mItems = new List<ItemPriorityPair<T>>();

        #region IEnumerable<ItemPriorityPair<T>> Members

        /// <summary>
        /// Enumerates in current list order, which is priority order unless Add(T) followed a lower
        /// explicit priority.
        /// </summary>
        public IEnumerator<ItemPriorityPair<T>> GetEnumerator() {
            return mItems.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator() {
            return mItems.GetEnumerator();
        }

        #endregion
    }
}
