using System;
using Weltetra.Component.Interfaces;
using System.Reflection;

namespace Weltetra.Component
{
	/// <summary>
	/// Wraps an object instance as an <see cref="IComponentLoader"/> so it can be used as a component.
	/// </summary>
	public class ServiceComponentLoader : IComponentLoader
	{
		/// <summary>
		/// The component instance.
		/// </summary>
		protected object m_Service;
		/// <summary>
		/// A type component loader.
		/// </summary>
		protected TypeComponentLoader m_ComponentLoader;

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceComponentLoader"/> class.
		/// </summary>
		/// <param name="service">The service object.</param>
		/// <param name="guid">GUID.</param>
		/// <param name="categories">Categories.</param>
		/// <param name="alias">Alias.</param>
		public ServiceComponentLoader(object service, string guid, Type[] categories, string alias)
		{
			this.m_Service = service;
			// The service must be non-null here; its runtime type, not any declared type, supplies
			// the component metadata.
			this.m_ComponentLoader = new TypeComponentLoader(this.m_Service.GetType(), guid, categories, alias);
		}
		
		/// <summary>
		/// Gets the component instance.
		/// </summary>
		public object Service
		{
			get
			{
				return this.m_Service;
			}
		}
		
		/// <summary>
		/// <see cref="IComponentLoader.GUID"/>.
		/// </summary>
		public string GUID
		{
			get
			{
				// The GUID comes from the inner loader, so it is a new value per instance and not
				// the guid argument.
				return this.m_ComponentLoader.GUID;
			}
		}

		/// <summary>
		/// <see cref="IComponentLoader.GetComponentsInfo"/>.
		/// </summary>
		/// <returns></returns>
		public Interfaces.ComponentInfo[] GetComponentsInfo()
		{
			return this.m_ComponentLoader.GetComponentsInfo();
		}

		/// <summary>
		/// <see cref="IComponentLoader.ReadAssembly"/>.
		/// </summary>
		/// <param name="assemblyFullName"></param>
		/// <returns></returns>
		public Assembly ReadAssembly(string assemblyFullName)
		{
			// Delegates to the inner loader, which returns the service type's assembly whatever
			// name is asked for.
			return this.m_ComponentLoader.ReadAssembly(assemblyFullName);
		}
	}
}
