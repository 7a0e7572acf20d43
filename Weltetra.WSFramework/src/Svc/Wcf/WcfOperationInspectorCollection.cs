/*
 * Holds WCF operation inspectors in an ItemPriorityCollection, each stored with the Priority it
 * reports when added, and exposes them as plain inspectors through the indexer and a struct
 * enumerator that unwraps the stored pairs. Add rejects null, stores the inspector and then raises
 * ItemAdded with this collection and the new item.
 */
namespace Weltetra.WSFramework.Svc.Wcf
{
	using Weltetra.WSFramework.Interface;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// WCFOperationInspector collection
	/// </summary>
	public class WcfOperationInspectorCollection : IEnumerable<IWcfOperationInspector>
	{
		#region Private data
		private ItemPriorityCollection<IWcfOperationInspector> mInspectors = new ItemPriorityCollection<IWcfOperationInspector>();
		public delegate void AddRemoveHandler(WcfOperationInspectorCollection collection, IWcfOperationInspector inspector);

		private AddRemoveHandler mItemAdded;
		#endregion

		#region Public props

		/// <summary>
		/// Event ItemAdded
		/// </summary>
		public event AddRemoveHandler ItemAdded
		{
			// Lock-free subscribe: combine with a snapshot and publish only if the field still
			// holds that snapshot; if another thread changed it, CompareExchange returns the newer
			// value and the loop retries with it, so no concurrent subscription is lost.
			add
			{
				AddRemoveHandler oldValue = mItemAdded;
				AddRemoveHandler assumed;
				do
				{
					assumed = oldValue;
					AddRemoveHandler newValue = (AddRemoveHandler)Delegate.Combine(assumed, value);
					oldValue = System.Threading.Interlocked.CompareExchange<AddRemoveHandler>(ref mItemAdded, newValue, assumed);
				} while (oldValue != assumed);
			}
			// Same compare-and-swap loop as add, using Delegate.Remove; removing a handler that is
			// not subscribed leaves the list unchanged.
			remove
			{
				AddRemoveHandler oldValue = mItemAdded;
				AddRemoveHandler assumed;
				do
				{
					assumed = oldValue;
					AddRemoveHandler newValue = (AddRemoveHandler)Delegate.Remove(assumed, value);
					oldValue = System.Threading.Interlocked.CompareExchange<AddRemoveHandler>(ref mItemAdded, newValue, assumed);
				} while (oldValue != assumed);
			}
		}

		/// <summary>
		/// Item count in collection
		/// </summary>
		public int Count
		{
			get
			{
				return mInspectors.Count;
			}
		}

		/// <summary>
		/// Indexer
		/// </summary>
		public IWcfOperationInspector this[int index]
		{
			get
			{
				return mInspectors[index].Item;
			}
		}

		#endregion

		
		#region Operations

		/// <summary>
		/// Add inspector to collection.
		/// </summary>
		public void Add(IWcfOperationInspector item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}

			// Stored before the event fires, so handlers already see the new item in Count and
			// enumeration.
			mInspectors.Add(item, item.Priority);

			if (mItemAdded != null)
			{
				mItemAdded(this, item);
			}
		}

		/// <summary>
		/// Get enumerator
		/// </summary>
		public IEnumerator<IWcfOperationInspector> GetEnumerator()
		{
			return new Enumerator(mInspectors);
		}

		/// <summary>
		/// Get enumerator
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new Enumerator(mInspectors);
		}

		#endregion




		/// <summary>
		/// WcfOperationInspector collection enumerator
		/// </summary>
		[Serializable]
		public struct Enumerator : IEnumerator<IWcfOperationInspector>
		{
			/// <summary>
			/// Wraps the pair enumerator obtained here; every member delegates to it, so copies of
			/// this struct share one position.
			/// </summary>
			internal Enumerator(ItemPriorityCollection<IWcfOperationInspector> collection)
			{
				mEnumerator = collection.GetEnumerator();
			}

			#region IEnumerator<IWcfOperationInspector> Members
		
			public void Dispose()
			{
				mEnumerator.Dispose();
			}

			public bool MoveNext()
			{
				return mEnumerator.MoveNext();
			}

			public IWcfOperationInspector Current
			{
				get 
				{
					// A null pair yields null rather than a NullReferenceException on .Item.
					ItemPriorityPair<IWcfOperationInspector> i = mEnumerator.Current;
					return i == null ? null : i.Item; 
				}
			}

			#endregion

			#region IEnumerator Members

			object System.Collections.IEnumerator.Current
			{
				get 
				{
					ItemPriorityPair<IWcfOperationInspector> i = mEnumerator.Current;
					return i == null ? null : i.Item;
				}
			}

			void System.Collections.IEnumerator.Reset()
			{
				mEnumerator.Reset();
			}

			#endregion

			private IEnumerator<ItemPriorityPair<IWcfOperationInspector>> mEnumerator;
		}
	}
}
