using System;
using System.Collections.Generic;
using System.Linq;
using Weltetra.Component.Interfaces;
using System.Reflection;

namespace Weltetra.Component
{
	/// <summary>
	/// Provides loading mechanism for <see cref="ComponentInfo"/>.
	/// </summary>
	public class TypeComponentLoader : IComponentLoader
	{
		/// <summary>
		/// Internal GUID.
		/// </summary>
		protected string m_GUID;
		/// <summary>
		/// Internal type of the component.
		/// </summary>
		protected Type m_Type;
		/// <summary>
		/// Internal component info.
		/// </summary>
		protected ComponentInfo m_ComponentInfo;

		/// <summary>
		/// Initializes a new instance of the <see cref="TypeComponentLoader"/> class.
		/// </summary>
		/// <param name="type">Type to create component info from.</param>
		public TypeComponentLoader(Type type)
			: this(type, null, null, null)
		{
			// Runs after the four-argument constructor, so this info replaces the one it built and
			// the guid, alias and category overrides do not apply to it.
			this.m_ComponentInfo = Utils.CreateComponentInfo(type, true);
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="TypeComponentLoader"/> class.
		/// </summary>
		/// <param name="type">Type to create component info from.</param>
		/// <param name="guid">GUID of the component.</param>
		/// <param name="categories">List of categories.</param>
		/// <param name="alias">Alias of the component.</param>
		public TypeComponentLoader(Type type, string guid, Type[] categories, string alias)
		{
			// A fresh GUID identifies this loader instance on every construction; it is separate
			// from the component's own GUID in m_ComponentInfo.
			this.m_GUID = Guid.NewGuid().ToString();
			this.m_Type = type;
			this.m_ComponentInfo = Utils.CreateComponentInfo(type, false);

			//override type md values wiith provided values if provided
			if (!String.IsNullOrEmpty(guid))
			{
				this.m_ComponentInfo.GUID = guid;
			}
			// Alias is overwritten only when provided, so a null alias keeps whatever the type's metadata
			// supplied.
			if (!String.IsNullOrEmpty(alias))
			{
				this.m_ComponentInfo.Alias = alias;
			}
			if (categories != null)
			{
				// A non-null categories array replaces the type's categories entirely; null
				// categories keep them.
				this.m_ComponentInfo.Categories = new List<string>();
				foreach (Type category in categories)
				{
					if (category != null)
					{
						this.m_ComponentInfo.Categories.Add(category.FullName);
					}
					else
					{
						// A null entry is kept as a null category name, so the list length always
						// matches the array passed in.
						this.m_ComponentInfo.Categories.Add(null);
					}
				}
			}
		}
		/// <summary>
		/// <see cref="IComponentLoader.GUID"/>.
		/// </summary>
		public string GUID
		{
			get
			{
				return this.m_GUID;
			}
		}

		/// <summary>
		/// <see cref="IComponentLoader.GetComponentsInfo"/>.
		/// </summary>
		/// <returns></returns>
		public ComponentInfo[] GetComponentsInfo()
		{
			if (this.m_ComponentInfo == null)
			{
				return new ComponentInfo[0];
			}
			// Returns an empty array rather than null when no info was built, so callers can
			// iterate without a null check.
			return new ComponentInfo[] { this.m_ComponentInfo };
		}

		/// <summary>
		/// <see cref="IComponentLoader.ReadAssembly"/>.
		/// </summary>
		/// <param name="assemblyFullName"></param>
		/// <returns></returns>
		public Assembly ReadAssembly(string assemblyFullName)
		{
			// The name argument is ignored; the loader only ever knows the assembly of its own
			// type.
			return this.m_Type.Assembly;
		}
	}
}
