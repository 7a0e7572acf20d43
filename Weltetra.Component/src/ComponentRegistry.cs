/*
 * Keeps a cache of component descriptions supplied by loaders, keyed by GUID and indexed by type
 * full name, and turns them into instances on request. Registration goes through
 * RegisterComponents(loader). It records the loader, drops entries that loader no longer reports,
 * adds or updates the rest while raising before and after events, and creates and starts service
 * instances. Queries, creation and service lookups read the cache under one lock, then fall back
 * to or add results from an optional parent registry. A separate weakly held subscriber list,
 * guarded by its own lock, routes Notify calls to methods whose parameters accept the subjects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Weltetra.Component.Interfaces;

namespace Weltetra.Component
{
    /// <summary>
    /// One instance implements both interfaces, so it can be handed out as either. The parent is
    /// stored as IComponentRegistry and cast to IComponentAPI wherever the overloads with
    /// categories, aliases or defaults are needed.
    /// </summary>
    public class ComponentRegistry : IComponentRegistry, IComponentAPI
    {
        #region Constructor and destructor

        /// <summary>
        /// Creates a root registry. The null is cast so that the constructor taking a parent is
        /// chosen. With no parent, any lookup that misses locally ends in null, an empty result, a
        /// default value or a lookup error.
        /// </summary>
        public ComponentRegistry()
            : this(null as IComponentRegistry)
        {
        }

        public ComponentRegistry(IComponentRegistry parentRegistry)
        {
            // The parent may be null, and each fallback below tests it first. When the parent is
            // also a ComponentRegistry it repeats the same fallback with its own parent, so a
            // chain of registries is searched from the innermost outward.
            m_parentRegistry = parentRegistry;
        }

        #endregion

        #region Events

        /// <summary>
        /// BeforeRegisterComponentEvent returns a bool that can veto adding a new GUID; the other
        /// events only notify. All six are raised while m_componentCacheLock is held. A handler on
        /// the same thread can call back into the registry because C# locks are reentrant, but work
        /// it hands to another thread waits until the lock is released.
        /// </summary>
        public event BeforeRegisterComponentDelegate BeforeRegisterComponentEvent;
        public event AfterRegisterComponentDelegate AfterRegisterComponentEvent;

        /// <summary>
        /// Raised only when a known GUID comes back with the same type name but a different
        /// assembly full name. Both handlers receive the old and the new description.
        /// </summary>
        public event BeforeUpdateComponentDelegate BeforeUpdateComponentEvent;
        public event AfterUpdateComponentDelegate AfterUpdateComponentEvent;

        /// <summary>
        /// Raised for explicit UnregisterComponent calls and for entries a loader stops reporting.
        /// The before event fires ahead of stopping the service; the after event fires once neither
        /// index holds the GUID.
        /// </summary>
        public event BeforeUnregisterComponentDelegate BeforeUnregisterComponentEvent;
        public event AfterUnregisterComponentDelegate AfterUnregisterComponentEvent;

        #endregion

        #region ComponentRegistry Members

        /// <summary>
        /// Wraps one type in a TypeComponentLoader and returns the first description it reports, or
        /// null when it reports none. The description is returned even when a
        /// BeforeRegisterComponentEvent handler declined it, so a non-null result alone does not
        /// show that the cache holds it.
        /// </summary>
        public ComponentInfo RegisterComponent(Type type, string guid, Type[] categories, string alias)
        {
            TypeComponentLoader loader = new TypeComponentLoader(type, guid, categories, alias);
            ComponentInfo[] infos = RegisterComponents(loader);
            if (infos != null && infos.Length > 0)
            {
                return infos[0];
            }
            return null;
        }

        /// <summary>
        /// Registers an existing object. Because the loader is a ServiceComponentLoader,
        /// SetupServiceInstance uses this very object as the service instance instead of
        /// constructing one. It is then started with the other services of the pass.
        /// </summary>
        public ComponentInfo RegisterService(object service, string guid, Type[] categories, string alias)
        {
            ServiceComponentLoader loader = new ServiceComponentLoader(service, guid, categories, alias);
            ComponentInfo[] infos = RegisterComponents(loader);
            if (infos != null && infos.Length > 0)
            {
                return infos[0];
            }
            return null;
        }

        /// <summary>
        /// Re-runs every loader seen so far, so components a loader now reports differently are
        /// added, updated or dropped. The loader dictionary is not changed during the loop, because
        /// each loader's GUID is already a key. Results are concatenated in loader order, and each
        /// call takes the cache lock separately.
        /// </summary>
        public ComponentInfo[] RegisterComponents()
        {
            List<ComponentInfo> infos = new List<ComponentInfo>();

            foreach (IComponentLoader loader in m_componentLoaders.Values)
            {
                ComponentInfo[] componentsInfo = RegisterComponents(loader);
                if (componentsInfo != null && componentsInfo.Length > 0)
                {
                    infos.AddRange(componentsInfo);
                }
            }

            return infos.ToArray();
        }

        /// <summary>
        /// Synchronizes the cache with one loader in three steps under the cache lock. First it
        /// removes entries this loader owned but no longer reports. Then it adds or updates the
        /// reported entries, and finally it starts the services created or replaced in this pass.
        /// Returns the loader's full list, or null if it reported nothing.
        /// </summary>
        public ComponentInfo[] RegisterComponents(IComponentLoader componentLoader)
        {
            ComponentInfo[] componentsInfo = null;

            lock (m_componentCacheLock)
            {
                // Loaders are keyed by their GUID. When two loader objects share a GUID, the first
                // stays in the dictionary for later RegisterComponents() calls, but this pass
                // still uses the loader passed in.
                if (!m_componentLoaders.ContainsKey(componentLoader.GUID))
                {
                    m_componentLoaders.Add(componentLoader.GUID, componentLoader);
                }

                // Load components info...
                componentsInfo = componentLoader.GetComponentsInfo();

                // Remove unregistered components...
                if (m_componentCacheByGUID.Keys.Count > 0)
                {
                    // Local cache...
                    List<string> componentGUIDs = new List<string>();
                    // Build local cache...
                    if (componentsInfo != null && componentsInfo.Length > 0)
                    {
                        foreach (ComponentInfo info in componentsInfo)
                        {
                            componentGUIDs.Add(info.GUID);
                        }
                    }

                    // Check loaders...
                    for (int i = 0; i < m_componentCacheByGUID.Keys.Count; i++)
                    {
                        // ElementAt walks the keys from the start each time. The decrement after a
                        // removal makes the next pass look at the key that moved into this
                        // position, so no entry is skipped.
                        string guid = m_componentCacheByGUID.Keys.ElementAt(i);
                        string ldrGuid = m_componentCacheByGUID[guid].Loader.GUID;
                        // Ownership is decided by the loader GUID stored with each entry. Example:
                        // a loader that earlier reported G1 and G2 and now reports only G2 causes
                        // G1 to be unregistered, while entries from other loaders are untouched.
                        if (ldrGuid == componentLoader.GUID && !componentGUIDs.Contains(guid))
                        {
                            CachedComponentInfo cci = m_componentCacheByGUID[guid];

                            if (BeforeUnregisterComponentEvent != null)
                            {
                                BeforeUnregisterComponentEvent(this, cci.Info);
                            }

                            // Only components whose description names IService reach StopService,
                            // and that method acts only on a Started service. A created but never
                            // started instance is therefore dropped without StopService being
                            // called.
                            if (Utils.ImplementsInterfaces(cci.Info, new Type[] { typeof(IService) }))
                            {
                                StopService(cci);
                            }

                            string typeName = cci.Info.TypeFullName;
                            m_componentCacheByGUID.Remove(guid);
                            // The by-name index maps a type full name to the GUIDs registered
                            // under it. The key is removed when its list empties, so
                            // QueryComponentsInfoByName then finds nothing for that name.
                            m_componentCacheByName[typeName].Remove(guid);
                            if (m_componentCacheByName[typeName].Count == 0)
                            {
                                m_componentCacheByName.Remove(typeName);
                            }
                            i--;

                            if (AfterUnregisterComponentEvent != null)
                            {
                                AfterUnregisterComponentEvent(this, cci.Info);
                            }
                        }
                    }
                }

                // Update components...
                if (componentsInfo != null && componentsInfo.Length > 0)
                {
                    // Services...
                    List<CachedComponentInfo> services = new List<CachedComponentInfo>();

                    // Update
                    foreach (ComponentInfo info in componentsInfo)
                    {
                        // A GUID not yet cached is added to both indexes unless a handler vetoes
                        // it. A GUID already cached goes to the update branch instead, so
                        // reporting the same GUID twice in one list adds it only once.
                        if (!m_componentCacheByGUID.ContainsKey(info.GUID))
                        {
                            bool res = true;

                            if (BeforeRegisterComponentEvent != null)
                            {
                                // With several handlers attached, the multicast delegate yields
                                // the result of the last one invoked, so only that handler's
                                // answer decides.
                                res = BeforeRegisterComponentEvent(this, info);
                            }

                            if (res)
                            {
                                m_componentCacheByGUID.Add(info.GUID, new CachedComponentInfo(componentLoader, info));
                                if (!m_componentCacheByName.ContainsKey(info.TypeFullName))
                                {
                                    // Several GUIDs can share a type full name, for example one
                                    // class registered under two aliases, so the index keeps a
                                    // list per name.
                                    m_componentCacheByName.Add(info.TypeFullName, new List<string>(new string[] { info.GUID }));
                                }
                                else
                                {
                                    m_componentCacheByName[info.TypeFullName].Add(info.GUID);
                                }
                                CachedComponentInfo cci = m_componentCacheByGUID[info.GUID];
                                // Services are only collected here and started after the whole
                                // list is processed. Every component of this loader is therefore
                                // already cached when the first StartService runs.
                                if (SetupServiceInstance(cci, componentLoader))
                                {
                                    services.Add(cci);
                                }

                                if (AfterRegisterComponentEvent != null)
                                {
                                    AfterRegisterComponentEvent(this, info);
                                }
                            }
                        }
                        else
                        {
                            CachedComponentInfo allreadyRegisteredCCI = m_componentCacheByGUID[info.GUID];
                            // A GUID stays bound to one type full name for the life of the entry.
                            // Reusing it for another type throws, which leaves the rest of this
                            // list unprocessed.
                            if (allreadyRegisteredCCI.Info.TypeFullName != info.TypeFullName)
                            {
                                throw new ComponentRegistrationError(String.Format("Can not register component with FullName <{0}>.\r\n" +
                                    "Another component with same GUID <{1}> but different FullName <{2}> is allready registered.",
                                    info.TypeFullName, allreadyRegisteredCCI.Info.GUID, allreadyRegisteredCCI.Info.TypeFullName));
                            }

                            // Equal type name and equal assembly full name means nothing changed.
                            // The entry, its loaded type and any running service are kept as they
                            // are.
                            if (m_componentCacheByGUID[info.GUID].Info.AssemblyFullName != info.AssemblyFullName)
                            {
                                if (BeforeUpdateComponentEvent != null)
                                {
                                    BeforeUpdateComponentEvent(this, allreadyRegisteredCCI.Info, info);
                                }
                                CachedComponentInfo cci = m_componentCacheByGUID[info.GUID];
                                // NOTE: not releasing any resources here, service releasing resources must be implemented in StopService method...
                                if (Utils.ImplementsInterfaces(info, new Type[] { typeof(IService) }))
                                {
                                    // The IService test uses the new description. The old instance
                                    // is stopped only if it reached Started.
                                    StopService(cci);
                                }
                                // A fresh entry clears SystemType, so the type is loaded again
                                // from the new assembly on next use. The by-name index needs no
                                // change, because the type name was checked equal above.
                                cci = new CachedComponentInfo(componentLoader, info);
                                m_componentCacheByGUID[info.GUID] = cci;
                                if (SetupServiceInstance(cci, componentLoader))
                                {
                                    services.Add(cci);
                                }

                                if (AfterUpdateComponentEvent != null)
                                {
                                    AfterUpdateComponentEvent(this, allreadyRegisteredCCI.Info, info);
                                }
                            }
                        }
                    }

                    // Start services...
                    foreach (CachedComponentInfo cci in services)
                    {
                        // StartService throws on the first failing service. Services later in this
                        // list are then left in the Created state.
                        StartService(cci);
                    }
                }
            }

            // The list includes descriptions a handler vetoed, since it is the loader's output and
            // not the set that was cached.
            return componentsInfo;
        }

        /// <summary>
        /// Decides whether a cached entry gets a service instance. An object supplied through a
        /// ServiceComponentLoader is used as is. A type whose description names IService gets one
        /// built by SetupComponentInstance with no constructor arguments. Anything else returns
        /// false and gets no instance. On success the state is Created; any failure sets Invalid,
        /// clears the instance and throws ComponentRegistrationError.
        /// </summary>
        private bool SetupServiceInstance(CachedComponentInfo cci, IComponentLoader loader)
        {
            if (typeof(ServiceComponentLoader).IsAssignableFrom(loader.GetType()))
            {
                cci.ServiceInstance = (loader as ServiceComponentLoader).Service;
            }
            else if (Utils.ImplementsInterfaces(cci.Info, new Type[] { typeof(IService) }))
            {
                cci.ServiceInstance = null;
            }
            else
            {
                return false;
            }

            cci.ServiceState = ServiceStateEnum.Initial;

            try
            {
                cci.ServiceInstance = SetupComponentInstance(cci, null, cci.ServiceInstance);
                cci.ServiceState = ServiceStateEnum.Created;
                return true;
            }
            catch (Exception ex)
            {
                cci.ServiceInstance = null;
                cci.ServiceState = ServiceStateEnum.Invalid;
                throw new ComponentRegistrationError(String.Format(@"Failed to create new service instance with FullName <{0}>.", cci.Info.TypeFullName), ex);
            }
        }

        /// <summary>
        /// Moves a service from Created to Started by calling IService.StartService. Any other
        /// state is left alone, so repeated calls from GetService and GetServices are harmless and
        /// a Stopped or Invalid service is not restarted here. A failure marks the service Invalid
        /// and throws a wrapped error.
        /// </summary>
        private void StartService(CachedComponentInfo cci)
        {
            if (cci.ServiceState == ServiceStateEnum.Created &&
                typeof(IService).IsAssignableFrom(cci.ServiceInstance.GetType()))
            {
                try
                {
                    (cci.ServiceInstance as IService).StartService();
                    cci.ServiceState = ServiceStateEnum.Started;
                }
                catch (Exception ex)
                {
                    cci.ServiceState = ServiceStateEnum.Invalid;
                    throw new ComponentRegistrationError(String.Format(@"Failed to start service component with FullName <{0}>.", cci.ServiceInstance.GetType().FullName), ex);
                }
            }
        }

        /// <summary>
        /// Counterpart of StartService: only a Started service is stopped, and it becomes Stopped.
        /// A failure marks it Invalid and throws ComponentRegistrationError wrapping the cause.
        /// Callers remove or replace the entry only after this returns.
        /// </summary>
        private void StopService(CachedComponentInfo cci)
        {
            if (cci.ServiceState == ServiceStateEnum.Started &&
                typeof(IService).IsAssignableFrom(cci.ServiceInstance.GetType()))
            {
                try
                {
                    (cci.ServiceInstance as IService).StopService();
                    cci.ServiceState = ServiceStateEnum.Stopped;
                }
                catch (Exception ex)
                {
                    cci.ServiceState = ServiceStateEnum.Invalid;
                    throw new ComponentRegistrationError(String.Format(@"Failed to stop service component with FullName <{0}>.", cci.Info.TypeFullName), ex);
                }
            }
        }

        /// <summary>
        /// Finishes an instance for a cached entry. It resolves the entry's type and creates an
        /// instance unless one is passed in. If the instance implements the container interfaces,
        /// it receives its description and this registry, and its attributed methods are
        /// subscribed. Both service setup and CreateComponentHelper go through here, so every
        /// instance the registry produces gets the same wiring.
        /// </summary>
        private object SetupComponentInstance(CachedComponentInfo componentInfo,
            object[] constructorParams, object componentInstance)
        {
            // The type is resolved once per cached entry and reused by later calls. A supplied
            // instance gives it directly; otherwise the loader reads the assembly named in the
            // description and the type is looked up by full name.
            if (componentInfo.SystemType == null)
            {
                if (componentInstance != null)
                {
                    componentInfo.SystemType = componentInstance.GetType();
                }
                else
                {
                    try
                    {
                        Assembly assembly = componentInfo.Loader.ReadAssembly(componentInfo.Info.AssemblyFullName);
                        componentInfo.SystemType = assembly.GetType(componentInfo.Info.TypeFullName);
                    }
                    catch (Exception ex)
                    {
                        componentInfo.SystemType = null;
                        throw new Exception(String.Format(@"Failed to load Component [{0}] from assembly [{1}]",
                            componentInfo.Info.TypeFullName, componentInfo.Info.AssemblyFullName), ex);
                    }
                }
            }

            if (componentInstance == null)
            {
                // Constructor arguments select a constructor by their runtime types, so no
                // argument may be null. Example: new object[] { "a", 3 } looks for a public
                // constructor taking a String and an Int32.
                if (constructorParams != null && constructorParams.Length > 0)
                {
                    List<Type> types = new List<Type>();
                    foreach (object constructorParam in constructorParams)
                    {
                        types.Add(constructorParam.GetType());
                    }
                    ConstructorInfo cstInfo = componentInfo.SystemType.GetConstructor(types.ToArray());
                    if (cstInfo != null)
                    {
                        componentInstance = cstInfo.Invoke(constructorParams);
                    }
                    else
                    {
                        // Builds the list of argument types for the message, for example
                        // "System.String, System.Int32".
                        string paramsTypesInfo = "";
                        for (int i = 0; i < types.Count; i++)
                        {
                            if (paramsTypesInfo.Length > 0) paramsTypesInfo += ", ";
                            paramsTypesInfo += types[i].FullName;
                        }
                        throw new Exception(String.Format(@"Can not create Component instance [{0}] from assembly [{1}].
Failed to find constructor with argument(s) of type(s) <{2}>",
                            componentInfo.Info.TypeFullName, componentInfo.Info.AssemblyFullName, paramsTypesInfo));
                    }
                }
                else
                {
                    // Without arguments the instance comes from Assembly.CreateInstance by full
                    // name, which needs a public parameterless constructor.
                    componentInstance = componentInfo.SystemType.Assembly.CreateInstance(componentInfo.SystemType.FullName);
                }
            }

            // Runs for supplied instances too, so a registered service object also receives its
            // description and this registry.
            if (componentInstance is IComponentInfoContainer)
            {
                (componentInstance as IComponentInfoContainer).ComponentInfo = componentInfo.Info;
            }

            if (componentInstance is IComponentRegistryContainer)
            {
                (componentInstance as IComponentRegistryContainer).ComponentRegistry = this;
            }

            // Each public method carrying SubscribeAttribute is subscribed for this instance.
            // Subscriptions are keyed by target object, so every new instance adds its own
            // entries. They are held weakly and disappear from Notify once the instance is
            // collected.
            foreach (MethodInfo method in componentInfo.SystemType.GetMethods())
            {
                foreach (SubscribeAttribute attr in method.GetCustomAttributes(typeof(SubscribeAttribute), false))
                {
                    Subscribe(componentInstance, method.Name, attr.SubjectTypes);
                }
            }

            return componentInstance;
        }

        /// <summary>
        /// Removes one locally cached GUID; an unknown GUID is ignored and the parent is not
        /// consulted. The owning loader stays in m_componentLoaders, so a later
        /// RegisterComponents() call adds the component again if the loader still reports it.
        /// </summary>
        public void UnregisterComponent(string guid)
        {
            lock (m_componentCacheLock)
            {
                if (m_componentCacheByGUID.ContainsKey(guid))
                {
                    CachedComponentInfo cci = m_componentCacheByGUID[guid];

                    if (BeforeUnregisterComponentEvent != null)
                    {
                        BeforeUnregisterComponentEvent(this, cci.Info);
                    }

                    if (Utils.ImplementsInterfaces(cci.Info, new Type[] { typeof(IService) }))
                    {
                        // If stopping fails, the exception leaves this method before the entry is
                        // removed. The component then stays registered with an Invalid state.
                        StopService(cci);
                    }

                    string typeName = cci.Info.TypeFullName;
                    m_componentCacheByGUID.Remove(guid);
                    m_componentCacheByName[typeName].Remove(guid);
                    if (m_componentCacheByName[typeName].Count == 0)
                    {
                        m_componentCacheByName.Remove(typeName);
                    }

                    if (AfterUnregisterComponentEvent != null)
                    {
                        AfterUnregisterComponentEvent(this, cci.Info);
                    }
                }
            }
        }

        #endregion

        #region Notification Management

        /// <summary>
        /// One subscription: the method to invoke, the subject types it was registered for in
        /// parameter order, and a weak reference to the target. The weak reference means
        /// subscribing does not keep the target alive.
        /// </summary>
        private class SubscriberInfo
        {
            public Type[] SubjectTypes;
            public WeakReference SubscriberRef;
            public MethodInfo Method;
        }

        /// <summary>
        /// A match needs the same live target, the same method name, and the same subject type
        /// names in the same order. A subject type name mismatch moves on to the next entry.
        /// </summary>
        private int FindSubscriberInfo(object subscriber, MethodInfo method, Type[] subjectTypes)
        {
            // A linear scan that returns the index of the first match, or -1. Callers hold
            // m_subscribersLock, because Notify removes dead entries and shifts the indexes.
            for (int sidx = 0; sidx < m_subscribers.Count; sidx++)
            {
                SubscriberInfo subscriberInfo = m_subscribers[sidx];
                if (subscriberInfo.SubscriberRef.Target == subscriber &&
                        subscriberInfo.Method.Name == method.Name &&
                        subscriberInfo.SubjectTypes.Length == subjectTypes.Length)
                {
                    bool match = true;
                    for (int i = 0; i < subjectTypes.Length; i++)
                    {
                        if (subjectTypes[i].FullName != subscriberInfo.SubjectTypes[i].FullName)
                        {
                            match = false;
                            break;
                        }
                    }
                    if (match)
                    {
                        return sidx;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Validates the request in three stages before touching the list: the arguments are
        /// present, a public method is found by name and subject types, and its parameters accept
        /// the subjects. The reflection work runs outside the lock; only the duplicate check and
        /// the add are locked, so they cannot interleave with another thread.
        /// </summary>
        public void Subscribe(object subscriber, string methodName, params Type[] subjectTypes)
        {
            if (subscriber == null || String.IsNullOrEmpty(methodName) ||
                subjectTypes == null || subjectTypes.Length < 1)
            {
                throw new SubscribeError(String.Format("Invalid subscribtion arguments specified on method \"{0}\".", methodName));
            }

            Type t = subscriber.GetType();
            // GetMethod with a type array matches a public method whose parameter list fits these
            // types. The subject types therefore also choose among overloads that share a name.
            MethodInfo method = t.GetMethod(methodName, subjectTypes);
            if (method == null)
            {
                string paramsTypesInfo = "";
                for (int i = 0; i < subjectTypes.Length; i++)
                {
                    if (paramsTypesInfo.Length > 0) paramsTypesInfo += ", ";
                    paramsTypesInfo += subjectTypes[i].FullName;
                }
                throw new SubscribeError(String.Format("Failed to find method by name <{0}> with parameter(s) of type(s) <{1}> in <{2}>", methodName, paramsTypesInfo, subscriber.GetType().FullName));
            }

            ParameterInfo[] pInfos = method.GetParameters();
            // A second guard on the parameter count, needed before the per-parameter check below
            // indexes pInfos by subject position.
            if (pInfos.Length != subjectTypes.Length)
            {
                throw new SubscribeError(String.Format("Invalid subscribtion arguments specified on method \"{0}\".", methodName));
            }

            for (int i = 0; i < subjectTypes.Length; i++)
            {
                Type subjectType = subjectTypes[i];
                Type paramType = pInfos[i].ParameterType;
                // A parameter of type Object accepts any subject; otherwise the parameter type must
                // be assignable from the subject type.
                if (paramType != typeof(Object) && !paramType.IsAssignableFrom(subjectType))
                {
                    throw new SubscribeError(String.Format("Invalid subscribtion arguments specified on method \"{0}\".\r\nSubject of type \"{1}\" is not assignable from method parameter \"{2}\" of type \"{3}\"", method.Name, subjectType.FullName, pInfos[i].Name, paramType.FullName));
                }
            }

            lock (m_subscribersLock)
            {
                // The same live target, method name and subject types may be registered only once.
                // A second attempt throws rather than doubling notifications.
                int sidx = FindSubscriberInfo(subscriber, method, subjectTypes);
                if (sidx != -1)
                {
                    string methodParamTypesInfo = "";
                    for (int i = 0; i < pInfos.Length; i++)
                    {
                        if (methodParamTypesInfo.Length > 0) methodParamTypesInfo += ", ";
                        methodParamTypesInfo += pInfos[i].ParameterType.FullName;
                    }
                    string subjectTypesInfo = "";
                    for (int i = 0; i < subjectTypes.Length; i++)
                    {
                        if (subjectTypesInfo.Length > 0) subjectTypesInfo += ", ";
                        subjectTypesInfo += subjectTypes[i].FullName;
                    }
                    throw new SubscribeError(String.Format(@"Instance of type <{0}> is allready subscribed.
Method name: <{1}>
Method parameter(s) type(s): <{2}>
Subject(s) type(s): <{3}>",
                        subscriber.GetType().FullName, method.Name, methodParamTypesInfo, subjectTypesInfo));
                }
                m_subscribers.Add(new SubscriberInfo()
                {
                    SubjectTypes = subjectTypes,
                    SubscriberRef = new WeakReference(subscriber),
                    Method = method,
                });
            }
        }

        /// <summary>
        /// Mirrors Subscribe's argument checks, but a method that cannot be found, or a
        /// subscription that is not present, is silently ignored.
        /// </summary>
        public void Unsubscribe(object subscriber, string methodName, params Type[] subjectTypes)
        {
            if (subscriber == null || String.IsNullOrEmpty(methodName) ||
                subjectTypes == null || subjectTypes.Length < 1)
            {
                throw new SubscribeError(String.Format("Invalid subscribtion arguments specified on method \"{0}\".", methodName));
            }

            Type t = subscriber.GetType();
            MethodInfo method = t.GetMethod(methodName, subjectTypes);
            if (method == null)
            {
                return;
            }

            lock (m_subscribersLock)
            {
                int sidx = FindSubscriberInfo(subscriber, method, subjectTypes);
                if (sidx != -1)
                {
                    m_subscribers.RemoveAt(sidx);
                }
            }
        }

        /// <summary>
        /// Delivers subjects to every live subscriber whose stored subject types accept them
        /// position by position, then forwards them to the parent. Matching happens under
        /// m_subscribersLock and collects a snapshot. Invocation happens after the lock is
        /// released, so handlers run without holding it.
        /// </summary>
        public void Notify(object[] subjects)
        {
            // At least one subject must be specified for notification...
            if (subjects == null || subjects.Length < 1)
            {
                throw new ArgumentException(@"Invalid subjects specified.");
            }

            // Prepare subscribers array...
            List<SubscriberInfo> subscribersToNotify = new List<SubscriberInfo>();

            // Lock subscribers array...
            lock (m_subscribersLock)
            {
                // Walk subscribers...
                for (int i = 0; i < m_subscribers.Count; i++)
                {
                    // Get subscriber...
                    SubscriberInfo subscriberInfo = m_subscribers[i];
                    // If subscriber weak ref target is gone...
                    if (!subscriberInfo.SubscriberRef.IsAlive)
                    {
                        // ...remove subscriber...
                        m_subscribers.RemoveAt(i);
                        // ...adjust walk...
                        i--;
                    }
                    else
                    {
                        // If subjects count does not match, skip this subscriber...
                        if (subscriberInfo.SubjectTypes.Length != subjects.Length)
                        {
                            continue;
                        }

                        // Check if subscriber is subscribed to all subjects...
                        bool notify = true;
                        // Example: a subscriber stored with one subject type IFoo receives
                        // Notify(new object[] { x }) when x's runtime type implements IFoo; a
                        // two-subject call never reaches it because the counts differ. Every
                        // subject must be non-null, since its runtime type is read.
                        for (int j = 0; j < subjects.Length; j++)
                        {
                            // If subject does not match, skip subscriber...
                            if (!subscriberInfo.SubjectTypes[j].IsAssignableFrom(subjects[j].GetType()))
                            {
                                notify = false;
                                break;
                            }
                        }

                        if (notify)
                        {
                            subscribersToNotify.Add(subscriberInfo);
                        }
                    }
                }
            }

            // Notify subscribers...
            foreach (SubscriberInfo subscriberInfo in subscribersToNotify)
            {
                // Subjects are passed as the argument array in the same order. An exception from a
                // handler leaves this loop, so later subscribers and the parent registry are not
                // notified in that call.
                subscriberInfo.Method.Invoke(subscriberInfo.SubscriberRef.Target, subjects);
            }

            // If a parent component registry exists, notify the parent too...
            if (m_parentRegistry != null)
            {
                // Forwarded after local delivery, so subscribers in this registry are notified
                // before those in the parent.
                m_parentRegistry.Notify(subjects);
            }
        }

        #endregion

        #region Component Query Methods

        /// <summary>
        /// The query overloads fill in defaults: no exclusions, any single category is enough
        /// unless requireAllCategories is set, and the parent chain is included. Type arguments are
        /// reduced to full names before matching.
        /// </summary>
        public ComponentInfo[] QueryComponentsInfo(Type type)
        {
            return QueryComponentsInfoHelper(new Type[] { type }, null, false, true);
        }

        public ComponentInfo[] QueryComponentsInfo(Type[] types, Type[] categories)
        {
            return QueryComponentsInfoHelper(types, categories, false, true);
        }

        public ComponentInfo[] QueryComponentsInfo(Type[] types, Type[] categories, bool requireAllCategories)
        {
            return QueryComponentsInfoHelper(types, categories, requireAllCategories, true);
        }

        /// <summary>
        /// String overloads take type and category full names directly and skip the Type-to-name
        /// step.
        /// </summary>
        public ComponentInfo[] QueryComponentsInfo(string type)
        {
            return QueryComponentsInfoHelper(new string[] { type }, null, false, true);
        }

        public ComponentInfo[] QueryComponentsInfo(string[] types, string[] categories)
        {
            return QueryComponentsInfoHelper(types, categories, false, true);
        }

        public ComponentInfo[] QueryComponentsInfo(string[] types, string[] categories, bool requireAllCategories)
        {
            return QueryComponentsInfoHelper(types, categories, requireAllCategories, true);
        }

        public ComponentInfo[] QueryComponentsInfo(Type[] types, Type[] excludeTypes, Type[] categories, Type[] excludeCategories)
        {
            return QueryComponentsInfoHelper(types, excludeTypes, categories, excludeCategories, false, true);
        }

        public ComponentInfo[] QueryComponentsInfo(Type[] types, Type[] excludeTypes, Type[] categories, Type[] excludeCategories, bool requireAllCategories)
        {
            return QueryComponentsInfoHelper(types, excludeTypes, categories, excludeCategories, requireAllCategories, true);
        }

        public ComponentInfo[] QueryComponentsInfo(string[] types, string[] excludeTypes, string[] categories, string[] excludeCategories)
        {
            return QueryComponentsInfoHelper(types, excludeTypes, categories, excludeCategories, false, true);
        }

        public ComponentInfo[] QueryComponentsInfo(string[] types, string[] excludeTypes, string[] categories, string[] excludeCategories, bool requireAllCategories)
        {
            return QueryComponentsInfoHelper(types, excludeTypes, categories, excludeCategories, requireAllCategories, true);
        }

        protected ComponentInfo[] QueryComponentsInfoHelper(Type[] types, Type[] categories, bool requireAllCategories, bool queryParentRegistry)
        {
            return QueryComponentsInfoHelper(types, null, categories, null, requireAllCategories, queryParentRegistry);
        }

        /// <summary>
        /// Converts each Type array to its full names, and a null array becomes an empty one. The
        /// string helper therefore never receives a null list through this path.
        /// </summary>
        protected ComponentInfo[] QueryComponentsInfoHelper(Type[] types, Type[] excludeTypes, Type[] categories, Type[] excludeCategories, bool requireAllCategories, bool queryParentRegistry)
        {
            List<string> typeNames = new List<string>();
            if (types != null)
            {
                foreach (Type t in types)
                {
                    typeNames.Add(t.FullName);
                }
            }

            List<string> excludeTypeNames = new List<string>();
            if (excludeTypes != null)
            {
                foreach (Type t in excludeTypes)
                {
                    excludeTypeNames.Add(t.FullName);
                }
            }

            List<string> categoryNames = new List<string>();
            if (categories != null)
            {
                foreach (Type t in categories)
                {
                    categoryNames.Add(t.FullName);
                }
            }

            List<string> excludeCategoryNames = new List<string>();
            if (excludeCategories != null)
            {
                foreach (Type t in excludeCategories)
                {
                    excludeCategoryNames.Add(t.FullName);
                }
            }

            return QueryComponentsInfoHelper(typeNames.ToArray(), excludeTypeNames.ToArray(), categoryNames.ToArray(), excludeCategoryNames.ToArray(), requireAllCategories, queryParentRegistry);
        }

        protected ComponentInfo[] QueryComponentsInfoHelper(string[] types, string[] categories, bool requireAllCategories, bool queryParentRegistry)
        {
            return QueryComponentsInfoHelper(types, null, categories, null, requireAllCategories, queryParentRegistry);
        }

        /// <summary>
        /// Scans every cached entry under the cache lock. An entry is kept when it matches a
        /// requested type directly or through an interface, passes the category check, and matches
        /// neither exclusion list. Exclusions are tested only when their list is non-empty, and
        /// types are excluded by the interface check alone.
        /// </summary>
        protected ComponentInfo[] QueryComponentsInfoHelper(string[] types, string[] excludeTypes, string[] categories, string[] excludeCategories, bool requireAllCategories, bool queryParentRegistry)
        {
            List<ComponentInfo> infos = new List<ComponentInfo>();

            lock (m_componentCacheLock)
            {
                foreach (CachedComponentInfo cci in m_componentCacheByGUID.Values)
                {
                    bool directMatch = Utils.ImplementsTypes(cci.Info, types);
                    bool interfaceMatch = Utils.ImplementsInterfaces(cci.Info, types);
                    bool categoryMatch = Utils.HasCategories(cci.Info, categories, requireAllCategories);

                    bool excludeTypeMatch = false;
                    if (excludeTypes != null && excludeTypes.Length > 0)
                    {
                        excludeTypeMatch = Utils.ImplementsInterfaces(cci.Info, excludeTypes);
                    }

                    bool excludeCategoryMatch = false;
                    if (excludeCategories != null && excludeCategories.Length > 0)
                    {
                        excludeCategoryMatch = Utils.HasCategories(cci.Info, excludeCategories);
                    }

                    if (directMatch || interfaceMatch)
                    {
                        if (categoryMatch && !excludeTypeMatch && !excludeCategoryMatch)
                        {
                            infos.Add(cci.Info);
                        }
                    }
                }
            }

            // If a parent registry exists, check parent registry too...
            if (queryParentRegistry && m_parentRegistry != null)
            {
                // The parent is queried through its public string overload, which has no
                // queryParentRegistry flag, so the parent's own parent is included as well. Local
                // results come first.
                infos.AddRange((m_parentRegistry as IComponentAPI).QueryComponentsInfo(
                    types, excludeTypes, categories, excludeCategories, requireAllCategories));
            }

            return infos.ToArray();
        }

        /// <summary>
        /// Returns the single description registered under the name across this registry and its
        /// parents, or null when there is none. Two or more, such as one class registered under two
        /// GUIDs, throw ComponentAmbiguousError.
        /// </summary>
        public ComponentInfo QueryComponentInfoByName(string fullClassName)
        {
            ComponentInfo[] infos = QueryComponentsInfoByName(new string[] { fullClassName });
            if (infos != null)
            {
                if (infos.Length == 1)
                {
                    return infos[0];
                }
                else if (infos.Length > 1)
                {
                    throw new ComponentAmbiguousError(String.Format("Ambiguous components found by FullTypeName {0}", fullClassName));
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the by-name index rather than scanning, and names with no entry are skipped. The
        /// array itself must be non-null.
        /// </summary>
        public ComponentInfo[] QueryComponentsInfoByName(string[] fullClassNames)
        {
            List<ComponentInfo> infos = new List<ComponentInfo>();

            lock (m_componentCacheLock)
            {
                foreach (string fullClassName in fullClassNames)
                {
                    if (m_componentCacheByName.ContainsKey(fullClassName))
                    {
                        foreach (string guid in m_componentCacheByName[fullClassName])
                        {
                            CachedComponentInfo cci = m_componentCacheByGUID[guid];
                            infos.Add(cci.Info);
                        }
                    }
                }
            }

            // If a parent registry exists, check parent registry too...
            if (m_parentRegistry != null)
            {
                infos.AddRange(
                    m_parentRegistry.QueryComponentsInfoByName(fullClassNames)
                    );
            }

            return infos.ToArray();
        }

        /// <summary>
        /// Parent results are appended, so a GUID registered both here and in a parent counts twice
        /// and makes this lookup ambiguous.
        /// </summary>
        public ComponentInfo QueryComponentInfoByGUID(string guid)
        {
            ComponentInfo[] infos = QueryComponentsInfoByGUID(new string[] { guid });
            if (infos != null)
            {
                if (infos.Length == 1)
                {
                    return infos[0];
                }
                else if (infos.Length > 1)
                {
                    throw new ComponentAmbiguousError(String.Format("Ambiguous components found by GUID {0}", guid));
                }
            }
            return null;
        }

        public ComponentInfo[] QueryComponentsInfoByGUID(string[] guids)
        {
            List<ComponentInfo> infos = new List<ComponentInfo>();

            lock (m_componentCacheLock)
            {
                foreach (string guid in guids)
                {
                    CachedComponentInfo cci = null;
                    if (m_componentCacheByGUID.TryGetValue(guid, out cci))
                    {
                        infos.Add(cci.Info);
                    }
                }
            }

            // If a parent registry exists, check parent registry too...
            if (m_parentRegistry != null)
            {
                infos.AddRange(
                    m_parentRegistry.QueryComponentsInfoByGUID(guids)
                    );
            }

            return infos.ToArray();
        }

        /// <summary>
        /// Returns the loaded type for a GUID, loading it and its category types on the first call.
        /// A GUID found locally never falls through to the parent, even when the type cannot be
        /// loaded. A failed load throws and leaves SystemType null, so the next call tries again.
        /// </summary>
        public Type GetComponentType(string guid)
        {
            lock (m_componentCacheLock)
            {
                CachedComponentInfo cci;
                if (m_componentCacheByGUID.TryGetValue(guid, out cci))
                {
                    if (cci.SystemType == null)
                    {
                        // Fetch component info and system type at once...
                        try
                        {
                            Assembly assembly = cci.Loader.ReadAssembly(cci.Info.AssemblyFullName);
                            cci.SystemType = assembly.GetType(cci.Info.TypeFullName);
                        }
                        catch (Exception ex)
                        {
                            cci.SystemType = null;
                            throw new Exception(String.Format(@"Failed to load Type of Component [{0}] from assembly [{1}]",
                                cci.Info.TypeFullName, cci.Info.AssemblyFullName), ex);
                        }
                        // Read categories...
                        if (cci.Info.Categories != null && cci.Info.Categories.Count > 0)
                        {
                            // Categories are resolved by full name in the component's own
                            // assembly. Assembly.GetType yields null for a name defined elsewhere,
                            // and that null is added as it is. Categories are read only when
                            // SystemType is first loaded here.
                            cci.CategoryTypes = new List<Type>();
                            foreach (string category in cci.Info.Categories)
                            {
                                Type t = cci.SystemType.Assembly.GetType(category);
                                cci.CategoryTypes.Add(t);
                            }
                        }
                    }
                    return cci.SystemType;
                }
            }
            // If a parent registry exists, get Type from parent registry...
            if (m_parentRegistry != null)
            {
                return m_parentRegistry.GetComponentType(guid);
            }
            return null;
        }

        public object CreateComponent(string guid)
        {
            return CreateComponentHelper(guid, true, null);
        }

        public object CreateComponentWithParams(string guid, object[] constructorParams)
        {
            return CreateComponentHelper(guid, true, constructorParams);
        }

        /// <summary>
        /// Each call builds a new instance through SetupComponentInstance and does not reuse
        /// service instances. Construction runs while the cache lock is held. queryParentRegistry
        /// lets GetComponentHelper stop here, since it handles the parent itself.
        /// </summary>
        protected object CreateComponentHelper(string guid, bool queryParentRegistry, object[] constructorParams)
        {
            lock (m_componentCacheLock)
            {
                CachedComponentInfo cci;
                if (m_componentCacheByGUID.TryGetValue(guid, out cci))
                {
                    return SetupComponentInstance(cci, constructorParams, null);
                }
            }

            // If a parent registry exists, get component from parent registry...
            if (queryParentRegistry && m_parentRegistry != null)
            {
                // The parent call with arguments is chosen only for a non-empty array. This
                // matches the local rule that an empty array means the parameterless path.
                if (constructorParams != null && constructorParams.Length > 0)
                {
                    return m_parentRegistry.CreateComponentWithParams(guid, constructorParams);
                }
                else
                {
                    return m_parentRegistry.CreateComponent(guid);
                }
            }

            return null;
        }

        public T GetComponent<T>() where T : class
        {
            // The literal false selects the overload with a bool requireAllCategories, not the one
            // with a default component. This form therefore throws ComponentLookupError when
            // nothing matches.
            return GetComponent<T>(null, null, false);
        }

        public T GetComponent<T>(Type[] categories) where T : class
        {
            return GetComponent<T>(categories, null, false);
        }

        public T GetComponent<T>(Type[] categories, string alias) where T : class
        {
            return GetComponent<T>(categories, alias, false);
        }

        /// <summary>
        /// Passes defaultComponent through, so a miss in this registry and its parents returns it
        /// instead of throwing.
        /// </summary>
        public T GetComponent<T>(Type[] categories, string alias, T defaultComponent) where T : class
        {
            return GetComponentHelper<T>(null, categories, alias, false, defaultComponent, null);
        }

        public T GetComponent<T>(Type[] categories, string alias, bool requireAllCategories) where T : class
        {
            // No default is supplied, so a null from the helper means nothing matched here or the
            // parent returned null, and that is turned into an error.
            T comp = GetComponentHelper<T>(null, categories, alias, requireAllCategories, default(T), null);
            if (comp == null)
            {
                List<string> categoryNames = new List<string>();
                if (categories != null)
                {
                    foreach (Type t in categories)
                    {
                        categoryNames.Add(t.FullName);
                    }
                }
                throw new ComponentLookupError(String.Format(@"Component not found by query:
Interface: {0}
Categories: {1}
Alias: {2}", typeof(T).FullName,
 String.Join(",", categoryNames.ToArray() ?? new string[] { }),
 alias ?? ""));
            }
            return comp;
        }

        public T GetComponent<T>(Type[] categories, string alias, bool requireAllCategories, T defaultComponent) where T : class
        {
            return GetComponentHelper<T>(null, categories, alias, requireAllCategories, defaultComponent, null);
        }

        /// <summary>
        /// The GUID must belong to a component that also matches T; a miss anywhere in the chain
        /// throws ComponentLookupError.
        /// </summary>
        public T GetComponent<T>(string guid) where T : class
        {
            object comp = GetComponentHelper<T>(guid, null, null, false, default(T), null);
            if (comp == null)
            {
                throw new ComponentLookupError(String.Format(@"Component not found by query:
GUID: {0}
Interface: {1}
Categories:
Alias:", guid ?? "",
 typeof(T).FullName));
            }
            return (T)comp;
        }

        public T GetComponentWithParams<T>(object[] constructorParams) where T : class
        {
            // As with GetComponent<T>(), the false literal selects the throwing overload with the
            // bool parameter.
            return GetComponentWithParams<T>(null, null, false, constructorParams);
        }

        public T GetComponentWithParams<T>(Type[] categories, object[] constructorParams) where T : class
        {
            return GetComponentWithParams<T>(categories, null, false, constructorParams);
        }

        public T GetComponentWithParams<T>(Type[] categories, string alias, object[] constructorParams) where T : class
        {
            return GetComponentWithParams<T>(categories, alias, false, constructorParams);
        }

        public T GetComponentWithParams<T>(Type[] categories, string alias, T defaultComponent, object[] constructorParams) where T : class
        {
            return GetComponentHelper<T>(null, categories, alias, false, defaultComponent, constructorParams);
        }

        public T GetComponentWithParams<T>(Type[] categories, string alias, bool requireAllCategories, object[] constructorParams) where T : class
        {
            T comp = GetComponentHelper<T>(null, categories, alias, requireAllCategories, default(T), constructorParams);
            if (comp == null)
            {
                List<string> categoryNames = new List<string>();
                if (categories != null)
                {
                    foreach (Type t in categories)
                    {
                        categoryNames.Add(t.FullName);
                    }
                }
                throw new ComponentLookupError(String.Format(@"Component not found by query:
Interface: {0}
Categories: {1}
Alias: {2}", typeof(T).FullName,
 String.Join(",", categoryNames.ToArray() ?? new string[] { }),
 alias ?? ""));
            }
            return comp;
        }

        public T GetComponentWithParams<T>(Type[] categories, string alias, bool requireAllCategories, T defaultComponent, object[] constructorParams) where T : class
        {
            return GetComponentHelper<T>(null, categories, alias, requireAllCategories, defaultComponent, constructorParams);
        }

        public T GetComponentWithParams<T>(string guid, object[] constructorParams) where T : class
        {
            object comp = GetComponentHelper<T>(guid, null, null, false, default(T), constructorParams);
            if (comp == null)
            {
                throw new ComponentLookupError(String.Format(@"Component not found by query:
GUID: {0}
Interface: {1}
Categories:
Alias:", guid ?? "",
 typeof(T).FullName));
            }
            return (T)comp;
        }

        /// <summary>
        /// Resolves one component of T. It queries this registry alone for T and the categories,
        /// turning null categories into an empty array. It then filters the results by GUID and
        /// alias after trimming and lower-casing both sides, and builds a new instance of the one
        /// surviving match. A null or empty GUID or alias means no filter on that field.
        /// </summary>
        protected T GetComponentHelper<T>(string guid, Type[] categories, string alias, bool requireAllCategories, T defaultComponent, object[] constructorParams) where T : class
        {
            Type interfaceType = typeof(T);

            // Query this registry on types (the parent registry is queried below)...
            Type[] types = new Type[] { interfaceType };
            ComponentInfo[] infos = QueryComponentsInfoHelper(types, categories ?? new Type[] { }, requireAllCategories, false);
            object comp = null;
            if (infos != null && infos.Length > 0)
            {
                foreach (ComponentInfo info in infos)
                {
                    // Guid must match...
                    string queryGuid = guid != null ? guid.Trim().ToLower() : guid;
                    string componentGuid = info.GUID != null ? info.GUID.Trim().ToLower() : info.GUID;
                    // Example: a query GUID " AB12 " and a component GUID "ab12" both become
                    // "ab12" and match.
                    if (!String.IsNullOrEmpty(queryGuid) && queryGuid != componentGuid)
                    {
                        continue;
                    }
                    // Alias must match...
                    string queryAlias = alias != null ? alias.Trim().ToLower() : alias;
                    string componentAlias = info.Alias != null ? info.Alias.Trim().ToLower() : info.Alias;
                    // Alias works the same way: " Main " in the query matches an alias "main". A
                    // component with no alias matches only a query with no alias.
                    if (!String.IsNullOrEmpty(queryAlias) && queryAlias != componentAlias)
                    {
                        continue;
                    }
                    // Create component...
                    if (comp == null)
                    {
                        // Only the first surviving match is built, with queryParentRegistry false,
                        // because its description came from this registry.
                        comp = CreateComponentHelper(info.GUID, false, constructorParams);
                    }
                    else
                    {
                        // A second match is an error, and the instance already built for the first
                        // one is dropped. The category names only feed the message.
                        List<string> categoryNames = new List<string>();
                        if (categories != null)
                        {
                            foreach (Type t in categories)
                            {
                                categoryNames.Add(t.FullName);
                            }
                        }
                        throw new ComponentAmbiguousError(String.Format(@"Ambiguous components found by query:
GUID: {0}
Interface: {1}
Categories: {2}
Alias: {3}
First Component Name found by query: ""{4}""
Second Component Name found by query: ""{5}""",
 guid ?? "", interfaceType.FullName,
 String.Join(",", categoryNames.ToArray() ?? new string[]{}),
 alias ?? "", comp.GetType().FullName, info.TypeFullName));
                    }
                }
            }

            if (comp == null)
            {
                if (m_parentRegistry != null)
                {
                    // With a GUID, the parent's GUID overload is used, which throws when nothing
                    // is found instead of returning defaultComponent. Without a GUID, the default
                    // travels up the chain and comes back from the outermost registry that misses.
                    if (constructorParams != null && constructorParams.Length > 0)
                    {
                        if (!String.IsNullOrEmpty(guid))
                        {
                            return (m_parentRegistry as IComponentAPI).GetComponentWithParams<T>(guid, constructorParams);
                        }
                        else
                        {
                            return (m_parentRegistry as IComponentAPI).GetComponentWithParams<T>(categories, alias, requireAllCategories, defaultComponent, constructorParams);
                        }
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(guid))
                        {
                            return (m_parentRegistry as IComponentAPI).GetComponent<T>(guid);
                        }
                        else
                        {
                            return (m_parentRegistry as IComponentAPI).GetComponent<T>(categories, alias, requireAllCategories, defaultComponent);
                        }
                    }
                }
                // Reached only when this registry has no parent.
                return defaultComponent;
            }
            return (T)comp;
        }



        /// <summary>
        /// Returns the running instances of every matching service rather than creating new
        /// objects. An empty list means none was found anywhere in the chain.
        /// </summary>
        public IList<T> GetServices<T>() where T : class
        {
            return GetServices<T>(null, null, false);
        }

        public IList<T> GetServices<T>(Type[] categories) where T : class
        {
            return GetServices<T>(categories, null, false);
        }

        public IList<T> GetServices<T>(Type[] categories, string alias) where T : class
        {
            return GetServices<T>(categories, alias, false);
        }

        public IList<T> GetServices<T>(Type[] categories, string alias, bool requireAllCategories) where T : class
        {
            return GetServicesHelper<T>(categories, alias, requireAllCategories);
        }

        /// <summary>
        /// Gathers service instances of T that match the categories and alias; there is no GUID
        /// filter. With no local match, the result is the parent's list alone; otherwise local
        /// services come first and the parent's are appended. Every local match must be a service
        /// with a created instance. An ordinary component implementing T has no ServiceInstance and
        /// makes the call throw.
        /// </summary>
        protected IList<T> GetServicesHelper<T>(Type[] categories, string alias, bool requireAllCategories) where T : class
        {
            Type interfaceType = typeof(T);

            // Query this registry on types (the parent registry is queried below)...
            Type[] types = new Type[] { interfaceType };
            ComponentInfo[] infos = QueryComponentsInfoHelper(types, categories ?? new Type[] { }, requireAllCategories, false);
            if (infos == null || infos.Length == 0)
            {
                if (m_parentRegistry != null)
                {
                    return (m_parentRegistry as IComponentAPI).GetServices<T>(categories, alias, requireAllCategories);
                }
                else
                {
                    return new List<T>();
                }
            }

            List<T> services = new List<T>();

            lock (m_componentCacheLock)
            {
                foreach (ComponentInfo info in infos)
                {
                    // Alias must match...
                    string queryAlias = alias != null ? alias.Trim().ToLower() : alias;
                    string componentAlias = info.Alias != null ? info.Alias.Trim().ToLower() : info.Alias;
                    // Here the test is written positively: an empty query alias accepts every
                    // entry; otherwise the trimmed, lower-cased aliases must be equal.
                    if (String.IsNullOrEmpty(queryAlias) || queryAlias == componentAlias)
                    {
                        CachedComponentInfo cci;
                        if (m_componentCacheByGUID.TryGetValue(info.GUID, out cci))
                        {
                            if (cci.SystemType == null)
                            {
                                throw new ComponentLookupError(String.Format(@"Failed to get service instance. Service SystemType is null.
Component GUID: ""{0}""
TypeFullName: ""{1}""", cci.Info.GUID, cci.Info.TypeFullName));
                            }
                            if (cci.ServiceInstance == null)
                            {
                                throw new ComponentLookupError(String.Format(@"Failed to get service instance. Service Instance is null.
Component GUID: ""{0}""
TypeFullName: ""{1}""", cci.Info.GUID, cci.Info.TypeFullName));
                            }
                            // Starts a service that was created but not yet started; a running one
                            // is left untouched.
                            StartService(cci);
                            services.Add((T)cci.ServiceInstance);
                        }
                    }
                }
            }

            // If a parent registry exists, get services from parent registry too...
            if (m_parentRegistry != null)
            {
                services.AddRange((m_parentRegistry as IComponentAPI).GetServices<T>(categories, alias, requireAllCategories));
            }

            return services;
        }

        public T GetService<T>() where T : class
        {
            // Selects the overload with the bool parameter, so a missing service throws
            // ComponentLookupError.
            return GetService<T>(null, null, false);
        }

        public T GetService<T>(Type[] categories) where T : class
        {
            return GetService<T>(categories, null, false);
        }

        public T GetService<T>(Type[] categories, string alias) where T : class
        {
            return GetService<T>(categories, alias, false);
        }

        /// <summary>
        /// Returns defaultService when the whole chain finds nothing.
        /// </summary>
        public T GetService<T>(Type[] categories, string alias, T defaultService) where T : class
        {
            return GetServiceHelper<T>(null, categories, alias, false, defaultService);
        }

        public T GetService<T>(Type[] categories, string alias, bool requireAllCategories) where T : class
        {
            T svc = GetServiceHelper<T>(null, categories, alias, requireAllCategories, default(T));
            if (svc == null)
            {
                List<string> categoryNames = new List<string>();
                if (categories != null)
                {
                    foreach (Type t in categories)
                    {
                        categoryNames.Add(t.FullName);
                    }
                }
                throw new ComponentLookupError(String.Format(@"Service not found by query:
Interface: {0}
Categories: {1}
Alias: {2}", typeof(T).FullName,
 String.Join(",", categoryNames.ToArray() ?? new string[] { }),
 alias ?? ""));
            }
            return svc;
        }

        public T GetService<T>(Type[] categories, string alias, bool requireAllCategories, T defaultService) where T : class
        {
            return GetServiceHelper<T>(null, categories, alias, requireAllCategories, defaultService);
        }

        /// <summary>
        /// The GUID must belong to a service matching T; a miss anywhere in the chain throws
        /// ComponentLookupError.
        /// </summary>
        public T GetService<T>(string guid) where T : class
        {
            object svc = GetServiceHelper<T>(guid, null, null, false, default(T));
            if (svc == null)
            {
                throw new ComponentLookupError(String.Format(@"Service not found by query:
GUID: {0}
Interface: {1}
Categories:
Alias:", guid ?? "",
 typeof(T).FullName));
            }
            return (T)svc;
        }

        /// <summary>
        /// Returns the one shared instance of the matching service, never a new object. GUID and
        /// alias filtering follow GetComponentHelper, and exactly one local match may remain; a
        /// second throws ComponentAmbiguousError. When no local description matches, or all are
        /// filtered out, the request goes to the parent. A GUID request uses the parent's throwing
        /// overload.
        /// </summary>
        protected T GetServiceHelper<T>(string guid, Type[] categories, string alias, bool requireAllCategories, T defaultService) where T : class
        {
            Type interfaceType = typeof(T);

            // Query this registry on types (the parent registry is queried below)...
            Type[] types = new Type[] { interfaceType };
            ComponentInfo[] infos = QueryComponentsInfoHelper(types, categories ?? new Type[] { }, requireAllCategories, false);
            object svc = null;
            // When the type query is already empty, the parent is tried before taking the lock.
            // The check after the loop covers matches that the GUID or alias filter removed.
            if (infos == null || infos.Length == 0)
            {
                if (m_parentRegistry != null)
                {
                    if (!String.IsNullOrEmpty(guid))
                    {
                        return (m_parentRegistry as IComponentAPI).GetService<T>(guid);
                    }
                    else
                    {
                        return (m_parentRegistry as IComponentAPI).GetService<T>(categories, alias, requireAllCategories, defaultService);
                    }
                }
                return defaultService;
            }

            lock (m_componentCacheLock)
            {
                foreach (ComponentInfo info in infos)
                {
                    // Guid must match...
                    string queryGuid = guid != null ? guid.Trim().ToLower() : guid;
                    string componentGuid = info.GUID != null ? info.GUID.Trim().ToLower() : info.GUID;
                    if (!String.IsNullOrEmpty(queryGuid) && queryGuid != componentGuid)
                    {
                        continue;
                    }
                    // Alias must match...
                    string queryAlias = alias != null ? alias.Trim().ToLower() : alias;
                    string componentAlias = info.Alias != null ? info.Alias.Trim().ToLower() : info.Alias;
                    if (!String.IsNullOrEmpty(queryAlias) && queryAlias != componentAlias)
                    {
                        continue;
                    }
                    // Create component (make sure only one service instance exists)...
                    CachedComponentInfo cci;
                    if (m_componentCacheByGUID.TryGetValue(info.GUID, out cci))
                    {
                        // Same precondition as in GetServicesHelper: a match must be a service
                        // whose instance was built at registration, so a plain component matching
                        // T throws here.
                        if (cci.SystemType == null)
                        {
                            throw new ComponentLookupError(String.Format(@"Failed to get service instance. Service SystemType is null.
Component GUID: ""{0}""
TypeFullName: ""{1}""", cci.Info.GUID, cci.Info.TypeFullName));
                        }
                        if (cci.ServiceInstance == null)
                        {
                            throw new ComponentLookupError(String.Format(@"Failed to get service instance. Service Instance is null.
Component GUID: ""{0}""
TypeFullName: ""{1}""", cci.Info.GUID, cci.Info.TypeFullName));
                        }
                        // svc holds the previous match, so a second surviving match is ambiguous,
                        // and the message names both types.
                        if (svc != null)
                        {
                            List<string> categoryNames = new List<string>();
                            if (categories != null)
                            {
                                foreach (Type t in categories)
                                {
                                    categoryNames.Add(t.FullName);
                                }
                            }
                            throw new ComponentAmbiguousError(String.Format(@"Ambiguous services found by query:
GUID: {0}
Interface: {1}
Categories: {2}
Alias: {3}
First Component Name found by query: ""{4}""
Second Component Name found by query: ""{5}""",
                             guid ?? "", interfaceType.FullName,
                             String.Join(",", categoryNames.ToArray() ?? new string[] { }),
                             alias ?? "", svc.GetType().FullName, info.TypeFullName));
                        }
                        // The service was normally started at registration; this call starts it
                        // only if it is still Created.
                        StartService(cci);
                        svc = cci.ServiceInstance;
                    }
                }
            }

            if (svc == null)
            {
                if (m_parentRegistry != null)
                {
                    if (!String.IsNullOrEmpty(guid))
                    {
                        return (m_parentRegistry as IComponentAPI).GetService<T>(guid);
                    }
                    else
                    {
                        return (m_parentRegistry as IComponentAPI).GetService<T>(categories, alias, requireAllCategories, defaultService);
                    }
                }
                return defaultService;
            }
            return (T)svc;
        }

        #endregion

        #region Members

        /// <summary>
        /// Every loader ever passed to RegisterComponents, keyed by loader GUID. Entries are never
        /// removed in this class, and RegisterComponents() re-runs them all.
        /// </summary>
        Dictionary<string, IComponentLoader> m_componentLoaders = new Dictionary<string, IComponentLoader>();

        /// <summary>
        /// Lifecycle of a service entry. Initial is before construction; Created follows
        /// SetupServiceInstance; Started and Stopped are set by the start and stop helpers; Invalid
        /// follows any failure. Invalid is zero, so it is also the value of an unset field.
        /// </summary>
        enum ServiceStateEnum
        {
            Invalid = 0,
            Initial = 1,
            Created = 2,
            Started = 3,
            Stopped = 4,
        }

        /// <summary>
        /// One cache entry per registered GUID, pairing the description with the loader that
        /// produced it. SystemType is filled lazily, and ServiceInstance and ServiceState matter
        /// only for services. Entries are replaced, not edited, when a component's assembly
        /// changes.
        /// </summary>
        class CachedComponentInfo
        {
            public CachedComponentInfo(IComponentLoader loader, ComponentInfo info)
            {
                Loader = loader;
                Info = info;
                SystemType = null;
                ServiceInstance = null;
                ServiceState = ServiceStateEnum.Initial;
                CategoryTypes = new List<Type>();
            }

            public IComponentLoader Loader;
            public ComponentInfo Info;
            public Type SystemType;

            public object ServiceInstance;
            public ServiceStateEnum ServiceState;

            /// <summary>
            /// Starts empty and is refilled by GetComponentType on the first type load.
            /// </summary>
            public IList<Type> CategoryTypes;

            /// <summary>
            /// Shows the type full name, which makes entries readable in debugger views and string
            /// output.
            /// </summary>
            public override string ToString()
            {
                return Info.TypeFullName;
            }
        }

        /// <summary>
        /// Primary store keyed by component GUID. Keys are used exactly as given, while
        /// GetComponentHelper and GetServiceHelper compare GUIDs after trimming and lower-casing.
        /// </summary>
        private Dictionary<string, CachedComponentInfo> m_componentCacheByGUID = new Dictionary<string, CachedComponentInfo>();
        /// <summary>
        /// Secondary index from type full name to the GUIDs registered under it. Each GUID here is
        /// a key in the primary store, and both are changed together under the cache lock.
        /// </summary>
        private Dictionary<string, List<string>> m_componentCacheByName = new Dictionary<string, List<string>>();
        /// <summary>
        /// Guards both cache dictionaries and the cached entries. Construction and subscription can
        /// run while it is held, so it is taken before m_subscribersLock and never the other way
        /// around.
        /// </summary>
        private object m_componentCacheLock = new object();


        /// <summary>
        /// Subscriptions in registration order. Dead weak references are pruned by Notify, which is
        /// the only place besides Unsubscribe where entries are removed.
        /// </summary>
        private List<SubscriberInfo> m_subscribers = new List<SubscriberInfo>();
        /// <summary>
        /// Kept separate from the cache lock so notifications do not wait for registration; code
        /// holding it never takes the cache lock.
        /// </summary>
        private object m_subscribersLock = new object();

        /// <summary>
        /// Optional outer registry that lookups, creation, notification and service retrieval fall
        /// back to or add from. It is set only in the constructor.
        /// </summary>
        IComponentRegistry m_parentRegistry = null;
        #endregion
    }
}
