using System;
using System.Collections.Generic;

namespace Weltetra.WSFramework.Svc {
    /// <summary>
    /// Polozka priority
    /// </summary>
    /// <typeparam name="T">Datovy typ polozky</typeparam>
    public class ItemPriorityPair<T> : IComparable<ItemPriorityPair<T>> {

        /// <summary>
        /// Hodnota polozky
        /// </summary>
        public T Item {
            get {
                return mItem;
            }
        }

        /// <summary>
        /// Priorita polozky
        /// </summary>
        public int Priority {
            get {
                return mPriority;
            }
        }

        #region IComparable<ItemPriorityPair<T>> Members

        /// <summary>
        /// Vytvori novu polozku kolekcie
        /// </summary>
        public ItemPriorityPair(int priority, T item) {
            mPriority = priority;
            mItem = item;
        }

        /// <summary>
        /// Porovna polozku s other
        /// </summary>
        /// <param name="other">Polozka kolekcie</param>
        /// <returns>0 rovna, > 0 polozka je vacsia ako other, < 0 polozka je mensia ako other</returns>
        public int CompareTo(ItemPriorityPair<T> other) {
            // Ordering uses priority only, so pairs with equal priority compare equal whatever
            // their items are.
            return Comparer<int>.Default.Compare(Priority, other.Priority);
        }

        #endregion

        /// <summary>
        /// Both fields are set only in the constructor, so a pair is immutable apart from the item
        /// itself.
        /// </summary>
        private T mItem;
        private int mPriority;
    }
}
