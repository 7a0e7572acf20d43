using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Weltetra.TaldeRa.Core
{
    /// <summary>
    /// Raises events whose handler may be null; a null handler means nobody listens and nothing is
    /// raised.
    /// </summary>
    public static class EventHelper
    {
        public static void RaiseEvent(this Action handler)
        {
            if (handler != null)
                handler();
        }

        public static void RaiseEvent<T>(object sender, EventHandler<T> handler, T args)
        {
            if (handler != null)
                handler(sender, args);
        }

        public static void RaisePropertyChanged(object sender, PropertyChangedEventHandler handler, string propertyName)
        {
            if (handler != null)
                handler(sender, new PropertyChangedEventArgs(propertyName));
        }

        public static void RaiseCollectionChanged(object sender, NotifyCollectionChangedEventHandler handler, NotifyCollectionChangedEventArgs e)
        {
            if (handler != null)
                handler(sender, e);
        }

        public static void RaiseValueChange<TSource, TValue>(ValueChangeHandler<TSource, TValue> handler, TSource source, TValue oldValue, TValue newValue)
        {
            if (handler != null)
                handler(source, oldValue, newValue);
        }
    }
}
