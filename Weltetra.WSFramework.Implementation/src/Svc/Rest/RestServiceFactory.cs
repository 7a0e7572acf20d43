using System;
using System.Collections.Generic;
using System.Linq;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Attributes;

namespace Weltetra.WSFramework.Svc.Rest
{
	/// <summary>
	/// Slouzi k zaregistrovani a vytvareni jakekoli RESTové služby.
	///
	/// Metoda OnStartService:
	/// Procházeny všechny registrované komponenty, které implementují interface IRestService.
	/// Pokud komponenta nese atribut RestServiceAttribute, uloží se do mapy její creator a popis služby, kde klíčem je typ služby.
	///
	/// Metoda CreateService:
	/// Vytvoří službu z předaného parametru IRestServiceDesc. Z tohoto parametru vezme pomocí property ServiceType jaký typ služby se má vytvořit.
	/// </summary>
	[Weltetra.Component.Interfaces.Component]
	public class RestServiceFactory : BaseComponentService, IRestServiceFactory
	{
		#region Fields
		private Dictionary<Type, ITypeInstanceCreator> mRestServiceInstanceCreators = new Dictionary<Type, ITypeInstanceCreator>();
		private Dictionary<Type, IRestServiceDesc> mServiceDescriptors = new Dictionary<Type, IRestServiceDesc>();
		#endregion

		#region IRestServiceFactory
		/// <summary>
		/// Returns collection of service descriptions.
		/// </summary>
		/// <exception cref="IncorrectStateException">Thrown when the service is not started.</exception>
		public System.Collections.Generic.ICollection<IRestServiceDesc> Services
		{
			get { CheckStarted(); return mServiceDescriptors.Values; }
		}

		/// <summary>
		/// Returns service description for specified type (service contract).
		/// </summary>
		/// <param name="service">Service type (contract).</param>
		/// <exception cref="ArgumentException">Thrown when no descriptor is found for the service type.</exception>
		public IRestServiceDesc GetServiceDesc(Type service)
		{
			IRestServiceDesc sDesc;
			// Unlike Services and CreateService, this does not call CheckStarted, so before start
			// it throws ArgumentException for every type.
			if (!mServiceDescriptors.TryGetValue(service, out sDesc))
				throw new ArgumentException(string.Format("Unable to find descriptor for a rest service with type {0}", service));
			return sDesc;
		}

		/// <summary>
		/// Creates service object from the specified service decription.
		/// </summary>
		/// <param name="serviceDesc">Service description as returned by property <see cref="Services"/> or method <see cref="GetServiceDesc"/>.</param>
		/// <exception cref="IncorrectStateException">Thrown when the service is not started.</exception>
		/// <exception cref="ArgumentException">Thrown when service cannot be created.</exception>
		public IRestService CreateService(IRestServiceDesc serviceDesc)
		{
			if (serviceDesc == null) throw new ArgumentNullException("serviceDesc");
			CheckStarted();
			ITypeInstanceCreator creator;
			// Only types registered in OnStartService have a creator; any other description gives
			// ArgumentException.
			if (!mRestServiceInstanceCreators.TryGetValue(serviceDesc.ServiceType, out creator))
				throw new ArgumentException(string.Format("Unable to find creator for a rest service with type {0}", serviceDesc.ServiceType));
			// A new instance is made by the creator on each call.
			return (IRestService)creator.Create();
		}
		#endregion

		#region BaseComponentService members
		/// <summary>
		/// Loads service descriptors form component registry.
		/// </summary>
		protected override void OnStartService()
		{
			ITypeInstanceCreatorProvider icProvider = ComponentRegistryStorage.Instance.GetService<ITypeInstanceCreatorProvider>();

			var cRegistry = ComponentRegistryStorage.Instance;
			var wsMetaInfoCache = cRegistry.GetService<IWSMetaInfoCacheService>();

			foreach (var t in cRegistry.QueryComponentsInfo(typeof(IRestService)))
			{
				// Components implementing IRestService without RestServiceAttribute are skipped
				// and cannot be created by this factory.
				Type sType = ComponentRegistryStorage.Instance.GetComponentType(t.GUID);
				var serviceMetaInfo = wsMetaInfoCache.GetMetaInfo(sType);
				// is rest service - has attribute RestServiceAttribute assigned
				if (serviceMetaInfo.GetAttribute(typeof(RestServiceAttribute), null) != null)
				{
					// Add throws if the same type is registered twice, so a second start without
					// clearing would fail.
					mRestServiceInstanceCreators.Add(sType, icProvider.GetCreator(sType));
					// Goes through the virtual CreateServiceDesc so subclasses can supply their
					// own descriptor type.
					mServiceDescriptors.Add(sType, CreateServiceDesc(sType));
				}
			}
		}
		#endregion

		#region protected members
		/// <summary>
		/// Creates new instance of <see cref="IRestServiceDesc"/> or derived type that will represent metadata about specified resource type.
		/// </summary>
		/// <param name="serviceType">The service type.</param>
		/// <remarks>
		/// Subclasses may override this method to use different descriptor type, otherwise <see cref="RestServiceDesc"/> is used.
		/// </remarks>
		protected virtual IRestServiceDesc CreateServiceDesc(Type serviceType)
		{
			return new RestServiceDesc(serviceType);
		}
		#endregion


	}
}
