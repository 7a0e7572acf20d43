/*
 * Implements the reflection-driven base for data entities. Optional values are tracked through
 * companion boolean properties named with the Specified suffix, and copying, comparison, tree
 * flattening and parent/child binding all read and write those flags. Property lists come from the
 * meta info cache service fetched from the component registry, usually for an interface type the
 * caller passes, so the interface rather than the concrete class decides which properties take
 * part. Single-property "property interfaces" select one property by type, and keys are found
 * through DbPrimaryKeyAttribute and DbForeignKeyAttribute in that meta info. Most copy paths end
 * in SetValueByPropertyInfo, while CopyTree recurses into nested entities and lists and can build
 * XML instance paths.
 */
namespace Weltetra.WSFramework.Entity {
    using Weltetra.Component;
    using System;
    using System.Reflection;
    using Weltetra.WSFramework;
    using Weltetra.WSFramework.Transaction;
    using Weltetra.WSFramework.Attributes;
    using Weltetra.WSFramework.Interface.Entity;
    using Weltetra.WSFramework.Interface;
    using System.Collections.Generic;
    using System.Collections;
    using System.Xml.Serialization;
    using System.Linq;
    using Weltetra.WSFramework.IoC;
    using Newtonsoft.Json;

    /// <summary>
    /// Shared by concrete entities; nearly every member works through reflection on the runtime
    /// type, so property names found on an interface must also exist, by the same name, on the
    /// concrete classes being copied or compared.
    /// </summary>
    public abstract class CommonEntityBase : Component.Interfaces.IComponent, ICommonEntityOperation {
        /// <summary>
        /// Pripona v nazvoch vlastnosti pre konverziu v datovych entitach.
        /// </summary>
        public const string ConvertStringSuffix = "String";

        /// <summary>
        /// Pripona v nazvoch vlastnosti urcujucej ci vlastnost je , alebo nie je odoslana na sluzbu (empty, string.empty)
        /// </summary>
        public const string SpecifiedSuffix = "Specified";

        /// <summary>
        /// Pripona v nazvoch vlastnosti urcujucej ci vlastnost je , alebo nie je odoslana na sluzbu (empty, string.empty)
        /// </summary>
        public const string EmptySuffix = "Empty";

        /// <summary>
        /// Per-property SQL operators recorded by SetOperator. The dictionary is allocated lazily,
        /// so it stays null until the first operator is set. It is excluded from both JSON and XML
        /// serialization, so operators do not travel with a serialized entity.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public Dictionary<Component.Interfaces.IPropertyMetaInfo, SqlOperatorEnum> _operators;

        #region Predok struktury Implementacia

        /// <summary>
        /// Back-reference to the containing entity, written only by SetContainerEntity and read by
        /// GetContainerEntity.
        /// </summary>
        protected ICommonEntityOperation _containerParent;

        #endregion

        #region Delete flag

        /// <summary>
        /// Delete flag.
        /// </summary>
        public virtual System.Nullable<bool> DeleteFlag {
            get;
            set;
        }

        /// <summary>
        /// Delete flag specified flag.
        /// </summary>
        public virtual bool DeleteFlagSpecified {
            // Always reports DeleteFlag as specified, and the setter discards its value, so
            // IsSpecified for DeleteFlag is true on every entity that does not override this.
            get {
                return true;
            }
            set {
            }
        }

        /// <summary>
        /// Delete falg empty.
        /// </summary>
        public virtual bool DeleteFlagEmpty {
            // Constant false.
            get {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// No-op hook for subclasses.
        /// </summary>
        public virtual void CheckConstraints() {
        }

        /// <summary>
        /// Base entities contain nothing and return null rather than an empty list, so callers must
        /// test for null before iterating.
        /// </summary>
        public virtual IList<ICommonEntityOperation> GetContainedEntities() {
            return null;
        }

        /// <summary>
        /// Stores the parent without validation; passing null clears it.
        /// </summary>
        public virtual void SetContainerEntity(ICommonEntityOperation parent) {
            this._containerParent = parent;
        }

        public virtual ICommonEntityOperation GetContainerEntity() {
            return this._containerParent;
        }

        /// <summary>
        /// Resolves the data context through the current transaction context, so the returned
        /// instance belongs to that transaction and not to this entity.
        /// </summary>
        public T GetDataContext<T>() where T : IWSDataContext, new() {
            IWSTransactionContext transctx = WSTransactionContext.GetTransactionContext();
            return transctx.GetDataContext<T>();
        }

        /// <summary>
        /// throw exception if property is not contain, returns null otherwise runtime value
        /// </summary>
        /// <param name="propName"></param>
        /// <returns></returns>
        protected object GetPropertyValue(string propName) {
            // propName must name a public property of the runtime type. An unspecified value comes
            // back as null, the same as a specified null, so callers cannot tell the two apart
            // from the result.
            PropertyInfo pinfo = this.GetType().GetProperty(propName);

            if (IsSpecified(this, pinfo)) {
                object value = pinfo.GetValue(this, new object[] { });
                if (null == value) {
                    return null;
                }
                return value;
            }

            return null;
        }


        /// <summary>
        /// Builds the interface name by prefixing "I", e.g. "Amount" looks for an interface named
        /// "IAmount" implemented by the runtime type. It returns null when there is none.
        /// </summary>
        protected System.Type GetInterfaceFromProperty(string propName) {
            return GetType().GetInterface("I" + propName);
        }


        /// <summary>
        /// Runs only when the meta info's declared member is a string property. It then looks up
        /// the same-named string property on the item's runtime type and strips trailing
        /// whitespace, e.g. "abc  " becomes "abc". The setter is invoked only when trimming changed
        /// the value, so untouched strings are never rewritten.
        /// </summary>
        protected static void CheckTrimString(object item, Component.Interfaces.IPropertyMetaInfo prop) {
            if (((PropertyInfo)prop.DeclaringMember).PropertyType == typeof(string)) {
                PropertyInfo info = item.GetType().GetProperty(prop.Name);
                if (null != info && info.PropertyType == typeof(string)) {
                    string value = info.GetValue(item, new object[] { }) as string;
                    if (null != value) {
                        string modvalue = value.TrimEnd();
                        if (modvalue != value) {
                            info.SetValue(item, modvalue, new object[] { });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first matching attribute, with inherited attributes included, or null when
        /// the type carries none.
        /// </summary>
        public static TAttribute GetTypeCustomAttribute<TAttribute>(Type type) where TAttribute : Attribute {
            TAttribute[] attrs = (TAttribute[])type.GetCustomAttributes(typeof(TAttribute), true);
            if (attrs != null && attrs.Length > 0) {
                return attrs[0];
            }
            return null;
        }

        /// <summary>
        /// Uses the object's runtime type as the attribute provider, so source must not be null.
        /// </summary>
        public static TAttribute GetInstanceCustomAttribute<TAttribute>(object source) where TAttribute : Attribute {
            return GetCustomAttribute<TAttribute>(source.GetType());
        }

        /// <summary>
        /// Works for any provider, such as a Type or a PropertyInfo. Inherited attributes are
        /// included, and only the first match is returned.
        /// </summary>
        public static TAttribute GetCustomAttribute<TAttribute>(ICustomAttributeProvider source) where TAttribute : Attribute {
            TAttribute[] attrs = (TAttribute[])source.GetCustomAttributes(typeof(TAttribute), true);
            if (attrs != null && attrs.Length > 0) {
                return attrs[0];
            }
            return null;
        }

        /// <summary>
        /// Null passes through as null, and identical property types return the value unchanged. A
        /// string destination gets ToString(), e.g. int 42 becomes "42". Every other mismatch
        /// returns the original object, e.g. an int aimed at a long property stays an int.
        /// </summary>
        public static object Convert(PropertyInfo source, PropertyInfo dest, object sourceVal) {
            if (null == sourceVal) {
                return null;
            }

            if (source.PropertyType == dest.PropertyType) {
                return sourceVal;
            }

            switch (dest.PropertyType.FullName) {
                case ("System.String"):
                return sourceVal.ToString();
            }

            return sourceVal;
        }

        /// <summary>
        /// Takes the first property in meta info order that carries DbPrimaryKeyAttribute. With
        /// composite keys only that first one is returned. A type with no key property throws.
        /// </summary>
        public static Component.Interfaces.IPropertyMetaInfo GetPrimaryKeyMetaInfo(Component.Interfaces.ITypeMetaInfo metaInfo) {
            Component.Interfaces.IPropertyMetaInfo propmi = null;
            foreach (Component.Interfaces.IPropertyMetaInfo pmi in metaInfo.Properties) {
                DbPrimaryKeyAttribute attr = pmi.GetAttribute<DbPrimaryKeyAttribute>();
                if (null != attr) {
                    propmi = pmi;
                    break;
                }
            }

            if (null == propmi) {
                throw new Exception(string.Format("Type {0} has no primary key property", metaInfo.ResolvedType.Name));
            }

            return propmi;
        }

        public IWSTransactionContext GetTransactionContext() {
            return WSTransactionContext.GetTransactionContext();
        }

        #region Service

        /// <summary>
        /// Compares only the properties declared by interface I.
        /// </summary>
        public bool Equals<I>(object entity) {
            return this.Equals(entity, new Type[] { typeof(I) });
        }

        /// <summary>
        /// Walks the meta info properties of each interface and skips technical columns marked with
        /// DBTechnicalColTypeAttribute. Two entities count as equal only if every property has the
        /// same Specified state on both and, where both are specified, equal values. For example,
        /// when entity has Name specified as "A" and this has Name unspecified, the result is false
        /// even though no value is compared. Values are compared with the entity's value's Equals,
        /// so reference types without value equality compare by identity.
        /// </summary>
        public bool Equals(object entity, IEnumerable<Type> interfaceTypes) {
            if (null == entity) {
                return true;
            }

			// The meta info service is looked up on every call; each interface type then supplies
			// its own property list.
			IWSMetaInfoCacheService metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();


            foreach (Type intfType in interfaceTypes) {
                Component.Interfaces.ITypeMetaInfo impl = metaServ.GetMetaInfo(intfType);
                foreach (Component.Interfaces.IPropertyMetaInfo prop in impl.Properties) {

                    PropertyInfo inp = prop.DeclaringMember as PropertyInfo;

					//Nemenim infa o vytvorenom/vytvoril
					DBTechnicalColTypeAttribute techAttrSrc = prop.GetAttribute<DBTechnicalColTypeAttribute>(null);
					if (techAttrSrc != null) {
						continue;
					}
					

                    bool srcIsSpecified = IsSpecified(entity, inp);
                    bool isSpecified = IsSpecified(this, inp);

                    if (srcIsSpecified) {
                        if (isSpecified) {
                            // Re-resolves the property on this runtime type, so the getter used is
                            // the concrete one for both objects. The entity is expected to share
                            // this runtime type or declare a compatible property, otherwise the
                            // GetValue call on it fails.
                            inp = GetType().GetProperty(inp.Name);
                            object vals = inp.GetValue(entity, new object[] { });
                            object val = inp.GetValue(this, new object[] { });

                            if (null != vals) {
                                if (false == vals.Equals(val)) {
                                    return false;
                                }
                            }
                            else {
                                if (null != val) {
                                    return false;
                                }
                            }
                        }
                    }
                    // Also catches the case where only one side is specified, which the value
                    // comparison above never reaches.
                    if (srcIsSpecified != isSpecified) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike Equals, this takes the property list from the other entity's runtime type and
        /// collects differences instead of stopping at the first. Only properties specified on both
        /// objects are compared. When the other value is null, the property is reported only for
        /// value types with a non-null value here, e.g. a null versus 5 on an int? property. A null
        /// versus an object on a string property is not reported. A null entity yields null, not an
        /// empty list.
        /// </summary>
        public IEnumerable<PropertyInfo> DifferProps<I>(I entity) {
            if (null == entity) {
                return null;
            }

			IWSMetaInfoCacheService metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();

            List<PropertyInfo> ret = new List<PropertyInfo>();
            Component.Interfaces.ITypeMetaInfo impl = metaServ.GetMetaInfo(entity.GetType());
            foreach (Component.Interfaces.IPropertyMetaInfo prop in impl.Properties) {

                PropertyInfo inp = prop.DeclaringMember as PropertyInfo;

                //Nemenim infa o vytvorenom/vytvoril
                DBTechnicalColTypeAttribute techAttrSrc = prop.GetAttribute<DBTechnicalColTypeAttribute>(null);
                if (techAttrSrc != null) {
                    continue;
                }

                // Skips meta entries that resolve no property type.
                if (prop.GetPropertyType() == null)
                {
                    continue;
                }

                bool srcIsSpecified = IsSpecified(entity, inp);
                bool isSpecified = IsSpecified(this, inp);

                if (srcIsSpecified) {
                    if (isSpecified) {
                        inp = GetType().GetProperty(inp.Name);
                        object vals = inp.GetValue(entity, new object[] { });
                        object val = inp.GetValue(this, new object[] { });

                        if (null != vals) {
                            if (false == vals.Equals(val)) {
                                ret.Add(inp);
                            }
                        }
                        else {
                            if (inp.PropertyType.IsClass == false && val != null) {
                                ret.Add(inp);
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Replace mode with the source's own runtime type as the property list: specified source
        /// values overwrite, and unspecified ones clear this entity's Specified flags.
        /// </summary>
        public void CopyFrom(object source) {
            this.CopyFrom(false, source);
        }

        /// <summary>
        /// Uses the source's runtime type to decide which properties are copied, so source must not
        /// be null here even though the final overload tolerates null.
        /// </summary>
        public void CopyFrom(bool merge, object source) {
            this.CopyFrom(merge, source, new System.Type[] { source.GetType() });
        }

        /// <summary>
        /// Unlike the non-generic overload, this defaults to merge mode.
        /// </summary>
        public void CopyFrom<I>(object source) {
            this.CopyFrom<I>(true, source);
        }

        public void CopyFrom<I>(bool merge, object source) {
            this.CopyFrom(merge, source, new Type[] { typeof(I) });
        }

        /// <summary>
        /// In merge mode a property is copied only when it is not already specified on this entity,
        /// so merge fills gaps and never overwrites. A property with no Specified companion counts
        /// as specified and is therefore never copied when merging. Specified and Empty helper
        /// properties are excluded, because SetValueByPropertyInfo maintains the flags itself.
        /// Without merge, every interface property goes through SetValueByPropertyInfo.
        /// </summary>
        public void CopyFrom(bool merge, object source, IEnumerable<Type> interfaceTypes) {
            if (source == null) {
                return;
            }

			IWSMetaInfoCacheService metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();


            foreach (Type intfType in interfaceTypes) {
                Component.Interfaces.ITypeMetaInfo impl = metaServ.GetMetaInfo(intfType);
                foreach (Component.Interfaces.IPropertyMetaInfo prop in impl.Properties) {
                    PropertyInfo inp = prop.DeclaringMember as PropertyInfo;
                    if (!merge || (!prop.Name.EndsWith(CommonEntityBase.SpecifiedSuffix) &&
                        !prop.Name.EndsWith(CommonEntityBase.EmptySuffix) &&
                        !this.IsSpecified(inp))) {
                        SetValueByPropertyInfo(merge, source, this, inp);
                    }
                }
            }
        }

        /// <summary>
        /// Uses CopyTo&lt;T&gt;, which merges, into a fresh instance. Only values specified here
        /// are transferred; the rest keep the defaults of new T().
        /// </summary>
        public T Copy<T>() where T : new() {
            T ret = new T();
            this.CopyTo<T>(ret);
            return ret;
        }

        public T Copy<I, T>()
            where T : new() {
            T ret = new T();
            this.CopyTo<I>(ret);
            return ret;
        }

        /// <summary>
        /// Replace mode, with the destination's runtime type as the property list.
        /// </summary>
        public void CopyTo(object dest) {
            this.CopyTo(false, dest);
        }

        public void CopyTo(bool merge, object dest) {
            this.CopyTo(merge, dest, new System.Type[] { dest.GetType() });
        }

        /// <summary>
        /// Merge mode by default, mirroring CopyFrom&lt;I&gt;.
        /// </summary>
        public void CopyTo<I>(object dest) {
            this.CopyTo<I>(true, dest);
        }

        public void CopyTo<I>(bool merge, object dest) {
            this.CopyTo(merge, dest, new System.Type[] { typeof(I) });
        }

        public void CopyTo(bool merge, object dest, IEnumerable<Type> interfaceTypes) {
            CommonEntityBase.Copy(merge, this, dest, interfaceTypes);
        }

        /// <summary>
        /// Differs from CopyFrom's merge: there is no check of the destination's flags here, so
        /// specified source values always overwrite. Merge only stops unspecified source values
        /// from clearing the destination's flags. A null destination is ignored silently.
        /// </summary>
        public static void Copy(bool merge, object source, object dest, IEnumerable<Type> interfaceTypes) {
            if (dest == null) {
                return;
            }

			IWSMetaInfoCacheService metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();

            foreach (Type intfType in interfaceTypes) {
                Component.Interfaces.ITypeMetaInfo impl = metaServ.GetMetaInfo(intfType);
                foreach (Component.Interfaces.IPropertyMetaInfo prop in impl.Properties) {
                    PropertyInfo inp = prop.DeclaringMember as PropertyInfo;
                    SetValueByPropertyInfo(merge, source, dest, inp);
                }
            }
        }

        /// <summary>
        /// Pre-order, depth-first walk. The node is added before its children, so a parent always
        /// precedes its descendants in flatList. Only generic enumerable properties holding an
        /// IList and properties typed as IMetaInterface are descended into, and each only when
        /// specified and non-null. Scalar properties are not visited.
        /// </summary>
        protected static void LinearizeTreeRecursive(object source, List<object> flatList) {
            flatList.Add(source);

			IWSMetaInfoCacheService metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();


            Component.Interfaces.ITypeMetaInfo srcmi = metaServ.GetMetaInfo(source.GetType());
            foreach (Component.Interfaces.IPropertyMetaInfo srcprop in srcmi.Properties) {
                PropertyInfo parentProp = srcprop.DeclaringMember as PropertyInfo;


                if (parentProp.PropertyType.IsGenericType && typeof(IEnumerable).IsAssignableFrom(parentProp.PropertyType)) {
                    IList<Component.Interfaces.ITypeMetaInfo> genericTypes = srcprop.GetPropertyTypeGenericArgumentsMetaInfo();
                    // A collection whose meta info reports other than exactly one generic argument
                    // aborts the whole walk.
                    if (genericTypes.Count != 1) {
                        throw new NotImplementedException("Structures can contain only one template type ");
                    }
                    Component.Interfaces.ITypeMetaInfo et = genericTypes[0];

                    // Looks the property up again on the declaring type by name, so the Specified
                    // check and GetValue use the concrete property.
                    PropertyInfo srcchild = srcmi.DeclaringType.GetProperty(srcprop.Name);
                    if (IsSpecified(source, srcchild)) {
                        object children = srcchild.GetValue(source, new object[] { });

                        if (children != null && children is IList) {
                            IList lchildren = children as IList;

                            foreach (object child in lchildren) {
                                LinearizeTreeRecursive(child, flatList);
                            }
                        }
                    }
                }
                else if (typeof(IMetaInterface).IsAssignableFrom(parentProp.PropertyType)) {
                    PropertyInfo srcchild = srcmi.DeclaringType.GetProperty(srcprop.Name);
                    if (IsSpecified(source, srcchild)) {
                        object child = srcchild.GetValue(source, new object[] { });
                        if (child != null) {
                            LinearizeTreeRecursive(child, flatList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the root followed by all nested entities in pre-order, e.g. root, child1,
        /// grandchild1, child2.
        /// </summary>
        public static List<object> LinearizeTree(object source) {
            List<object> ret = new List<object>();
            LinearizeTreeRecursive(source, ret);
            return ret;
        }

        /// <summary>
        /// Deep-copies source into dest, matching properties by name between the two meta infos and
        /// ignoring names that dest lacks. Each dest node is added to flatList before its children,
        /// so the order matches LinearizeTree over the copy. Collections and IMetaInterface
        /// properties are rebuilt with new instances of the destination element types; everything
        /// else goes through SetValueByPropertyInfo in replace mode. When setInstancePath is true,
        /// dest must be a CommonEntity, because its InstancePath is assigned directly.
        /// </summary>
        protected static void CopyTreeRecursive(object source, object dest, List<object> flatList, string nsPrefix, string instancePath, bool setInstancePath, bool lookupEnumValues) {
            flatList.Add(dest);

			IWSMetaInfoCacheService metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();

            if (lookupEnumValues) {
                IWSEnumCacheService enumServ = ComponentRegistryStorage.Instance.GetService<IWSEnumCacheService>();
                // Runs the enum lookup on the source node before anything is copied from it. This
                // happens at every level of the recursion.
                enumServ.LookupEnumValues(WSEnumSearchMode.Current | WSEnumSearchMode.Past | WSEnumSearchMode.LatestPriorityCPF, source as ICommonEntity);
            }

            if (setInstancePath) {
                (dest as CommonEntity).InstancePath = string.Format("{0}/{1}:", instancePath, nsPrefix);
            }

            Component.Interfaces.ITypeMetaInfo srcmi = metaServ.GetMetaInfo(source.GetType());
            Component.Interfaces.ITypeMetaInfo dstmi = metaServ.GetMetaInfo(dest.GetType());
            foreach (Component.Interfaces.IPropertyMetaInfo srcprop in srcmi.Properties) {
                if (dstmi.HasProperty(srcprop.Name)) {
                    // Starts each property from the parent path, so one property's elements never
                    // leak into the next property's path.
                    string instPath = instancePath;

                    Component.Interfaces.IPropertyMetaInfo destProp = dstmi.GetPropertyMetaInfo(srcprop.Name);
                    PropertyInfo parentProp = srcprop.DeclaringMember as PropertyInfo;
                    PropertyInfo childProp = destProp.DeclaringMember as PropertyInfo;


                    if (setInstancePath) {
                        string elemName = null;

                        XmlElementAttribute xmlSimpleElement = null;
                        XmlArrayAttribute xmlArrayElement = null;
                        XmlArrayItemAttribute xmlItemElement = null;

						WSTransactionContext ctx = WSTransactionContext.GetTransactionContextInternal();
                        


                        xmlSimpleElement = GetCustomAttribute<XmlElementAttribute>(parentProp);
                        xmlArrayElement = GetCustomAttribute<XmlArrayAttribute>(parentProp);
                        xmlItemElement = GetCustomAttribute<XmlArrayItemAttribute>(parentProp);

                        // nsPrefix is a parameter overwritten in place. A later property whose
                        // attribute has no namespace, or that has no XML attribute at all, keeps
                        // the prefix set by an earlier property in this loop and passes it down to
                        // its children.
                        if (null != xmlSimpleElement) {
                            if (xmlSimpleElement.Namespace != null) {
                                nsPrefix = ctx.GetNamespacePrefix(xmlSimpleElement.Namespace);
                            }
                            elemName = xmlSimpleElement.ElementName;
                        }
                        // When both attributes are present, the array element's name and namespace
                        // win because they are applied second.
                        if (null != xmlArrayElement) {
                            if (xmlArrayElement.Namespace != null) {
                                nsPrefix = ctx.GetNamespacePrefix(xmlArrayElement.Namespace);
                            }
                            elemName = xmlArrayElement.ElementName;
                        }

                        // Example: with path "/p:Root", prefix "q" and element name "Items", a
                        // plain element gives "/p:Root/q:Items". An XmlArrayItem named "Item"
                        // gives "/p:Root/q:Items/q:Item", which collection elements then index.
                        if (null == xmlItemElement) {
                            instPath = instPath + string.Format("/{0}:{1}", nsPrefix, elemName);
                        }
                        else {
                            instPath = instPath + string.Format("/{0}:{1}/{0}:{2}", nsPrefix, elemName, xmlItemElement.ElementName);
                        }
                    }

                    Component.Interfaces.ITypeMetaInfo et = null;
                    // Only the destination's type decides whether this is a collection; the source
                    // must then also be a generic enumerable, otherwise the copy aborts.
                    if (childProp.PropertyType.IsGenericType && typeof(IEnumerable).IsAssignableFrom(childProp.PropertyType)) {
                        if (!(parentProp.PropertyType.IsGenericType && typeof(IEnumerable).IsAssignableFrom(parentProp.PropertyType))) {
                            throw new NotImplementedException("Wcf and Impl structures does not match");
                        }

                        IList<Component.Interfaces.ITypeMetaInfo> genericTypes = destProp.GetPropertyTypeGenericArgumentsMetaInfo();
                        // With other than one generic argument, et stays null and the property
                        // falls through to the branches below. There IsGenericType makes
                        // SetValueByPropertyInfo skip it, unless it is a List<string>.
                        if (genericTypes.Count == 1) {
                            et = genericTypes[0];
                        }
                    }

                    if (et != null) {
                        PropertyInfo srcChildren = srcmi.DeclaringType.GetProperty(srcprop.Name);
                        // An unspecified source collection leaves the destination property
                        // untouched.
                        if (IsSpecified(source, srcChildren)) {
                            PropertyInfo dstServiceChildren = dstmi.DeclaringType.GetProperty(destProp.Name);
                            object children = srcChildren.GetValue(source, new object[] { });

                            if (children != null && children is IList) {
                                IList srcs = children as IList;
                                // A new list of the destination property's type replaces whatever
                                // the destination held, so existing destination children are
                                // discarded rather than merged.
                                IList dstc = (IList)Activator.CreateInstance(childProp.PropertyType);
                                dstServiceChildren.SetValue(dest, dstc, new object[] { });
                                // Indexes are 1-based, matching XPath position numbering, e.g. the
                                // second element gets "[2]".
                                int index = 1;
                                foreach (object src in srcs) {
                                    object destChild = Activator.CreateInstance(et.DeclaringType);
                                    dstc.Add(destChild);

                                    string tmpinstpath = null;
                                    if (setInstancePath) {
                                        tmpinstpath = string.Format("{0}[{1}]", instPath, index.ToString());
                                    }

                                    CopyTreeRecursive(src, destChild, flatList, nsPrefix, tmpinstpath, setInstancePath, lookupEnumValues);
                                    index++;
                                }
                            }
                            else {
                                // A specified but null, or non-IList, source collection nulls the
                                // destination property.
                                dstServiceChildren.SetValue(dest, null, new object[] { });
                            }
                        }
                    }
                    else if (typeof(IMetaInterface).IsAssignableFrom(childProp.PropertyType)) {
                        // Single nested entity: a new instance of the destination's meta type is
                        // created and filled recursively. It keeps the parent path without an
                        // index.
                        et = destProp.GetPropertyTypeMetaInfo();
                        PropertyInfo srcchild = srcmi.DeclaringType.GetProperty(srcprop.Name);
                        if (IsSpecified(source, srcchild)) {
                            object child = srcchild.GetValue(source, new object[] { });
                            if (child != null) {
                                PropertyInfo dstchild = dstmi.DeclaringType.GetProperty(destProp.Name);
                                object destChild = Activator.CreateInstance(et.DeclaringType);
                                dstchild.SetValue(dest, destChild, new object[] { });
                                CopyTreeRecursive(child, destChild, flatList, nsPrefix, instPath, setInstancePath, lookupEnumValues);
                            }
                        }
                    }
                    else {
                        // Scalar values always use replace mode, so unspecified source values
                        // clear the destination's flags.
                        SetValueByPropertyInfo(false, source, dest, parentProp);
                    }
                }
            }
        }

        public static T CopyTree<T>(object source) where T : new() {
            IList<object> flatList;
            return CopyTree<T>(source, out flatList);
        }

        public static T CopyTree<T>(object source, out IList<object> flatList) where T : new() {
            return CopyTree<T>(source, out flatList, false, false);
        }

        /// <summary>
        /// A null source returns default(T) and sets flatList to null. With setInstancePath, the
        /// source type must carry XmlRootAttribute, whose namespace prefix and element name form
        /// the root path, e.g. "/p:Root". The flat list receives the copies, not the source
        /// objects.
        /// </summary>
        public static T CopyTree<T>(object source, out IList<object> flatList, bool setInstancePath, bool lookupEnumValues) where T : new() {
            flatList = null;

            if (source == null) {
                return default(T);
            }

            T ret = new T();
            List<object> flatItems = new List<object>();
            string instnacePath = null;
            string nsPrefix = null;

            if (setInstancePath) {
                WSTransactionContext ctx = WSTransactionContext.GetTransactionContextInternal();
                XmlRootAttribute xmlroot = CommonEntityBase.GetInstanceCustomAttribute<XmlRootAttribute>(source);
                nsPrefix = ctx.GetNamespacePrefix(xmlroot.Namespace);
                instnacePath = string.Format("/{0}:{1}", nsPrefix, xmlroot.ElementName);
            }

            CopyTreeRecursive(source, ret, flatItems, nsPrefix, instnacePath, setInstancePath, lookupEnumValues);
            flatList = flatItems;
            return ret;
        }


        /// <summary>
        /// A property interface must declare exactly one property; that property identifies the
        /// entity member it stands for.
        /// </summary>
        public static PropertyInfo GetPropertyFromPropertyInterface(Type propertyInterface) {
            PropertyInfo[] props = propertyInterface.GetProperties();
            if (props.Length != 1) {
                throw new ArgumentException(string.Format("Property interface {0} must contain exactly one property", propertyInterface.FullName));
            }
            return props[0];
        }

        /// <summary>
        /// Maps the interface's property to the same-named property on the object's runtime type
        /// and throws when it is absent.
        /// </summary>
        public static PropertyInfo GetPropertyFromPropertyInterface(object source, Type propertyInterface) {
            PropertyInfo ifaceProp = GetPropertyFromPropertyInterface(propertyInterface);

            PropertyInfo pinfo = source.GetType().GetProperty(ifaceProp.Name);
            if (pinfo == null) {
                throw new ArgumentException(string.Format("Object type {0} does not contain property {1}", source.GetType().FullName, ifaceProp.Name));
            }
            return pinfo;
        }

        public bool IsSpecified(Component.Interfaces.IPropertyMetaInfo propertyInfo) {
            return IsSpecified(this, propertyInfo);
        }

        /// <summary>
        /// Resolves the meta info's declared member and applies the name-based Specified lookup.
        /// </summary>
        public static bool IsSpecified(object source, Component.Interfaces.IPropertyMetaInfo propertyInfo) {
            PropertyInfo p = propertyInfo.DeclaringMember as PropertyInfo;
            return IsSpecified(source, p);
        }

        /// <summary>
        /// Throws through GetPropertyFromPropertyInterface if the interface does not declare
        /// exactly one property.
        /// </summary>
        public bool IsSpecified(Type propertyInterface) {
            return IsSpecified(this, CommonEntityBase.GetPropertyFromPropertyInterface(propertyInterface));
        }

        public static bool IsSpecified(object source, Type propertyInterface) {
            return IsSpecified(source, CommonEntityBase.GetPropertyFromPropertyInterface(propertyInterface));
        }

        public bool IsSpecified(PropertyInfo propertyInfo) {
            return IsSpecified(this, propertyInfo);
        }

        /// <summary>
        /// Strips a trailing "String" from the name before looking for the companion flag. For
        /// example, "AmountString" and "Amount" both read "AmountSpecified". A property with no
        /// companion is always treated as specified, so plain properties take part in every copy
        /// and comparison. The companion must be a bool property, because its value is unboxed
        /// directly.
        /// </summary>
        public static bool IsSpecified(object source, PropertyInfo propertyInfo) {

            string name = propertyInfo.Name;
            if (name.EndsWith(ConvertStringSuffix)) {
                name = name.Substring(0, name.Length - ConvertStringSuffix.Length);
            }

            PropertyInfo ret = source.GetType().GetProperty(name + SpecifiedSuffix);

            if (ret == null) {
				return true;
            }
            return (bool)ret.GetValue(source, new object[] { });
        }

        #region Spojka kvoli zachovaniu spatej kompatibility 
        //V spocitane scope sa natahuju xsd file a vsetko sa kompiluje do stubov.
        //Problem je, ze tie stuby vsetky maju Specified pripony premenno a nie DefaultSpecified
        internal static bool IsSpecified2(object source, PropertyInfo propertyInfo) {
            // Same contract as IsSpecified, except that the companion property is resolved by the
            // GetSpecifiedProperty extension instead of by name concatenation.
            PropertyInfo specProperty = source.GetType().GetSpecifiedProperty(propertyInfo);
            if(specProperty == null) {
                return true;
            }
            return (bool)specProperty.GetValue(source, new object[] { });
        }
        #endregion

        /// <summary>
        /// Marks the property as not specified through its companion flag; properties without a
        /// companion are left as they are.
        /// </summary>
        public void ResetSpecified(Type propertyInterface) {
            ResetSpecified(CommonEntityBase.GetPropertyFromPropertyInterface(propertyInterface));
        }

        public void ResetSpecified(PropertyInfo propertyInfo) {
            CommonEntityBase.ResetSpecified(this, propertyInfo);
        }

        /// <summary>
        /// Applies the same "String" suffix stripping as IsSpecified, so resetting "AmountString"
        /// clears "AmountSpecified".
        /// </summary>
        private static void ResetSpecified(object source, PropertyInfo propertyInfo) {
            string name = propertyInfo.Name;
            if (name.EndsWith(ConvertStringSuffix)) {
                name = name.Substring(0, name.Length - ConvertStringSuffix.Length);
            }

            PropertyInfo ret = source.GetType().GetProperty(name + SpecifiedSuffix);

            if (ret == null) {
                return;
            }
            ret.SetValue(source, false, new object[] { });
        }

        /// <summary>
        /// Extension-based counterpart of ResetSpecified, used by SetValueByPropertyInfo2.
        /// </summary>
        private static void ResetSpecified2(object source, PropertyInfo propertyInfo) {
            PropertyInfo specProperty = source.GetType().GetSpecifiedProperty(propertyInfo);
            if (specProperty == null) {
                return;
            }
            specProperty.SetValue(source, false, new object[] { });
        }

        /// <summary>
        /// Sets the companion flag to true and does nothing when there is none; the property value
        /// itself is not touched.
        /// </summary>
        protected static void SetSpecified(object source, PropertyInfo propertyInfo) {
            string name = propertyInfo.Name;
            if (name.EndsWith(ConvertStringSuffix)) {
                name = name.Substring(0, name.Length - ConvertStringSuffix.Length);
            }

            PropertyInfo ret = source.GetType().GetProperty(name + SpecifiedSuffix);

            if (ret == null) {
                return;
            }
            ret.SetValue(source, true, new object[] { });
        }

        /// <summary>
        /// Extension-based counterpart of SetSpecified.
        /// </summary>
        internal static void SetSpecified2(object source, PropertyInfo propertyInfo) {
            PropertyInfo specProperty = source.GetType().GetSpecifiedProperty(propertyInfo);
            if (specProperty == null) {
                return;
            }
            specProperty.SetValue(source, true, new object[] { });
        }

        /// <summary>
        /// Zips several sequences by position, with the first one setting the length. Each result
        /// starts from a copy of the first item, then each further source advances one element and
        /// is copied over it in replace mode. Specified values from later sources win, and
        /// properties unspecified in a later item lose their Specified flag on the result. Shorter
        /// later sources stop contributing, and extra items in them are ignored. A null or empty
        /// argument array returns null.
        /// </summary>
        public static List<T> MergeLists<T>(params IEnumerable[] sources) where T : CommonEntity, new() {
            if (sources == null || sources.Length == 0) {
                return null;
            }

            // One enumerator per extra source, created up front so that all of them advance in
            // step with the first source.
            IEnumerator[] iters = new IEnumerator[sources.Length - 1];
            for (int i = 1; i < sources.Length; i++) {
                iters[i - 1] = sources[i].GetEnumerator();
            }
            IEnumerable source1 = sources[0];
            List<T> ret = new List<T>();
            foreach (var item1 in source1) {
                T merged = new T();
                merged.CopyFrom(item1);

                foreach (IEnumerator iter in iters) {
                    if (iter.MoveNext()) {
                        merged.CopyFrom(iter.Current);
                    }
                }
                ret.Add(merged);
            }
            return ret;
        }

        /// <summary>
        /// parents must be a generic collection; its first generic argument is the parent type. The
        /// first public property typed exactly as the child type, or a generic enumerable whose
        /// generic arguments include it, is the container. When neither exists, this throws.
        /// </summary>
        protected static PropertyInfo FindChildrenContainerProperty(IEnumerable parents, Type children) {
            Type parentsType = parents.GetType();
            Type parentType = parentsType;

            if (parentsType.IsGenericType) {
                Type[] genargs = parentsType.GetGenericArguments();
                parentType = genargs[0];
            }
            else {
                throw new Exception(string.Format("Argument parents is not generic collection type. It is '{0}", parentsType.FullName));
            }

            foreach (PropertyInfo pinfo in parentType.GetProperties()) {
                Type ptype = pinfo.PropertyType;
                if (ptype.Equals(children)) {
                    return pinfo;
                }

                if (ptype.IsGenericType && typeof(IEnumerable).IsAssignableFrom(ptype.GetGenericTypeDefinition())) {
                    Type[] parentpropertygenargs = ptype.GetGenericArguments();
                    foreach (var parentgenarg in parentpropertygenargs) {
                        if (children.Equals(parentgenarg)) {
                            return pinfo;
                        }
                    }
                }
            }

            throw new Exception(string.Format("Parent type '{0}' does not contain single or collection property of type '{1}'", parentType.FullName, children.FullName));
        }

        /// <summary>
        /// Resolves both bind properties from property interfaces and finds the container property
        /// on the parent type automatically.
        /// </summary>
        public static List<TImpl> Bind<TImpl, TData>(
            IEnumerable implParents,
            IEnumerable<TData> dataChildren,
            Type parentBindProperty,
            Type childrenBindProperty) {


            PropertyInfo childrenContainerProperty = FindChildrenContainerProperty(implParents, typeof(TImpl));
            return Bind<TImpl, TData>(implParents, dataChildren, parentBindProperty, childrenBindProperty, childrenContainerProperty);
        }

        /// <summary>
        /// PropertyInfo overload: the container property is still found by
        /// FindChildrenContainerProperty.
        /// </summary>
        public static List<TImpl> Bind<TImpl, TData>(
                IEnumerable implParents,
                IEnumerable<TData> dataChildren,
                PropertyInfo parentBindProperty,
                PropertyInfo childrenBindProperty) {

            PropertyInfo childrenContainerProperty = FindChildrenContainerProperty(implParents, typeof(TImpl));
            return Bind<TImpl, TData>(implParents, dataChildren, parentBindProperty, childrenBindProperty, childrenContainerProperty);
        }

        /// <summary>
        /// Converts both property interfaces to PropertyInfos and delegates to the core overload.
        /// </summary>
        public static List<TImpl> Bind<TImpl, TData>(
                IEnumerable implParents,
                IEnumerable<TData> dataChildren,
                Type parentBindProperty,
                Type childrenBindProperty,
                PropertyInfo childrenContainerProperty) {

            PropertyInfo childrenBindPropertyInfo = GetPropertyFromPropertyInterface(childrenBindProperty);
            PropertyInfo parentBindPropertyInfo = GetPropertyFromPropertyInterface(parentBindProperty);

            return Bind<TImpl, TData>(implParents, dataChildren, parentBindPropertyInfo, childrenBindPropertyInfo, childrenContainerProperty);
        }

        /// <summary>
        /// First converts every data child into a new TImpl, using TImpl's meta info for the
        /// property list. Then, for each parent, children whose bind value equals the parent's are
        /// attached. For example, a parent with key 5 and children with keys 5, 5 and 7 gets the
        /// first two. A null on either side never matches. The result holds every converted child,
        /// matched or not, and a child matching several parents is attached to each of them.
        /// </summary>
        public static List<TImpl> Bind<TImpl, TData>(
                IEnumerable implParents,
                IEnumerable<TData> dataChildren,
                PropertyInfo parentBindProperty,
                PropertyInfo childrenBindProperty,
                PropertyInfo childrenContainerProperty) {

            bool isParentsGeneric = false;

            List<TImpl> implChildren = new List<TImpl>();
            foreach (TData child in dataChildren) {
                TImpl implChild = (TImpl)Activator.CreateInstance(typeof(TImpl));
                Copy(false, child, implChild, new Type[] { typeof(TImpl) });
                implChildren.Add(implChild);
            }

            Type t = childrenContainerProperty.PropertyType;
            // A generic container type is treated as a collection; anything else is a single
            // reference.
            if (t.IsGenericType) {
                isParentsGeneric = true;
                t = t.GetGenericArguments()[0];
            }

            foreach (object implParent in implParents) {
                object val = parentBindProperty.GetValue(implParent, null);
                if (isParentsGeneric) {
                    object oval = childrenContainerProperty.GetValue(implParent, null);
                    // A missing list is created as List<TImpl>. An existing list is appended to,
                    // not cleared, so binding twice adds duplicates.
                    if (oval == null) {
                        oval = CreateGeneric(typeof(List<>), typeof(TImpl));
                        childrenContainerProperty.SetValue(implParent, oval, null);
                    }
                    IList list = (IList)oval;
                    foreach (TImpl implChild in implChildren) {
                        object cval = childrenBindProperty.GetValue(implChild, null);
                        if (val != null && cval != null && val.Equals(cval)) {
                            list.Add(implChild);
                        }
                    }
                }
                else {
                    // Single-reference containers receive only the first matching child; later
                    // matches are ignored.
                    foreach (TImpl implChild in implChildren) {
                        object cval = childrenBindProperty.GetValue(implChild, null);
                        if (val != null && cval != null && val.Equals(cval)) {
                            childrenContainerProperty.SetValue(implParent, implChild, null);
                            break;
                        }
                    }
                }
            }

            return implChildren;
        }

        public object GetProperty(string propertyName) {
            return GetProperty(propertyName, true);
        }

        /// <summary>
        /// A missing property throws when throwException is true and returns null otherwise.
        /// </summary>
        public object GetProperty(string propertyName, bool throwException) {
            PropertyInfo pinfo = GetType().GetProperty(propertyName);
            if (pinfo == null) {
                if (throwException) {
                    throw new Exception("Property not found " + propertyName);
                }
            }
            if (pinfo == null) {
                return null;
            }
            return pinfo.GetValue(this, null);
        }

        /// <summary>
        /// Returns the value of the first public property whose type is assignable to T, in
        /// reflection order, or default(T) when there is none.
        /// </summary>
        public T GetProperty<T>() {
            foreach (PropertyInfo pinfo in GetType().GetProperties()) {
                Type ptype = pinfo.PropertyType;
                if (typeof(T).IsAssignableFrom(ptype)) {
                    return (T)pinfo.GetValue(this, null);
                }
            }
            return default(T);
        }

        /// <summary>
        /// For each property in reflection order, an IList whose single generic argument is
        /// assignable to T is returned as is, which may be null. A property directly assignable to
        /// T is wrapped in a new one-element List&lt;T&gt;, or yields null when its value is null.
        /// The first property matching either rule ends the search.
        /// </summary>
        public IList GetListProperty<T>() {
            foreach (PropertyInfo pinfo in GetType().GetProperties()) {
                Type ptype = pinfo.PropertyType;
                if (typeof(System.Collections.IList).IsAssignableFrom(ptype)) {
                    Type[] ganerics = ptype.GetGenericArguments();
                    if (ganerics.Length == 1 && typeof(T).IsAssignableFrom(ganerics[0])) {
                        return (IList)pinfo.GetValue(this, null);
                    }
                }
                if (typeof(T).IsAssignableFrom(ptype)) {
                    T t = (T)pinfo.GetValue(this, null);
                    if ((object)t == null) {
                        return null;
                    }
                    return new List<T> {
                        t
                    };
                }
            }
            return null;
        }

        /// <summary>
        /// TFk is a property interface naming the foreign key property. Its meta info must carry
        /// DbForeignKeyAttribute, whose ReferenceProperty names the navigation property on this
        /// type. The result is null when no reference property is named, or when that name does not
        /// exist on the runtime type.
        /// </summary>
        protected PropertyInfo GetReferencePropertyPropInfo<TFk>() {
			IWSMetaInfoCacheService metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();

            Component.Interfaces.ITypeMetaInfo ti = metaServ.GetMetaInfo(GetType());
            PropertyInfo propInfo = GetPropertyFromPropertyInterface(this, typeof(TFk));
            Component.Interfaces.IPropertyMetaInfo pi = ti.GetPropertyMetaInfo(propInfo.Name);
            DbForeignKeyAttribute fk = pi.GetAttribute<DbForeignKeyAttribute>();
            if (fk.ReferenceProperty != null) {
                return GetType().GetProperty(fk.ReferenceProperty);
            }

            return null;
        }

        /// <summary>
        /// Returns the referenced value, or null when the foreign key declares no reference
        /// property.
        /// </summary>
        public object GetReferenceProperty<TFk>() {
            PropertyInfo propInfo = this.GetReferencePropertyPropInfo<TFk>();
            if (propInfo != null) {
                return propInfo.GetValue(this, null);
            }

            return null;
        }

        /// <summary>
        /// Prefers the foreign key value itself. Only when it is null does it fall back to the
        /// value of the property named by ReferenceProperty.
        /// </summary>
        public object GetReferencePropertyId<TFk>() {
            PropertyInfo propInfo = GetPropertyFromPropertyInterface(this, typeof(TFk));
            if (propInfo == null) {
                return null;
            }
            object fkVal = propInfo.GetValue(this, null);
            if (fkVal != null) {
                return fkVal;
            }

            propInfo = this.GetReferencePropertyPropInfo<TFk>();
            if (propInfo != null) {
                return propInfo.GetValue(this, null);
            }

            return null;
        }

        /// <summary>
        /// Unlike GetReferenceProperty, a missing reference property throws instead of being
        /// ignored.
        /// </summary>
        public void SetReferenceProperty<TFk>(object val) {
            PropertyInfo propInfo = this.GetReferencePropertyPropInfo<TFk>();
            if (propInfo != null) {
                propInfo.SetValue(this, val, null);
            }
            else {
                throw new Exception(string.Format("Reference property '{0}' does not exists", typeof(TFk).FullName));
            }
        }

        /// <summary>
        /// Passes only when a key value, direct or through the reference property, exists and
        /// equals parentId by Equals. A null key throws as well.
        /// </summary>
        public void CheckReferenceProperty<TFk>(object parentId) {
            object referenceId = GetReferencePropertyId<TFk>();
            if (referenceId != null) {
                if (!referenceId.Equals(parentId)) {
                    throw new Exception(string.Format("Reference property '{0}' has different value '{1}' from parent value '{2}'", typeof(TFk).FullName, referenceId.ToString(), parentId.ToString()));
                }
            }
            else {
                throw new Exception(string.Format("Reference property '{0}' does not exists or is null", typeof(TFk).FullName));
            }
        }

        /// <summary>
        /// Throws when the name is not a public property of the runtime type; a value of the wrong
        /// type is rejected by reflection.
        /// </summary>
        public void SetProperty(string propertyName, object value) {
            PropertyInfo pinfo = GetType().GetProperty(propertyName);
            if (pinfo == null) {
                throw new Exception("Property not found " + propertyName);
            }
            pinfo.SetValue(this, value, null);
        }

        /// <summary>
        /// Takes the element type from the collection's first generic argument; non-generic
        /// collections throw.
        /// </summary>
        protected static PropertyInfo FindForeignKeyProperty(IEnumerable items, Type foreignKey) {
			IWSMetaInfoCacheService metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();

            Type itemsType = items.GetType();
            if (itemsType.IsGenericType) {
                Type itemType = itemsType.GetGenericArguments()[0];

                return FindForeignKeyProperty(itemType, foreignKey);
            }
            else {
                throw new Exception(String.Format("Type '{0}' is not generic collection'", itemsType.FullName));
            }
        }

        /// <summary>
        /// Maps the foreign key interface's single property to the same-named property on itemType,
        /// throwing when it is absent.
        /// </summary>
        protected static PropertyInfo FindForeignKeyProperty(Type itemType, Type foreignKey) {
            PropertyInfo fkiface = GetPropertyFromPropertyInterface(foreignKey);
            PropertyInfo fk = itemType.GetProperty(fkiface.Name);
            if (fk == null) {
                throw new Exception(String.Format("Foreign key property '{0}' is not member of type '{1}'", fkiface.Name, itemType.FullName));
            }
            return fk;
        }

        /// <summary>
        /// Takes the key name from the type's meta info through GetPrimaryKeyMetaInfo and returns
        /// the same-named PropertyInfo on the type. A null meta info throws.
        /// </summary>
        protected static PropertyInfo FindPrimaryKeyProperty(Type itemType) {
			IWSMetaInfoCacheService metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();

            Component.Interfaces.ITypeMetaInfo itemTypeMetaInfo = metaServ.GetMetaInfo(itemType);

            if (null != itemTypeMetaInfo) {
                Component.Interfaces.IPropertyMetaInfo pkmi = CommonEntityBase.GetPrimaryKeyMetaInfo(itemTypeMetaInfo);
                return itemType.GetProperty(pkmi.Name);
            }
            else {
                throw new Exception(String.Format("Type '{0}' is not metainfo type'", itemType.FullName));
            }
        }

        /// <summary>
        /// Same element-type rule as FindForeignKeyProperty: only generic collections are accepted.
        /// </summary>
        protected static PropertyInfo FindPrimaryKeyProperty(IEnumerable parents) {

            Type parentsType = parents.GetType();
            if (parentsType.IsGenericType) {
                Type parentType = parentsType.GetGenericArguments()[0];

                return FindPrimaryKeyProperty(parentType);
            }
            else {
                throw new Exception(String.Format("Type '{0}' is not generic collection'", parentsType.FullName));
            }
        }

        /// <summary>
        /// Parent primary key against child foreign key. For example, parents with key 5 receive
        /// the children whose foreign key, named by the interface, is 5. Null or empty parents
        /// return null before any child is converted.
        /// </summary>
        public static List<TImpl> BindByFk<TImpl, TData>(ICollection implParents, IEnumerable<TData> dataChildren, Type foreignKey) {
            if (implParents == null || implParents.Count == 0) {
                return null;
            }

            PropertyInfo pkp = FindPrimaryKeyProperty(implParents);
            PropertyInfo fk = FindForeignKeyProperty(typeof(TImpl), foreignKey);
            return CommonEntityBase.Bind<TImpl, TData>(implParents, dataChildren, pkp, fk);
        }

        /// <summary>
        /// Roles reversed: each parent holds the foreign key, and it is matched against each
        /// child's primary key. The child type TImpl must therefore carry the primary key.
        /// </summary>
        public static List<TImpl> BindByFkReverse<TImpl, TData>(ICollection implParents, IEnumerable<TData> dataChildren, Type foreignKey) {
            if (implParents == null || implParents.Count == 0) {
                return null;
            }

            PropertyInfo pkp = CommonEntityBase.FindPrimaryKeyProperty(typeof(TImpl));
            PropertyInfo fk = CommonEntityBase.FindForeignKeyProperty(implParents, foreignKey);
            return CommonEntityBase.Bind<TImpl, TData>(implParents, dataChildren, fk, pkp);
        }

        /// <summary>
        /// Closes a one-parameter generic definition and instantiates it, e.g.
        /// (typeof(List&lt;&gt;), typeof(int)) yields a new List&lt;int&gt;.
        /// </summary>
        public static object CreateGeneric(Type generic, Type innerType) {
            Type specificType = generic.MakeGenericType(new System.Type[] { innerType });
            return Activator.CreateInstance(specificType);
        }

        public static List<D> CopyList<D>(IEnumerable srcList) where D : new() {
            return CopyList<D, D>(srcList);
        }

        /// <summary>
        /// Creates one D per source item and copies in replace mode the properties listed by
        /// interface I's meta info. The result always has as many items as the source.
        /// </summary>
        public static List<D> CopyList<I, D>(IEnumerable srcList) where D : new() {
            List<D> copyList = new List<D>();
            foreach (var item in srcList) {
                D imp = new D();
                CommonEntityBase.Copy(false, item, imp, new[] { typeof(I) });
                copyList.Add(imp);
            }
            return copyList;
        }

        public static void ImportList<IKey, IValue, TResult>(IEnumerable srcList, IEnumerable<TResult> dbList, 
                     out IList<TResult> changeList, out IList<TResult> insertList, out IList<TResult> deleteList) {

            
            changeList = null;
            insertList = null;
            deleteList = null;
        }

        /// <summary>
        /// Every source item must implement ICommonEntityOperation, because the foreach casts each
        /// element. Elements are created from destGenericType and collected in a matching
        /// List&lt;&gt;.
        /// </summary>
        public static IList CopyList(IEnumerable<Type> interfaceTypes, IEnumerable srcList, System.Type destGenericType) {
            IList lret = (IList)CreateGeneric(typeof(List<>), destGenericType);
            foreach (ICommonEntityOperation o in srcList) {
                object dest = Activator.CreateInstance(destGenericType);
                o.CopyTo(false, dest, interfaceTypes);
                lret.Add(dest);
            }

            return lret;
        }

        /// <summary>
        /// True for CommonEntity subclasses and for closed generic types other than
        /// Nullable&lt;T&gt;. The copy helpers use it to skip nested entities and collections: int?
        /// and string pass, while List&lt;Child&gt; and entity references are skipped.
        /// </summary>
        protected static bool IsGenericType(Type propType) {
            if (propType.IsClass && typeof(CommonEntity).IsAssignableFrom(propType)) {
                return true;
            }

            if (propType.IsGenericType && propType.GetGenericTypeDefinition() != typeof(Nullable<>)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same flow as SetValueByPropertyInfo, but the flags are resolved through the
        /// GetSpecifiedProperty-based helpers. It has no filter on Specified or Empty property
        /// names.
        /// </summary>
        private static void SetValueByPropertyInfo2(bool merge, object src, object dest, PropertyInfo pinfo) {
            Type t = pinfo.PropertyType;
            // List<string> is the one generic type copied as a value. The list reference is
            // assigned, not cloned.
            bool ltype = t.Equals(typeof(List<string>)) && t.GetGenericArguments()[0].Equals(typeof(string));

            // all other generic types are ignored for this purposes
            if (CommonEntityBase.IsGenericType(t) && !ltype) {
                return;
            }

            PropertyInfo dinfo = dest.GetType().GetProperty(pinfo.Name);
            if (dinfo == null || !dinfo.CanWrite) {
                return;
            }

            PropertyInfo sinfo = src.GetType().GetProperty(pinfo.Name);
            if (sinfo == null) {
                return;
            }
            if (CommonEntityBase.IsSpecified2(src, pinfo)) {
                object implValue = sinfo.GetValue(src, new object[] { });
                object dto = null;
                bool hasSpecifier = IsSpecified2(dest, pinfo);
                if (hasSpecifier) {
                    dto = dinfo.GetValue(dest, new object[] { });
                }

                CommonEntityBase.SetSpecified2(dest, dinfo);
                if (hasSpecifier) {
                    if ((implValue == null && dto == null) || (implValue != null && implValue.Equals(dto))) {
                        return;
                    }
                }

                dinfo.SetValue(dest, implValue, new object[] { });
            }
            else if (!merge) {
                CommonEntityBase.ResetSpecified2(dest, dinfo);
            }
        }

        /// <summary>
        /// Moves one scalar property from src to dest by name. If the source value is specified,
        /// the destination's flag is set true. The value is assigned unless the destination was
        /// already specified and held an equal value, so redundant setter calls are skipped. For
        /// example, a specified source 5 over a specified destination 5 changes nothing, while over
        /// an unspecified destination it assigns 5 and sets the flag. An unspecified source clears
        /// the destination flag in replace mode and leaves it alone when merging.
        /// </summary>
        private static void SetValueByPropertyInfo(bool merge, object src, object dest, PropertyInfo pinfo) {
            // The flag properties are skipped because this method maintains them from their value
            // properties.
            if (pinfo.Name.EndsWith(CommonEntityBase.SpecifiedSuffix) ||
                pinfo.Name.EndsWith(CommonEntityBase.EmptySuffix)) {
                return;
            }

            Type t = pinfo.PropertyType;
            bool ltype = t.Equals(typeof(List<string>)) && t.GetGenericArguments()[0].Equals(typeof(string));


            // all other generic types are ignored for this purposes
            if (CommonEntityBase.IsGenericType(t) && !ltype) {
                return;
            }

            PropertyInfo dinfo = dest.GetType().GetProperty(pinfo.Name);
            // Read-only or absent destination properties are skipped silently, as are absent
            // source properties below.
            if (dinfo == null || !dinfo.CanWrite) {
                return;
            }

            PropertyInfo sinfo = src.GetType().GetProperty(pinfo.Name);
            if (sinfo == null) {
                return;
            }
            if (CommonEntityBase.IsSpecified(src, pinfo)) {
                object implValue = sinfo.GetValue(src, new object[] { });
                object dto = null;
                bool hasSpecifier = IsSpecified(dest, pinfo);
                if (hasSpecifier) {
                    dto = dinfo.GetValue(dest, new object[] { });
                }

                // The flag is set before the equality check, so a destination without a Specified
                // flag still ends up marked even when the value write is skipped.
                CommonEntityBase.SetSpecified(dest, dinfo);
                if (hasSpecifier) {
                    if ((implValue == null && dto == null) || (implValue != null && implValue.Equals(dto))) {
                        return;
                    }
                }

                dinfo.SetValue(dest, implValue, new object[] { });
            }
            else if (!merge) {
                CommonEntityBase.ResetSpecified(dest, dinfo);
            }
        }

        /// <summary>
        /// Externy atribut "PrimaryBusinessInterface" pre dany typ.
        /// Ak atribut nebol najdeny pre dany typ, ale pre typ reprezentujuci bazovu triedu,
        /// tak v takom pripade, sa vrati atribut pre bazovy typ.
        /// </summary>
        /// <param name="miType"></param>
        /// <returns></returns>
        public static PrimaryBusinessInterfaceAttribute GetPrimaryBusinessInterfaceAttribute(Component.Interfaces.ITypeMetaInfo miType) {
            // Only the immediate base type is consulted; ancestors further up are not searched.
            PrimaryBusinessInterfaceAttribute attr = miType.GetAttribute<PrimaryBusinessInterfaceAttribute>();
            if(attr == null) {

				IWSMetaInfoCacheService metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();

                Type itype = miType.DeclaringType.BaseType;
				Component.Interfaces.ITypeMetaInfo typeMeta = metaServ.GetMetaInfo(itype);
                
                attr = typeMeta.GetAttribute<PrimaryBusinessInterfaceAttribute>();
            }
            return attr;
        }

        /// <summary>
        /// Nastavi nezmenitelne vlastnosti.
        /// </summary>
        public virtual void ApplyConstValues() {
			// Only enabled ConstValue attributes apply. The ValueType picks which of the
			// attribute's values is written, and NotUsed writes null. Values are assigned through
			// SetProperty, which does not touch the Specified flags.
			IWSMetaInfoCacheService metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
            Component.Interfaces.ITypeMetaInfo entityType = metaServ.GetMetaInfo(this.GetType());
            if (entityType != null) {
                foreach (var mi in entityType.Properties) {
                    ConstValueAttribute constValueAttr = mi.GetAttribute<ConstValueAttribute>();
                    if (constValueAttr != null && constValueAttr.Enabled) {
                        switch (constValueAttr.ValueType) {
                            case ConstValueEnum.NotUsed:
                                this.SetProperty(mi.Name, null);
                            break;

                            case ConstValueEnum.IntValue:
                                this.SetProperty(mi.Name, constValueAttr.IntValue);
                            break;
                            
                            case ConstValueEnum.BoolValue:
                                this.SetProperty(mi.Name, constValueAttr.BoolValue);
                            break;

                            case ConstValueEnum.StringValue:
                                this.SetProperty(mi.Name, constValueAttr.StringValue);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nastavi default hodnoty pre chybajuce/neprazdne vlastnosti.
        /// </summary>
        public virtual void ApplyDefaultValues() {
			// Properties marked as Nullable are skipped. A default is applied when the property is
			// unspecified or currently null, the attribute has no special value, and the
			// property's declared type equals the default value's runtime type exactly. For
			// example, an int property with a boxed int default is set, but a long property with
			// an int default is left alone. Only the value is assigned; nothing here sets the
			// Specified companion.
			IWSMetaInfoCacheService metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
            Component.Interfaces.ITypeMetaInfo entityType = metaServ.GetMetaInfo(this.GetType());
            if (entityType != null) {
                foreach (var mi in entityType.Properties) {
                    if (!mi.IsTrue<NullableAttribute>()) {
                        DefaultAttribute dfltAttr = mi.GetAttribute<DefaultAttribute>();
                        if (dfltAttr != null){
                            if(!this.IsSpecified(this.GetType().GetProperty(mi.Name)) || this.GetProperty(mi.Name)==null){                                
                                if(DefaultSpecialValueEnum.None == dfltAttr.SpecialValue)
                                    if ((mi.DeclaringMember as PropertyInfo).PropertyType == dfltAttr.Value.GetType()){
                                        this.SetProperty(mi.Name, dfltAttr.Value);
                                    }                                                              
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nastavenie operatora.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="oper"></param>
        public virtual void SetOperator(string propertyName, SqlOperatorEnum oper) {
			// The name must exist in the entity's meta info, otherwise this throws. The operator
			// is keyed by the property meta info object the cache service returns, and a later
			// call for the same property replaces the earlier operator.
			IWSMetaInfoCacheService metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
            Component.Interfaces.ITypeMetaInfo entityType = metaServ.GetMetaInfo(this.GetType());
            Component.Interfaces.IPropertyMetaInfo pm = entityType.GetPropertyMetaInfo(propertyName);
            if(pm == null) {
                throw new Exception("Property: " + propertyName + "not exist in entity: " + this);
            }
            if(null == this._operators) {
                this._operators = new Dictionary<Component.Interfaces.IPropertyMetaInfo, SqlOperatorEnum>();
            }
            this._operators[pm] = oper;
        }

        /// <summary>
        /// The entity type must implement the property interface. The interface's single property
        /// then supplies the name used by the string overload.
        /// </summary>
        public virtual void SetOperator(Type propertyIface, SqlOperatorEnum oper) {
            if(!propertyIface.IsAssignableFrom(this.GetType())) {
                throw new Exception("Property: " + propertyIface.Name + "not exist in entity: " + this);
            }
            PropertyInfo pinfo = GetPropertyFromPropertyInterface(propertyIface);
            this.SetOperator(pinfo.Name, oper);
        }

        #endregion
    }
}
