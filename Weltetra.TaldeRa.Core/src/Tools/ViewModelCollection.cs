/*
 * Keeps a read-only list of view objects in step with a list of models, one view per model at the
 * same index. Setting Models subscribes to the model list's change events when it raises them, and
 * rebuilds every view through CreateModelViewFor. Each model change then runs through
 * mModels_CollectionChanged, which snapshots the affected old views, applies the same insert,
 * move, remove or replace to the view list, and raises a matching event carrying views instead of
 * models. Views that implement IDisposable are disposed when they are removed, replaced or
 * rebuilt, or when the collection is disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
namespace Weltetra.TaldeRa.Core.Tools
{
    public abstract partial class ViewModelCollection<T, K> : ReadOnlyCollection<K>, INotifyCollectionChanged, IDisposable
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        /// <summary>
        /// The view list, index-aligned with mModels. The constructor replaces this initial list
        /// with the one wrapped by the base ReadOnlyCollection.
        /// </summary>
        private List<K> mViews = new List<K>();
        /// <summary>
        /// The source list. When it is null the view list is empty.
        /// </summary>
        private IList<T> mModels;
        private bool mIsDisposed;
        public IList<T> Models
        {
            get
            {
                return mModels;
            }
            set
            {
                // Assigning the same reference does nothing. Otherwise the handler moves from the
                // old list to the new one, and every view is disposed and rebuilt. Setting Models
                // raises no CollectionChanged event.
                if (value != mModels)
                {
                    if (mModels is INotifyCollectionChanged)
                    {
                        ((INotifyCollectionChanged)mModels).CollectionChanged -= mModels_CollectionChanged;
                    }
                    mModels = value;
                    if (mModels is INotifyCollectionChanged)
                    {
                        ((INotifyCollectionChanged)mModels).CollectionChanged += mModels_CollectionChanged;
                    }
                    ResetCollection();
                }
            }
        }
        /// <summary>
        /// Starts with no models and an empty view list until Models is assigned.
        /// </summary>
        public ViewModelCollection()
            : this( (IList<T>) null ) { }
        public ViewModelCollection(IList<T> models)
            : this(models, new List<K>()){ }
        /// <summary>
        /// The same list object goes to the base ReadOnlyCollection and to mViews, so edits to
        /// mViews show through this collection's indexer and Count. Assigning Models here calls
        /// CreateModelViewFor for each model before any derived constructor body has run, so
        /// overrides must not rely on state set by such a constructor.
        /// </summary>
        private ViewModelCollection( IList<T> models, List<K> views)
            : base  ( views ) 
        {
            mViews = views;
            Models = models;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Throws KeyNotFoundException when TryGetViewForModel finds no view for the model.
        /// </summary>
        public K GetViewForModel(T model)
        {
            K view;
            if (!TryGetViewForModel(model, out view))
            {
                throw new KeyNotFoundException("Specified model not found");
            }
            return view;
        }
        /// <summary>
        /// When the model list raises its own change events, that event updates the views.
        /// Otherwise an Add event is built here and fed to the same handler.
        /// </summary>
        public void Add(T model)
        {
            mModels.Add(model);
            if (!(mModels is INotifyCollectionChanged))
            {
                // The index assumes IList.Add appends. For example, with three models, the new
                // model's Count is 4, so the new view goes in at index 3.
                NotifyCollectionChangedEventArgs e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, model, mModels.Count - 1);
                mModels_CollectionChanged(this, e);
            }
        }

        /// <summary>
        /// Called once per model whenever views are built on add, replace or reset. The collection
        /// owns the result and disposes it if it is IDisposable.
        /// </summary>
        protected abstract K CreateModelViewFor(T model);
        /// <summary>
        /// A second call does nothing because of mIsDisposed. With isDisposing false, only the flag
        /// is set. The disposed views are left in the list.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (!mIsDisposed)
            {
                if (isDisposing)
                {
                    if (mModels is INotifyCollectionChanged)
                    {
                        ((INotifyCollectionChanged)mModels).CollectionChanged -= mModels_CollectionChanged;
                    }
                    foreach (var view in mViews)
                    {
                        IDisposable disposableView = view as IDisposable;
                        if (disposableView != null)
                        {
                            disposableView.Dispose();
                        }
                    }
                }
                mIsDisposed = true;
            }
        }
        /// <summary>
        /// Derived classes can override this to see each view-level event before or instead of it
        /// being raised.
        /// </summary>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e) 
        {
            EventHelper.RaiseCollectionChanged(this, CollectionChanged, e);
        }
        private void mModels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {  
            // Taken before the switch changes mViews, so Remove and Replace still see the old
            // views at OldStartingIndex.
            var oldItems = GetOldViewItems(e);
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        if (e.NewItems == null)
                        {
                            throw new ArgumentNullException("e.NewItems");
                        }
                        if (0 < e.NewStartingIndex)
                        {
                            new ArgumentException("Invalid NewStartingIndex " + e.NewStartingIndex.ToString());
                        }
                        // One new view is created per added model, in order, and inserted at the
                        // model's index.
                        mViews.InsertRange(e.NewStartingIndex, e.NewItems.Cast<T>().Select(m => { return CreateModelViewFor(m); }));

                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    {
                        // Nothing is moved unless both item lists are non-empty.
                        if (e.NewItems != null && 0 < e.NewItems.Count
                            && e.OldItems != null && 0 < e.OldItems.Count)
                        {
                            if (e.NewItems == null)
                            {
                                throw new ArgumentNullException("e.NewItems");
                            }
                            if (e.OldItems == null)
                            {
                                throw new ArgumentNullException("e.OldItems");
                            }
                            if (e.NewItems.Count != e.OldItems.Count)
                            {
                                throw new ArgumentNullException("e.NewItems.Count != e.OldItems.Count");
                            }
                            if (0 < e.NewStartingIndex)
                            {
                                new ArgumentException("Invalid NewStartingIndex " + e.NewStartingIndex.ToString());
                            }
                            if (0 < e.OldStartingIndex)
                            {
                                new ArgumentException("Invalid OldStartingIndex " + e.OldStartingIndex.ToString());
                            }
                            // The views are removed first, and NewStartingIndex is then applied to
                            // the shortened list. For example, from [a,b,c,d], moving one item
                            // from 0 to 2 gives [b,c,d] and then [b,c,a,d].
                            var movedViews = mViews.GetRange(e.OldStartingIndex, e.OldItems.Count);
                            mViews.RemoveRange(e.OldStartingIndex, e.OldItems.Count);
                            mViews.InsertRange(e.NewStartingIndex, movedViews);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    {
                        if (e.OldItems == null)
                        {
                            throw new ArgumentNullException("e.OldItems");
                        }
                        if (0 < e.OldStartingIndex)
                        {
                            new ArgumentException("Invalid OldStartingIndex " + e.OldStartingIndex.ToString());
                        }
                        // Disposal indexes mViews, so it must run before the range is removed. For
                        // example, OldStartingIndex 1 with two old items disposes and then removes
                        // views 1 and 2.
                        DisposeOldItems(e);
                        mViews.RemoveRange(e.OldStartingIndex, e.OldItems.Count);
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    {
                        if (e.NewItems == null)
                        {
                            throw new ArgumentNullException("e.NewItems");
                        }
                        if (e.OldItems == null)
                        {
                            throw new ArgumentNullException("e.OldItems");
                        }
                        if (e.NewItems.Count != e.OldItems.Count)
                        {
                            throw new ArgumentNullException("e.NewItems.Count != e.OldItems.Count");
                        }
                        if (0 < e.NewStartingIndex)
                        {
                            new ArgumentException("Invalid NewStartingIndex " + e.NewStartingIndex.ToString());
                        }
                        if (0 < e.OldStartingIndex)
                        {
                            new ArgumentException("Invalid OldStartingIndex " + e.OldStartingIndex.ToString());
                        }
                        DisposeOldItems(e);
                        // Each view is overwritten in place. For example, NewStartingIndex 2 with
                        // two new items replaces mViews[2] and mViews[3].
                        for (int i = 0, j = e.NewStartingIndex; i < e.NewItems.Count; i++, j++)
                        {
                            mViews[j] = CreateModelViewFor((T)e.NewItems[i]);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Discards and rebuilds all views from the current model list.
                    ResetCollection();
                    break;
            }
            InvokeCollectionChanged(oldItems, e);
        }
        /// <summary>
        /// Returns null when the event has no OldItems, as for Add. Otherwise it returns a copy of
        /// the views at the old positions.
        /// </summary>
        private K[] GetOldViewItems(NotifyCollectionChangedEventArgs e)
        {
            K[] result = null;

            if (e.OldItems != null)
            {
                result = new K[e.OldItems.Count];
                mViews.CopyTo(e.OldStartingIndex, result, 0, e.OldItems.Count);
            }
            return result;
        }
        private void InvokeCollectionChanged( K[] oldItems, NotifyCollectionChangedEventArgs modelE)
        {
            K[] newItems = null;
            if( modelE.NewItems != null ){
                newItems = new K[modelE.NewItems.Count];
                // Read after the view list has been updated, so these are the views now at the new
                // positions.
                mViews.CopyTo( modelE.NewStartingIndex, newItems, 0, modelE.NewItems.Count );
            }

            NotifyCollectionChangedEventArgs viewE = null;
            switch (modelE.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    viewE = new NotifyCollectionChangedEventArgs(modelE.Action, newItems, modelE.NewStartingIndex);
                    break;
                case NotifyCollectionChangedAction.Move:
                    // Carries the moved views with both their new and old start indexes, mirroring
                    // the model event.
                    viewE = new NotifyCollectionChangedEventArgs(modelE.Action, newItems, modelE.NewStartingIndex, modelE.OldStartingIndex);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    viewE = new NotifyCollectionChangedEventArgs(modelE.Action, oldItems, modelE.OldStartingIndex);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // The old views passed here have already been disposed by DisposeOldItems, so
                    // listeners get them only to identify what was replaced.
                    viewE = new NotifyCollectionChangedEventArgs(modelE.Action, newItems, oldItems, modelE.NewStartingIndex );
                    break;
                case NotifyCollectionChangedAction.Reset:
                    viewE = new NotifyCollectionChangedEventArgs(modelE.Action);
                    break;
            }

            OnCollectionChanged(viewE);
        }
        /// <summary>
        /// Disposes every current view, then creates one view per model in list order. A null model
        /// list leaves the view list empty.
        /// </summary>
        private void ResetCollection()
        {
            foreach (var item in mViews)
            {
                if (item is IDisposable)
                {
                    ((IDisposable)item).Dispose();
                }
            }
            mViews.Clear();
            if (mModels != null)
            {
                foreach (var model in mModels)
                {
                    mViews.Add(CreateModelViewFor(model));
                }
            }
        }
        private void DisposeOldItems(NotifyCollectionChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Visits indexes OldStartingIndex through OldStartingIndex + OldItems.Count - 1, the
            // same range that Remove and Replace then drop or overwrite.
            for (int i = e.OldStartingIndex; i < e.OldItems.Count + e.OldStartingIndex; i++ )
            {
                if (mViews[i] is IDisposable)
                {
                    ((IDisposable)mViews[i]).Dispose();
                }
            }

        }
    }
}
