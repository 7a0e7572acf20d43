using System;
using System.Collections;
using System.Collections.Generic;

namespace Weltetra.WSFramework.Svc.Rest
{
  /// <summary>
  /// Collection of <see cref="WSFramework.Interface.IRestOperationInspector"/> components.
  /// </summary>
  public class RestOperationInspectorCollection : IEnumerable<WSFramework.Interface.IRestOperationInspector>
  {
    #region Items management and data store

    // Items are ordered by priority.
    private ItemPriorityCollection<WSFramework.Interface.IRestOperationInspector> mInspectors =
      new ItemPriorityCollection<WSFramework.Interface.IRestOperationInspector>();

    /// <summary>
    /// Number of items in collection.
    /// </summary>
    public int Count
    {
      // Counts stored pairs, one per added inspector, duplicates included.
      get { return mInspectors.Count; }
    }

    /// <summary>
    /// Indexer.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public WSFramework.Interface.IRestOperationInspector this[int index]
    {
      // Index follows priority order, not insertion order.
      get { return mInspectors[index].Item; }
    }

    /// <summary>
    /// Adds item.
    /// </summary>
    /// <param name="item"></param>
    public void Add(WSFramework.Interface.IRestOperationInspector item)
    {
      if (item == null)
        throw new ArgumentNullException("item");
      // Priority is read once when adding; a later change of item.Priority does not reorder the
      // collection.
      mInspectors.Add(item, item.Priority);
      // Raised only after the item is stored, so handlers already see it in the collection.
      if (ItemAdded != null)
        ItemAdded(this, item);
    }

    #endregion

    #region IEnumerable<IRestOperationInspector> implementation

    /// <summary>
    /// A struct enumerator lets foreach over the concrete collection avoid a heap allocation;
    /// through the interface it is boxed.
    /// </summary>
    [Serializable]
    public struct Enumerator : IEnumerator<WSFramework.Interface.IRestOperationInspector>
    {
      private IEnumerator<ItemPriorityPair<WSFramework.Interface.IRestOperationInspector>> mEnumerator;

      internal Enumerator(ItemPriorityCollection<WSFramework.Interface.IRestOperationInspector> collection)
      {
        this.mEnumerator = collection.GetEnumerator();
      }

      #region IEnumerator<IRestOperationInspector> Members

      /// <summary>
      /// Gets the current.
      /// </summary>
      /// <value>The current.</value>
      public WSFramework.Interface.IRestOperationInspector Current
      {
        get
        {
          ItemPriorityPair<WSFramework.Interface.IRestOperationInspector> item = mEnumerator.Current;
          // Before the first MoveNext or after the end, a null pair yields null instead of
          // throwing.
          if (item == null)
            return null;
          return item.Item;
        }
      }

      #endregion

      #region IDisposable Members

      /// <summary>
      /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
      /// </summary>
      public void Dispose()
      {
        this.mEnumerator.Dispose();
      }

      #endregion

      #region IEnumerator Members

      object IEnumerator.Current
      {
        get { 
          ItemPriorityPair<WSFramework.Interface.IRestOperationInspector> item = mEnumerator.Current;
          // Returns null when there is no current pair, same as the generic Current.
          if (item == null)
            return item;
          return item.Item;
        }
      }

      /// <summary>
      /// Advances the enumerator to the next element of the collection.
      /// </summary>
      /// <returns>
      /// true if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.
      /// </returns>
      /// <exception cref="T:System.InvalidOperationException">
      /// The collection was modified after the enumerator was created.
      ///   </exception>
      public bool MoveNext()
      {
        // Ordering and modification checks are those of the underlying priority collection
        // enumerator.
        return this.mEnumerator.MoveNext();
      }

      /// <summary>
      /// Sets the enumerator to its initial position, which is before the first element in the collection.
      /// </summary>
      /// <exception cref="T:System.InvalidOperationException">
      /// The collection was modified after the enumerator was created.
      ///   </exception>
      void IEnumerator.Reset()
      {
        this.mEnumerator.Reset();
      }

      #endregion
    }

    /// <summary>
    /// Returns an enumerator that iterates through the collection.
    /// </summary>
    /// <returns>
    /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
    /// </returns>
    ///<exception cref="T:System.InvalidOperationException">
    ///The collection was modified after the enumerator was created.
    ///</exception>
    /// <filterpriority>1</filterpriority>
    public IEnumerator<WSFramework.Interface.IRestOperationInspector> GetEnumerator()
    {
      // Each call creates a fresh enumerator over the live collection, so adding during
      // enumeration may throw.
      return new Enumerator(this.mInspectors);
    }

    /// <summary>
    /// Returns an enumerator that iterates through a collection.
    /// </summary>
    /// <returns>
    /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
    /// </returns>
    ///<exception cref="T:System.InvalidOperationException">
    ///The collection was modified after the enumerator was created.
    ///</exception>
    /// <filterpriority>2</filterpriority>
    IEnumerator IEnumerable.GetEnumerator()
    {
      return new Enumerator(this.mInspectors);
    }

    #endregion

    #region ItemAdded event

    /// <summary>
    /// Prototype of add/remove function.
    /// </summary>
    /// <param name="collection"></param>
    /// <param name="inspector"></param>
    public delegate void AddRemoveHandler(RestOperationInspectorCollection collection,
      WSFramework.Interface.IRestOperationInspector inspector);

    /// <summary>
    /// Notifies about added new item.
    /// </summary>
    public event AddRemoveHandler ItemAdded;

    #endregion
  }
}
