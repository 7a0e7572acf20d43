/*
 * Maps message codes to the enum types that describe application errors, infrastructure errors and
 * plain messages. StartService builds three static dictionaries once per process, guarded by
 * _sync, by scanning every assembly that holds a component registered for IWSEnumCacheEntity.
 * FindMessageType reads those dictionaries without locking, so StartService must have run before
 * any lookup, because they are null until then.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Exceptions.Properties.WSInfrastructureError;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.WSFramework.IoC;

namespace Weltetra.WSFramework.Service
{
	[Component]
	public class MessageResourceService : IWSMessageResourceService, IService
	{
		protected static Dictionary<string, Type> _errorsApplication = null;
		protected static Dictionary<string, Type> _errorsInfrastructure = null;
		protected static Dictionary<string, Type> _errorsMessage = null;

		protected static object _sync = new object();

		#region IWSMessageResourceService Members

		/// <summary>
		/// Searches the application, infrastructure and message dictionaries in that order and
		/// reports the category of the first hit through messageClassType. When no dictionary has
		/// the code, null is returned and messageClassType is left as Message.
		/// </summary>
		public Type FindMessageType(string messageCode, out WSMessageClassTypeEnum messageClassType)
		{
			Type messageType = null;

			messageClassType = WSMessageClassTypeEnum.ApplicationError;
			if (_errorsApplication.TryGetValue(messageCode, out messageType))
			{
				return messageType;
			}

			messageClassType = WSMessageClassTypeEnum.InfrastructureError;
			if (_errorsInfrastructure.TryGetValue(messageCode, out messageType))
			{
				return messageType;
			}

			messageClassType = WSMessageClassTypeEnum.Message;
			if (_errorsMessage.TryGetValue(messageCode, out messageType))
			{
				return messageType;
			}

			return messageType;
		}

		#endregion IWSMessageResourceService Members

		#region IService Members

		public void Initialize()
		{
		}

		public void StartService()
		{
			lock (_sync)
			{
				// A non-null application dictionary means the scan has already run, so repeated
				// StartService calls do nothing.
				if (_errorsApplication != null)
				{
					return;
				}
				_errorsApplication = new Dictionary<string, Type>();
				_errorsInfrastructure = new Dictionary<string, Type>();
				_errorsMessage = new Dictionary<string, Type>();

				ComponentInfo[] components = ComponentRegistryStorage.Instance.QueryComponentsInfo(typeof(IWSEnumCacheEntity));
				foreach (ComponentInfo info in components)
				{
					Type type = ComponentRegistryStorage.Instance.GetComponentType(info.GUID);
					Assembly assembly = type.Assembly;
					// Several registered components can live in the same assembly, so it may be
					// scanned more than once. The ContainsKey checks below stop Add from throwing
					// on the repeated keys, and the first type registered under a key wins.
					foreach (Type t in assembly.GetTypes())
					{
						if (typeof(IGenerateFieldInterface).IsAssignableFrom(t))
						{
							MessageClassTypeAttribute messageType = CommonEntityBase.GetTypeCustomAttribute<MessageClassTypeAttribute>(t);
							if (messageType == null)
							{
								continue;
							}
							else
							{
								foreach (MemberInfo mi in t.GetMembers())
								{
									// Example: for type A.B.Errors with member E1 this resolves
									// the type named "A.B.Properties.Errors.E1" and registers it
									// under key "A.B.E1". Members with no such type are skipped.
									Type enumType = assembly.GetType(t.Namespace + ".Properties." + t.Name + "." + mi.Name, false);
									if (null == enumType)
									{
										continue;
									}
									else
									{
										string key = t.Namespace + "." + mi.Name;
										switch (messageType.MessageClassType)
										{
											case WSMessageClassTypeEnum.ApplicationError:
												if (!_errorsApplication.ContainsKey(key))
												{
													_errorsApplication.Add(key, enumType);
												}
												break;
											case WSMessageClassTypeEnum.InfrastructureError:
												if (!_errorsInfrastructure.ContainsKey(key))
												{
													_errorsInfrastructure.Add(key, enumType);
												}
												break;
											case WSMessageClassTypeEnum.Message:
												if (!_errorsMessage.ContainsKey(key))
												{
													_errorsMessage.Add(key, enumType);
												}
												break;
											case WSMessageClassTypeEnum.Unknown:
											default:
												// nothing
												break;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		public void StopService()
		{
		}

		#endregion IService Members
	}
}
