/*
 * Extension methods that read and lazily fill in metadata attributes on type and property meta
 * infos, plus reflection lookups cached in static dictionaries. Most getters first read an
 * attribute without locking. When it is missing they lock the meta info, read again, and then
 * build and store a default, so later calls take the fast path. GetPropertyType and
 * GetPropertyTemplateType both derive their answer from GetPropertyTypeIntern, which maps the CLR
 * property type to a framework type interface. IsComplexType and GetCardinality build on that
 * result, so a property counts as complex only when a template type is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Svc;
using Weltetra.WSFramework.Transaction;
using System.Reflection;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Entity;
using System.Collections;
using System.ComponentModel;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Metadata helpers. The static caches below use plain dictionaries guarded by locks.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Stripped from property names by GetPropertyNameWithoutConvertStringSuffix; for example
        /// "PriceString" becomes "Price".
        /// </summary>
        public const string ConvertStringSuffix = "String";
        /// <summary>
        /// Appended to a property name by GetSpecifiedProperty to find its companion flag property,
        /// for example "Amount" becomes "AmountSpecified".
        /// </summary>
        public const string SpecifiedSuffix     = "Specified";
        public const string EmptySuffix         = "Empty";
        
        /// <summary>
        /// Maps each type meta info to the property list captured on its first CopyProperties call;
        /// every access goes through a lock on the dictionary itself.
        /// </summary>
        internal static IDictionary<ITypeMetaInfo, IEnumerable<IPropertyMetaInfo>> _CopyPropertiesCache = new Dictionary<ITypeMetaInfo, IEnumerable<IPropertyMetaInfo>>();
        /// <summary>
        /// Key is "&lt;type full name&gt;-&gt;&lt;property name&gt;"; a null value is stored when
        /// the type has no matching Specified property, so a failed lookup is also remembered.
        /// </summary>
        internal static IDictionary<string,PropertyInfo> _SpecPropertiesCache2 = new Dictionary<string, PropertyInfo>();
        /// <summary>
        /// Maps a property name to the same name with a trailing ConvertStringSuffix removed, or to
        /// itself when it has no such suffix.
        /// </summary>
        internal static IDictionary<string,string> _PropertyNameConvertStringSuffixCache2 = new Dictionary<string, string>();

        /// <summary>
        /// Returns the Value of boolean attribute T on the meta info. If the attribute is absent,
        /// the default comes from the DefaultValueAttribute on the attribute class T itself
        /// (inherited ones count), and a new T with that value is attached. Throws
        /// InvalidOperationException when T has no DefaultValue, and the (bool) cast throws when
        /// that default is not a bool.
        /// </summary>
        public static bool IsTrue<T>(this IMetaInfo propertyInfo) where T : Attribute, IBooleanAttribute, new()
        {
            T attr = propertyInfo.GetAttribute<T>();
            if (attr == null)
            {
                // Locking on the meta info and reading again makes sure only one thread attaches
                // the default attribute; a second thread that waited finds it and returns its
                // Value.
                lock (propertyInfo)
                {
                    attr = propertyInfo.GetAttribute<T>();
                    if (attr != null)
                    {
                        return attr.Value;
                    }

                    // Use Default setting
                    object[] dva = typeof(T).GetCustomAttributes(typeof(DefaultValueAttribute), true);
                    if (dva == null || dva.Length == 0)
                    {
                        throw new InvalidOperationException("Can't use this extension for bool attributes which don't have DefaultValue specified.");
                    }

                    var defAttr = (DefaultValueAttribute)dva[0];
                    bool defValue = (bool)defAttr.Value;

                    attr = new T();
                    attr.Value = defValue;
                    // Storing the default means later calls return from the first, unlocked read.
                    propertyInfo.AddAttribute(attr);

                    return defValue;
                }
            }
            else
            {
                return attr.Value;
            }
        }

        public static string GetLocalizedName(this IMetaInfo metaInfo)
        {
            return metaInfo.Name;
        }

        /// <summary>
        /// A property counts as complex only when GetPropertyTemplateType finds a template type,
        /// which requires a PropertyTypeAttribute carrying a TemplateType.
        /// </summary>
        public static bool IsComplexType(this IPropertyMetaInfo metaInfo)
        {
            return (metaInfo.GetPropertyTemplateType() != null);
        }

        #region Metadata helper methods

        /// <summary>
        /// The first call takes a snapshot of metaInfo.Properties with ToList, and every later call
        /// returns that same list. Properties added to the meta info afterwards are therefore not
        /// seen here.
        /// </summary>
        internal static IEnumerable<IPropertyMetaInfo> CopyProperties(this ITypeMetaInfo metaInfo)
        {
            lock (_CopyPropertiesCache)
            {
                if (_CopyPropertiesCache.ContainsKey(metaInfo))
                {
                    return _CopyPropertiesCache[metaInfo];
                }

                _CopyPropertiesCache.Add(metaInfo, metaInfo.Properties.ToList());
                return _CopyPropertiesCache[metaInfo];
            }
        }

        internal static PropertyInfo GetSpecifiedProperty(this Type sourceType, PropertyInfo propertyInfo)
        {
			// The key uses the full property name, the same name the lookup below uses, so
			// "XString" and "X" each have their own cache entry.
			string searchKey = sourceType.FullName + "->" + propertyInfo.Name;
			// The whole check-then-add runs under the lock, because Dictionary.Add throws on a
			// duplicate key if two threads miss at once.
			lock (_SpecPropertiesCache2)
			{
				if (_SpecPropertiesCache2.ContainsKey(searchKey))
				{
					return _SpecPropertiesCache2[searchKey];
				}
				// For type Ns.Foo and property "Amount" this looks up "AmountSpecified" under key
				// "Ns.Foo->Amount"; GetProperty returns null when no such public property exists,
				// and that null is cached too.
				PropertyInfo pInfo = sourceType.GetProperty(propertyInfo.Name + SpecifiedSuffix);
				_SpecPropertiesCache2.Add(searchKey, pInfo);
				return _SpecPropertiesCache2[searchKey];
			}
        }

        private static string GetPropertyNameWithoutConvertStringSuffix(this string name)
        {
            lock (_PropertyNameConvertStringSuffixCache2)
            {
                if (_PropertyNameConvertStringSuffixCache2.ContainsKey(name))
                {
                    return _PropertyNameConvertStringSuffixCache2[name];
                }
                string ret = name;
                // Example: "TotalString" gives "Total", "Name" is unchanged, and the bare name
                // "String" gives an empty string.
                if (name.EndsWith(ConvertStringSuffix))
                {
                    ret = name.Substring(0, name.Length - ConvertStringSuffix.Length);
                }

                _PropertyNameConvertStringSuffixCache2.Add(name, ret);
                return _PropertyNameConvertStringSuffixCache2[name];
            }
        }

        public static CardinalityAttribute GetCardinality(this IPropertyMetaInfo metaInfo)
        {            
			// Non-complex properties get no cardinality at all, so callers must handle null.
			if (!metaInfo.IsComplexType()) return null;

            CardinalityAttribute attr = metaInfo.GetAttribute<CardinalityAttribute>();
            if (attr == null)
            {
                lock (metaInfo) 
                {
                    attr = metaInfo.GetAttribute<CardinalityAttribute>();
                    if (attr == null)
                    {
                        // Default cardinality has MinOccurs 0. MaxOccurs is set to 1 only when the
                        // property type implements IRecordType and otherwise keeps whatever
                        // CardinalityAttribute sets by default. The attribute is then stored on
                        // the meta info.
                        attr = new CardinalityAttribute();
                        attr.MinOccurs = 0;

                        Type propType = metaInfo.GetPropertyType();
                        if (typeof(IRecordType).IsAssignableFrom(propType))
                        {
                            attr.MaxOccurs = 1;
                        }

                        metaInfo.AddAttribute(attr);                        
                    }
                }
            }
            return attr;            
        }

        /// <summary>
        /// Returns the framework type from a stored PropertyTypeAttribute, or derives it through
        /// GetPropertyTypeIntern and stores it. When the CLR type is not mapped, null is returned
        /// and nothing is stored, so the mapping is attempted again on each call.
        /// </summary>
        public static Type GetPropertyType(this IPropertyMetaInfo metaInfo)
        {
            PropertyTypeAttribute attr = metaInfo.GetAttribute<PropertyTypeAttribute>();
            if (attr == null || attr.PropertyType == null)
            {
                lock (metaInfo)
                {
                    attr = metaInfo.GetAttribute<PropertyTypeAttribute>();
                    if (attr == null || attr.PropertyType == null)
                    {
                        attr = metaInfo.GetPropertyTypeIntern();
                        if (attr == null)
                        {
                            return null;
                        }                        
                        metaInfo.AddAttribute(attr);
                    }
                }
            }
            return attr.PropertyType;
        }

        public static Type GetPropertyTemplateType(this IPropertyMetaInfo metaInfo)
        {           
            PropertyTypeAttribute attr = metaInfo.GetAttribute<PropertyTypeAttribute>();

            // Without a usable stored attribute, GetPropertyType stores one if possible. The
            // TemplateType is then read from a newly built attribute, not from the stored one.
            if (attr == null || attr.PropertyType == null)
            {
                // getPropertyType invokes getPropertyTypeIntern (see above)
                GetPropertyType(metaInfo);
                attr = metaInfo.GetPropertyTypeIntern();
            }

            return attr == null ? null : attr.TemplateType;
        }
      
        private static PropertyTypeAttribute GetPropertyTypeIntern(this IPropertyMetaInfo metaInfo)
        {
            // DeclaringMember must be a PropertyInfo, or this cast throws InvalidCastException.
            Type propType = ((System.Reflection.PropertyInfo)metaInfo.DeclaringMember).PropertyType;

            // Only the nullable forms of value types are mapped, so int? gives IIntType while a
            // plain int falls through to null. Enums are the exception and map to IEnumType
            // whether nullable or not.
            if (propType == typeof(string)) //string
                return new PropertyTypeAttribute(typeof(IStringType));
            else if (propType == typeof(bool?)) //boolean
                return new PropertyTypeAttribute(typeof(IBooleanType));
            else if (propType == typeof(DateTime?)) //date
                return new PropertyTypeAttribute(typeof(IDateTimeType));
            else if (propType == typeof(Nullable<Int32>)) // int
                return new PropertyTypeAttribute(typeof(IIntType));
            else if (propType == typeof(Nullable<Decimal>)) //decimal
                return new PropertyTypeAttribute(typeof(IDecimalType));
            else if (propType == typeof(Nullable<Int64>)) //long
                return new PropertyTypeAttribute(typeof(ILongType));
            else if (propType == typeof(Nullable<Int16>)) //word
                return new PropertyTypeAttribute(typeof(IShortType));
            else if (propType == typeof(Nullable<Single>)) //float
                return new PropertyTypeAttribute(typeof(IFloatType));
            else if (propType == typeof(Nullable<Double>)) //double
                return new PropertyTypeAttribute(typeof(IDoubleType));
            else if (propType == typeof(Nullable<Byte>)) //byte
                return new PropertyTypeAttribute(typeof(IByteType));
            else if (propType == typeof(Nullable<Char>)) //char
                return new PropertyTypeAttribute(typeof(ICharType));
            else if (propType.IsEnum || (Nullable.GetUnderlyingType(propType) != null && Nullable.GetUnderlyingType(propType).IsEnum)) // enum
                return new PropertyTypeAttribute(typeof(IEnumType));
            else if (propType == typeof(Nullable<UInt64>)) //UInt64
                return new PropertyTypeAttribute(typeof(IUnsignedLongType));
            else if (propType == typeof(Nullable<UInt32>)) //UInt32
                return new PropertyTypeAttribute(typeof(IUnsignedIntType));
            else if (propType == typeof(Nullable<UInt16>)) //UWord
                return new PropertyTypeAttribute(typeof(IUnsignedShortType));
            else if (propType == typeof(Nullable<Guid>)) //Guid
                return new PropertyTypeAttribute(typeof(IGuidType));
            else if (propType == typeof(byte[])) //Binary
                return new PropertyTypeAttribute(typeof(IBinaryType));

            // Any other type, such as a non-nullable int or a class type, has no mapping and
            // yields null.
            return null;
        }
        #endregion Metadata helper methods
    }
}
