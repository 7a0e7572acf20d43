/*
 * Keeps a named metadata node's attributes in a dictionary keyed by each attribute's exact runtime
 * type, with every entry wrapped in a MetaAttributeInfo that also records a declaring type and
 * member. MetaInfo guards that dictionary with a private per-instance lock. Lookups by a base type
 * scan the keys with IsAssignableFrom, so one query can gather attributes stored under several
 * derived types. Single-attribute lookups accept exactly one matching entry across all matching
 * keys and throw an ambiguity error otherwise. PropertyMetaInfo is built from a resolved member
 * and reaches the metadata of its property's type through its parent's MetaInfoCache.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Weltetra.Component.Interfaces;
using System.Reflection;

namespace Weltetra.Component
{
    #region MetaAttributeInfo

    /// <summary>
    /// Read-only record pairing an attribute object with the type and member it was declared on;
    /// the constructor stores whatever it is given without checking for null.
    /// </summary>
    public class MetaAttributeInfo : IMetaAttributeInfo
    {
        protected Type declaringType;
        protected MemberInfo declaringMember;
        protected object attribute;

        public MetaAttributeInfo(Type DeclaringType, MemberInfo DeclaringMember, object Attribute)
        {
            this.declaringType = DeclaringType;
            this.declaringMember = DeclaringMember;
            this.attribute = Attribute;
        }

        #region IMetaAttributeInfo Members

        public Type DeclaringType
        {
            get { return declaringType; }
        }

        public MemberInfo DeclaringMember
        {
            get { return declaringMember; }
        }

        public object Attribute
        {
            get { return attribute; }
        }

        #endregion
    }

    #endregion

    #region MetaInfo

    public class MetaInfo : IMetaInfo
    {
        #region Variables

        /// <summary>
        /// Per-instance lock object; every method that reads or writes attributesInfo takes it,
        /// except the parameterless GetAttributeTypes.
        /// </summary>
        private object attributesLock;
        /// <summary>
        /// Maps an attribute's exact runtime type to its entries. It is internal so that
        /// AddAttributes can read another instance's dictionary directly.
        /// </summary>
        internal Dictionary<Type, List<MetaAttributeInfo>> attributesInfo;
        protected IMetaInfo parentMetaInfo;
        protected string name;
        protected Type declaringType;
        protected MemberInfo declaringMember;

        #endregion

        #region Constructors

        public MetaInfo(
            string name) :
            this(
            null, // parent
            name, // name
            new Dictionary<Type, List<MetaAttributeInfo>>(), // attributesInfo
            null, // declaringType
            null) // declaringMember
        {
        }

        public MetaInfo(
            IMetaInfo parent,
            string name) :
            this(
            parent, // parent
            name, // name
            new Dictionary<Type, List<MetaAttributeInfo>>(), // attributesInfo
            null, // declaringType
            null) // declaringMember
        {
        }

        /// <summary>
        /// Adopts the given dictionary as is, so a caller passing an existing dictionary shares
        /// storage with this node; the public constructors always pass a new one.
        /// </summary>
        internal MetaInfo(
            IMetaInfo parent,
            string name,
            Dictionary<Type, List<MetaAttributeInfo>> attributesInfo,
            Type declaringType,
            MemberInfo declaringMember)
        {
            this.attributesLock = new object();
            this.attributesInfo = attributesInfo;
            this.parentMetaInfo = parent;
            this.name = name;
            this.declaringType = declaringType;
            this.declaringMember = declaringMember;
        }

        #endregion

        #region IMetaInfo Members

        public Type DeclaringType
        {
            get { return declaringType; }
        }

        public MemberInfo DeclaringMember
        {
            get { return declaringMember; }
        }


        public IMetaInfo ParentMetaInfo { get { return parentMetaInfo; } }

        #region Attributes

        /// <summary>
        /// Looks only under the attribute's exact runtime type, not its base types, and removes
        /// just the first entry whose Attribute.Equals the argument, returning true; a null
        /// argument throws at GetType.
        /// </summary>
        public bool DeleteAttribute(object attribute)
        {
            lock (attributesLock)
            {
                Type t = attribute.GetType();
                if (attributesInfo.ContainsKey(t))
                {
                    for (int i = 0; i < attributesInfo[t].Count; i++)
                    {
                        if (attributesInfo[t][i].Attribute.Equals(attribute))
                        {
                            attributesInfo[t].RemoveAt(i);
                            // Dropping the emptied key stops GetAttributeTypes and HasAttribute
                            // from reporting a type that no longer has attributes.
                            if (attributesInfo[t].Count == 0)
                                attributesInfo.Remove(t);
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        public void AddAttribute(object newAttribute)
        {
            AddAttribute(newAttribute, false);
        }

        /// <summary>
        /// Hands the dictionary to MetaInfoResolver.AddAttribute with null as the third argument;
        /// any conflict handling happens there, inside this node's lock.
        /// </summary>
        public void AddAttribute(object newAttribute, bool throwExceptionOnConflict)
        {
            lock (attributesLock)
            {
                MetaInfoResolver.AddAttribute(attributesInfo, newAttribute, null, throwExceptionOnConflict);
            }
        }

        public void AddAttributes(IMetaInfo metaInfo)
        {
            lock (attributesLock)
            {
                // The cast requires a MetaInfo or subclass, otherwise it throws
                // InvalidCastException; only this node's lock is held while the other node's
                // dictionary is read.
                MetaInfo mi = (MetaInfo)metaInfo;
                MetaInfoResolver.AddAttributes(this.attributesInfo, mi.attributesInfo);

            }
        }

        public IList<Type> GetAttributeTypes()
        {
            // Returns a snapshot of every key, without taking the lock, unlike the filtered
            // overload.
            return attributesInfo.Keys.ToList();
        }

        public IList<Type> GetAttributeTypes(Type baseType)
        {
            lock (attributesLock)
            {
                IList<Type> attributes = new List<Type>();

                // Example: with keys for two attribute classes that both derive from base X, a
                // query for X returns both keys, while a query for one subclass returns only that
                // key.
                foreach (Type t in attributesInfo.Keys)
                    if (baseType.IsAssignableFrom(t))
                        attributes.Add(t);

                return attributes;
            }
        }

        public IList<Type> GetAttributeTypes<T>()
        {
            return GetAttributeTypes(typeof(T));
        }


        public bool HasAttribute(Type baseType)
        {
            lock (attributesLock)
            {
                // A key counts only if its list is non-null and non-empty, so a key left with no
                // entries does not make this return true.
                foreach (Type at in attributesInfo.Keys)
                    if (baseType.IsAssignableFrom(at) && attributesInfo[at] != null && attributesInfo[at].Count > 0)
                        return true;

                return false;
            }
        }

        public bool HasAttribute<T>()
        {
            return HasAttribute(typeof(T));
        }


        /// <summary>
        /// Exact-type lookup: keys of derived types are not included, unlike GetAttributes. It
        /// always returns a new list, empty when nothing matches.
        /// </summary>
        public IList<object> GetAttributesOfType(Type type)
        {
            lock (attributesLock)
            {
                if (attributesInfo.ContainsKey(type) && attributesInfo[type] != null && attributesInfo[type].Count > 0)
                {
                    return new List<object>
                        (from mi in attributesInfo[type] select mi.Attribute);
                }
                else
                    return new List<object>();
            }
        }

        public IList<object> GetAttributes(Type baseType)
        {
            lock (attributesLock)
            {
                IList<object> ret = new List<object>();

                // GetAttributeTypes takes the same lock again, which Monitor allows on the same
                // thread.
                foreach (Type t in GetAttributeTypes(baseType))
                    foreach (MetaAttributeInfo mai in attributesInfo[t])
                        ret.Add(mai.Attribute);

                return ret;
            }
        }

        public IList<T> GetAttributes<T>()
        {
            lock (attributesLock)
            {
                IList<T> ret = new List<T>();

                foreach (Type t in this.GetAttributeTypes<T>())
                    foreach (MetaAttributeInfo mai in attributesInfo[t])
                        ret.Add((T)mai.Attribute);

                return ret;
            }

        }

        public IList<IMetaAttributeInfo> GetAttributesInfo(Type baseType)
        {
            lock (attributesLock)
            {
                IList<IMetaAttributeInfo> ret = new List<IMetaAttributeInfo>();

                foreach (Type t in GetAttributeTypes(baseType))
                    foreach (MetaAttributeInfo mai in attributesInfo[t])
                        ret.Add(new MetaAttributeInfo(mai.DeclaringType, mai.DeclaringMember, mai.Attribute));

                return ret;
            }
        }

        public IList<IMetaAttributeInfo> GetAttributesInfo<T>()
        {
            return GetAttributesInfo(typeof(T));
        }

        /// <summary>
        /// Turns a missing attribute into MetaAttributeLookupError; ambiguity errors from the
        /// two-argument overload pass through.
        /// </summary>
        public object GetAttribute(Type baseType)
        {
            object attribute = GetAttribute(baseType, null);
            if (attribute == null)
                throw new MetaAttributeLookupError(
                    String.Format("Attribute of type <{0}> does not exists in MetaInfo", baseType.FullName));
            return attribute;
        }

        public T GetAttribute<T>()
            where T : class
        {
            // Unlike the non-generic overload, this returns null rather than throwing when nothing
            // matches.
            return (T)GetAttribute(typeof(T), null);
        }

        /// <summary>
        /// Returns the single attribute assignable to baseType, or defaultAttribute when none is
        /// found. Example: keys A and B both derive from X; the first pass sets result from A, and
        /// the second pass finds result already set and throws, naming both types.
        /// </summary>
        public object GetAttribute(Type baseType, object defaultAttribute)
        {
            lock (attributesLock)
            {
                object result = null;

                foreach (Type t in GetAttributeTypes(baseType))
                {
                    if (result != null)
                        throw new MetaAttributeAmbiguousError(
                            String.Format(
                            "Ambiguous attribute types found in MetaInfo.\r\nBase attribute type: {0}\r\nFound attribute type: {1}\r\nAmbiguous attribute type: {2}",
                            baseType.FullName, result.GetType().FullName, t.FullName));

                    // One matching key holding several entries is also ambiguous, even if no other
                    // key matches.
                    if (attributesInfo[t].Count > 1)
                        throw new MetaAttributeAmbiguousError(
                            String.Format(
                            "Ambiguous attributes found in MetaInfo.\r\nBase attribute type: {0}\r\nFound attribute type: {1}",
                            baseType.FullName, t.FullName));

                    result = attributesInfo[t][0].Attribute;
                }

                // A null default makes this return null when no attribute matches.
                return result != null ? result : defaultAttribute;
            }
        }

        public T GetAttribute<T>(T defaultAttribute) where T : class
        {
            return (T)GetAttribute(typeof(T), defaultAttribute);
        }

        /// <summary>
        /// Applies the same single-match rule as GetAttribute, but returns a new MetaAttributeInfo
        /// copy and always throws MetaAttributeLookupError when nothing matches, since it takes no
        /// default.
        /// </summary>
        public IMetaAttributeInfo GetAttributeInfo(Type baseType)
        {
            lock (attributesLock)
            {
                MetaAttributeInfo result = null;


                foreach (Type t in GetAttributeTypes(baseType))
                {
                    if (result != null)
                        throw new MetaAttributeAmbiguousError(
                            String.Format(
                            "Ambiguous attribute types found in MetaInfo.\r\nBase attribute type: {0}\r\nFound attribute type: {1}\r\nAmbiguous attribute type: {2}",
                            baseType.FullName, result.Attribute.GetType().FullName, t.FullName));

                    if (attributesInfo[t].Count > 1)
                        throw new MetaAttributeAmbiguousError(
                            String.Format(
                            "Ambiguous attributes found in MetaInfo.\r\nBase attribute type: {0}\r\nFound attribute type: {1}",
                            baseType.FullName, t.FullName));

                    result = new MetaAttributeInfo(attributesInfo[t][0].DeclaringType, attributesInfo[t][0].DeclaringMember, attributesInfo[t][0].Attribute);
                }

                if (result == null)
                    throw new MetaAttributeLookupError(
                        String.Format("Attribute of type (or inherited from) <{0}> does not exists in MetaInfo", baseType.FullName));

                return result;
            }
        }

        public IMetaAttributeInfo GetAttributeInfo<T>()
        {
            return GetAttributeInfo(typeof(T));
        }


        #endregion

        #region Name
        public string Name
        {
            get { return name; }
        }
        #endregion

        #endregion

    }

    #endregion

    #region PropertyMetaInfo

    public class PropertyMetaInfo : MetaInfo, IPropertyMetaInfo
    {
        public PropertyMetaInfo() :
            base("")
        {
        }

        /// <summary>
        /// Name, declaring type and member all come from the resolved MemberInfo, and the
        /// resolver's dictionary becomes this node's storage.
        /// </summary>
        internal PropertyMetaInfo(ITypeMetaInfo parent, MetaInfoResolver.MemberAttributesInfo memberAttributesInfo) :
            base(parent, memberAttributesInfo.MemberInfo.Name, memberAttributesInfo.AttributesInfo, memberAttributesInfo.MemberInfo.DeclaringType, memberAttributesInfo.MemberInfo)
        {
        }

        /// <summary>
        /// Requires DeclaringMember to be a PropertyInfo and the parent to be an ITypeMetaInfo;
        /// otherwise pi or ti is null and the call throws NullReferenceException, as happens for
        /// nodes built with the parameterless constructor.
        /// </summary>
        public ITypeMetaInfo GetPropertyTypeMetaInfo()
        {
            PropertyInfo pi = this.DeclaringMember as PropertyInfo;
            ITypeMetaInfo ti = this.ParentMetaInfo as ITypeMetaInfo;
            return ti.MetaInfoCache.GetTypeMetaInfo(pi.PropertyType);
        }
        /// <summary>
        /// Follows the same path as GetPropertyTypeMetaInfo, but asks the cache for metadata on the
        /// property type's generic arguments.
        /// </summary>
        public IList<ITypeMetaInfo> GetPropertyTypeGenericArgumentsMetaInfo()
        {
            PropertyInfo pi = this.DeclaringMember as PropertyInfo;
            ITypeMetaInfo ti = this.ParentMetaInfo as ITypeMetaInfo;
            return ti.MetaInfoCache.GetGenericTypeArgumentsMetaInfo(pi.PropertyType);

        }
    }

    #endregion
}
