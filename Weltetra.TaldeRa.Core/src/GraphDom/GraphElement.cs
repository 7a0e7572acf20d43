#region Using Directives

using System;
using System.Collections.Concurrent;

#endregion // Using Directives

namespace Weltetra.TaldeRa.Core.GraphDom
{
	/// <summary>
	/// Базовый класс любого элемента графа (типа).
	/// </summary>
	public abstract class GraphElement : Tools.TagableObject, IGraphElement
	{
		#region Private fields

		/// <summary>
		/// Кэш описателей типов элементов.
		/// </summary>
		private static ConcurrentDictionary<Type, IGraphElmDesc> mDescriptors = new ConcurrentDictionary<Type, IGraphElmDesc>();

		#endregion // Private fields

		#region Public properties

		/// <summary>
		/// Граф, которому принадлежит элемент.
		/// </summary>
		[NonBusinessProperty]
		public abstract Graph Graph { get; }

		/// <summary>
		/// Имя типа элемента.
		/// </summary>
		public virtual string TypeName
		{
			// This is the short name without the namespace.
			get { return GetType().Name; }
		}

		#endregion // Public properties

		#region Public methods

		/// <summary>
		/// Описатель типа элемента.
		/// </summary>
		public virtual IGraphElmDesc GetDesc()
		{
			// One descriptor is cached per concrete runtime type and shared by all its instances.
			// Under contention the factory may run more than once, but only one result is kept.
			return mDescriptors.GetOrAdd(GetType(), t => new GraphElmDesc(t));
		}

		#endregion // Public methods
	}
}
