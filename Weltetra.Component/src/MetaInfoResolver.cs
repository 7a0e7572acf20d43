using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;

namespace Weltetra.Component
{
	/// <summary>
	/// Provides methods for obtaining list of <see cref="MetaAttribute"/>s for various objects.
	/// </summary>
	public class MetaInfoResolver
	{
		/// <summary>
		/// Key must contain name of the member and type of it's parameters.
		/// Value contains dictionary of <see cref="Type"/> keys and values.
		/// Value contains <see cref="MemberInfo"/> of the attribute.
		/// </summary>
		public class MemberAttributesInfo
		{
			public MemberInfo MemberInfo;
			public Dictionary<Type, List<MetaAttributeInfo>> AttributesInfo;
		}

		internal static bool InterfaceTypeIsResolvable(Type typeToResolve, Type baseInterfaceType)
		{
			// A null interface filter makes every interface unresolvable, even when a class filter
			// is given.
			if (baseInterfaceType != null && baseInterfaceType.IsAssignableFrom(typeToResolve))
			{
				return true;
			}
			return false;
		}
		internal static bool ClassTypeIsResolvable(Type typeToResolve, Type baseClassType, Type baseInterfaceType)
		{
			//all restrictions are null - type is not resolvable
			if (baseClassType == null && baseInterfaceType == null)
			{
				// With no filter at all nothing is resolvable, so the Resolve methods return empty
				// results.
				return false;
			}
			//class filter is specified - check it
			if (baseClassType != null)
			{
				if (!baseClassType.IsAssignableFrom(typeToResolve))
				{
					return false;
				}
			}
			//interface filter is specified - check it
			if (baseInterfaceType != null)
			{
				if (!baseInterfaceType.IsAssignableFrom(typeToResolve))
				{
					return false;
				}
			}
			// Both given filters must hold; one null filter is treated as no restriction on that
			// side.
			return true;
		}

		public static bool TypeIsResolvable(Type typeToResolve, Type baseClassType, Type baseInterfaceType)
		{
			//if type is interface
			if (typeToResolve.IsInterface)
			{
				return InterfaceTypeIsResolvable(typeToResolve, baseInterfaceType);
			}
			return ClassTypeIsResolvable(typeToResolve, baseClassType, baseInterfaceType);
		}

		public static string CreateKeyFromNameAndTypes(string name, Type[] types)
		{
			string keyString = name + ";";
			if (types != null)
			{
				foreach (Type paramType in types)
				{
					// Null and generic parameter types both add only a separator, so a method
					// taking a T and one taking another generic parameter give the same key, e.g.
					// "Do;;" for either.
					if (paramType == null || paramType.IsGenericParameter)
					{
						keyString += ";";
					}
					else
					{
						keyString += paramType.FullName + ";";
					}
				}
			}
			return keyString;
		}

		public static string CreateKeyFromMemberInfo(MemberInfo member)
		{
			string keyString = member.Name;
			//method info
			if (member is MethodInfo)
			{
				// Methods always get a trailing separator, so a parameterless method "Run" keys as
				// "Run;" and cannot clash with a property named "Run".
				keyString += ";";
				MethodInfo m = (member as MethodInfo);
				foreach (ParameterInfo paramInfo in m.GetParameters())
				{
					if (paramInfo.ParameterType.IsGenericParameter)
					{
						keyString += ";";
					}
					else
					{
						keyString += paramInfo.ParameterType.FullName + ";";
					}
				}
			}
			return keyString;
		}


		public static void AddAttribute(Dictionary<Type, List<MetaAttributeInfo>> attributes, object newAttribute, Type declaringType)
		{
			MetaInfoResolver.AddAttribute(attributes, newAttribute, declaringType, false);
		}

		public static void AddAttribute(Dictionary<Type, List<MetaAttributeInfo>> attributes, object newAttribute, Type declaringType, bool throwException)
		{
			Type attributeType = newAttribute.GetType();
			if (!attributes.ContainsKey(attributeType))
			{
				// The first attribute of a type is stored without checking AllowMultiple and with
				// no declaring member.
				attributes.Add(attributeType, new List<MetaAttributeInfo>() { new MetaAttributeInfo(declaringType, null, newAttribute) });
			}
			else
			{
				bool multipleUsage = false;
				// AllowMultiple comes from the attribute class's own usage, inherited from base
				// attribute classes; without a usage attribute it is treated as single.
				object[] attributeAttributes = attributeType.GetCustomAttributes(typeof(AttributeUsageAttribute), true);
				if (attributeAttributes != null && attributeAttributes.Length > 0)
				{
					multipleUsage = (attributeAttributes[0] as AttributeUsageAttribute).AllowMultiple;
				}
				if (multipleUsage)
				{
					List<MetaAttributeInfo> current = attributes[attributeType];
					foreach (MetaAttributeInfo metaAttributeInfoItem in current)
					{
						// Equal attributes are skipped, so an attribute seen again through another
						// level of the hierarchy is stored once.
						if (metaAttributeInfoItem.Attribute.Equals(newAttribute))
						{
							return;
						}
					}
					attributes[attributeType].Add(new MetaAttributeInfo(declaringType, null, newAttribute));
				}
				else
				{
					// A second single-use attribute is dropped silently unless throwException is
					// set; the earliest one added wins.
					if (throwException)
					{
						throw new InvalidOperationException(String.Format("Failed to add new attribute to attributes list.\r\nAttribute with type {0} allready exists in list and AllowMultiple is set to False.", attributeType));
					}
				}
			}
		}


		public static void AddMemberAttribute(Dictionary<string, MemberAttributesInfo> allMembers, string memberName, object attribute)
		{
			MetaInfoResolver.AddMemberAttribute(allMembers, null, memberName, attribute);
		}
		public static void AddMemberAttribute(Dictionary<string, MemberAttributesInfo> allMembers, MemberInfo member, object attribute)
		{
			MetaInfoResolver.AddMemberAttribute(allMembers, member, null, attribute);
		}

		protected static void AddMemberAttribute(Dictionary<string, MemberAttributesInfo> allMembers, MemberInfo member, string memberName, object attribute)
		{
			Type attributeType = attribute.GetType();
			if (member != null)
			{
				// A given member overrides memberName, so the key always matches the one built by
				// CreateKeyFromMemberInfo.
				memberName = MetaInfoResolver.CreateKeyFromMemberInfo(member);
			}
			if (!allMembers.ContainsKey(memberName))
			{
				// With only a name, the stored MemberInfo and declaring type are both null.
				allMembers.Add(memberName, new MemberAttributesInfo() { MemberInfo = member, AttributesInfo = new Dictionary<Type, List<MetaAttributeInfo>>() { { attributeType, new List<MetaAttributeInfo>() { new MetaAttributeInfo((member != null ? member.DeclaringType : null), member, attribute) } } } });
			}
			else
			{
				//type not exists
				if (!allMembers[memberName].AttributesInfo.ContainsKey(attributeType))
				{
					allMembers[memberName].AttributesInfo.Add(attributeType, new List<MetaAttributeInfo>() { new MetaAttributeInfo((member != null ? member.DeclaringType : null), member, attribute) });
				}
					//type exists type exists
				else
				{
					// Unlike AddAttribute, a repeated single-use attribute here is always dropped
					// without an exception.
					bool multipleUsage = false;
					object[] attributeAttributes = attributeType.GetCustomAttributes(typeof(AttributeUsageAttribute), true);
					if (attributeAttributes != null && attributeAttributes.Length > 0)
					{
						multipleUsage = (attributeAttributes[0] as AttributeUsageAttribute).AllowMultiple;
					}
					//multiple attribute
					if (multipleUsage)
					{
						List<MetaAttributeInfo> current = allMembers[memberName].AttributesInfo[attributeType];
						foreach (MetaAttributeInfo metaAttributeInfoItem in current)
						{
							if (metaAttributeInfoItem.Attribute.Equals(attribute))
							{
								return;
							}
						}
						allMembers[memberName].AttributesInfo[attributeType].Add(new MetaAttributeInfo((member != null ? member.DeclaringType : null), member, attribute));
					}
				}
			}
		}

		public static void AddAttributes(Dictionary<Type, List<MetaAttributeInfo>> attributesLeft, Dictionary<Type, List<MetaAttributeInfo>> attributesRight)
		{
			foreach (Type attributeType in attributesRight.Keys)
			{
				foreach (MetaAttributeInfo attributeInfo in attributesRight[attributeType])
				{
					MetaInfoResolver.AddAttribute(attributesLeft, attributeInfo.Attribute, attributeInfo.DeclaringType);
				}
			}
		}

		public static void AddMemberAttributes(Dictionary<string, MemberAttributesInfo> memberAttributesLeft, Dictionary<string, MemberAttributesInfo> memberAttributesRight)
		{
			foreach (string memberKey in memberAttributesRight.Keys)
			{
				// Members with no attributes are copied only when absent, so an entry found
				// earlier keeps its MemberInfo.
				if (memberAttributesRight[memberKey].AttributesInfo.Count == 0)
				{
					if (!memberAttributesLeft.ContainsKey(memberKey))
					{
						memberAttributesLeft.Add(memberKey, memberAttributesRight[memberKey]);
					}
				}
				else
				{
					foreach (Type attributeType in memberAttributesRight[memberKey].AttributesInfo.Keys)
					{
						foreach (MetaAttributeInfo attributeInfo in memberAttributesRight[memberKey].AttributesInfo[attributeType])
						{
							// Re-adds by the declaring member, so the key is rebuilt from it and
							// duplicates are filtered as in AddMemberAttribute.
							AddMemberAttribute(memberAttributesLeft, attributeInfo.DeclaringMember, attributeInfo.Attribute);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets attributes of the specified attribute types declared on the type, its base types and its interfaces.
		/// </summary>
		/// <param name="typeToResolve">Type to resolve</param>
		/// <param name="baseClassType">Base class filter</param>
		/// <param name="baseInterfaceType">Base interface filter</param>
		/// <param name="baseAttributeTypes">Attribute types to obtain</param>
		/// <returns>Attributes grouped by attribute type</returns>
		public static Dictionary<Type, List<MetaAttributeInfo>> ResolveTypeAttributes(Type typeToResolve, Type baseClassType, Type baseInterfaceType, Type[] baseAttributeTypes)
		{
			Dictionary<Type, List<MetaAttributeInfo>> result = new Dictionary<Type, List<MetaAttributeInfo>>();
			//check type is resolvable
			if (!MetaInfoResolver.TypeIsResolvable(typeToResolve, baseClassType, baseInterfaceType))
			{
				return result;
			}

			//process all parents of the current type
			for (Type currentTypeInHierarchy = typeToResolve; currentTypeInHierarchy != null; currentTypeInHierarchy = currentTypeInHierarchy.BaseType)
			{
				//process all parent types in the hierarchy
				if (!MetaInfoResolver.TypeIsResolvable(currentTypeInHierarchy, baseClassType, baseInterfaceType))
				{
					// Levels failing the filters are skipped, but the walk continues to the bases
					// above them.
					continue;
				}

				foreach (Type baseAttributeType in baseAttributeTypes)
				{
					//resolve all attributes with the same type and declaring type in the attributes list
					foreach (Attribute attr in currentTypeInHierarchy.GetCustomAttributes(baseAttributeType, false))
					{
						MetaInfoResolver.AddAttribute(result, attr, currentTypeInHierarchy);
					}
				}
			}

			//resolve attributes for all interfaces - else this method call will detect all inherited attributes from interfaces	
			List<Type> interfaces = Weltetra.Component.Utils.GetTopLevelInterfaces(typeToResolve, baseInterfaceType);

			//create attribute list for all first level interface callbacks
			foreach (Type intf in interfaces)
			{
				// Each interface resolves recursively under the same filters, which for an
				// interface needs a non-null interface filter.
				Dictionary<Type, List<MetaAttributeInfo>> resolvedAttributes = MetaInfoResolver.ResolveTypeAttributes(intf, baseClassType, baseInterfaceType, baseAttributeTypes);
				MetaInfoResolver.AddAttributes(result, resolvedAttributes);
			}
			return result;
		}

		public static Dictionary<string, MemberAttributesInfo> ResolvePropertyAttributes(Type typeToResolve, Type baseClassType, Type baseInterfaceType, Type[] baseAttributeTypes)
		{
			
			Dictionary<string, MemberAttributesInfo> result = new Dictionary<string, MemberAttributesInfo>();
			//check type is resolvable
			if (!MetaInfoResolver.TypeIsResolvable(typeToResolve, baseClassType, baseInterfaceType))
			{
				return result;
			}

			//process all parents of the current type
			for (Type currentTypeInHierarchy = typeToResolve; currentTypeInHierarchy != null; currentTypeInHierarchy = currentTypeInHierarchy.BaseType)
			{
				//type not matches
				if (!MetaInfoResolver.TypeIsResolvable(currentTypeInHierarchy, baseClassType, baseInterfaceType))
				{
					continue;
				}

				//find all properties of the current type
				PropertyInfo[] propertyInfoList;
				if (currentTypeInHierarchy.IsInterface)
				{
					// Interface properties have no instance or declared-only split, so the default
					// public lookup is used.
					propertyInfoList = currentTypeInHierarchy.GetProperties();
				}
				else
				{
					// DeclaredOnly keeps a property from being reported again at each base level;
					// the loop reaches the bases itself.
					propertyInfoList = currentTypeInHierarchy.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
				}

				//process all matching properties
				foreach (PropertyInfo propertyInfo in propertyInfoList)
				{
					string propertyKeyString = MetaInfoResolver.CreateKeyFromMemberInfo(propertyInfo);
					if (!result.ContainsKey(propertyKeyString))
					{
						// Every matching property gets an entry even without attributes, so the
						// result lists all of them.
						result.Add(propertyKeyString, new MemberAttributesInfo() { MemberInfo = propertyInfo, AttributesInfo = new Dictionary<Type, List<MetaAttributeInfo>>() });
					}
					foreach (Type baseAttributeType in baseAttributeTypes)
					{
						//resolve all attributes of registered attribute types
						//inherit false potentially bug cause of multiple inheritance
						foreach (object attr in propertyInfo.GetCustomAttributes(baseAttributeType, false))
						{
							MetaInfoResolver.AddMemberAttribute(result, propertyInfo, attr);
						}
					}
				}
			}
			//resolve attributes for all interfaces - else this method call will detect all inherited attributes from interfaces	
			List<Type> interfaces = Weltetra.Component.Utils.GetTopLevelInterfaces(typeToResolve, baseInterfaceType);

			//create attribute list for all first level interface callbacks
			foreach (Type intf in interfaces)
			{
				Dictionary<string, MemberAttributesInfo> resolvedAttributes = MetaInfoResolver.ResolvePropertyAttributes(intf, baseClassType, baseInterfaceType, baseAttributeTypes);
				MetaInfoResolver.AddMemberAttributes(result, resolvedAttributes);
			}
			return result;
		}

		/// <summary>
		/// Gets attributes of the specified attribute types declared on the methods of the type, its base types and its interfaces.
		/// </summary>
		/// <param name="typeToResolve">Type to resolve</param>
		/// <param name="baseClassType">Base class filter</param>
		/// <param name="baseInterfaceType">Base interface filter</param>
		/// <param name="baseAttributeTypes">Attribute types to obtain</param>
		/// <returns>Attributes grouped by method key</returns>
		public static Dictionary<string, MemberAttributesInfo> ResolveMethodAttributes(Type typeToResolve, Type baseClassType, Type baseInterfaceType, Type[] baseAttributeTypes)
		{
			// Dictionary.Add(key,[AttributeType, List<Attributes>])
			Dictionary<string, MemberAttributesInfo> result = new Dictionary<string, MemberAttributesInfo>();
			//check type is resolvable
			if(!MetaInfoResolver.TypeIsResolvable(typeToResolve, baseClassType, baseInterfaceType))
			{
				return result;
			}

			//process all parents of the current type
			for (Type currentTypeInHierarchy = typeToResolve; currentTypeInHierarchy != null; currentTypeInHierarchy = currentTypeInHierarchy.BaseType)
			{
				//type not match
				if (!MetaInfoResolver.TypeIsResolvable(currentTypeInHierarchy, baseClassType, baseInterfaceType))
				{
					continue;
				}

				//find all methods of the current type
				IEnumerable<MethodInfo> methodCollection;
				if (currentTypeInHierarchy.IsInterface)
				{
					// IsSpecialName drops property and event accessors, leaving ordinary methods.
					methodCollection = currentTypeInHierarchy.GetMethods().Where(mi => mi.IsSpecialName == false);
				}
				else
				{
					// Object's methods are excluded, though with DeclaredOnly they only appear
					// when the walk reaches Object itself.
					methodCollection = currentTypeInHierarchy.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public).Where(mi => mi.IsSpecialName == false && mi.DeclaringType != typeof(System.Object));
				}

				//process all matching methods
				foreach (MethodInfo methodInfo in methodCollection)
				{
					string methodKeyString = MetaInfoResolver.CreateKeyFromMemberInfo(methodInfo);

					// An override found at a base level has the same key, so the most derived
					// MethodInfo is the one stored.
					if (!result.ContainsKey(methodKeyString))
					{
						result.Add(methodKeyString, new MemberAttributesInfo() { MemberInfo = methodInfo, AttributesInfo = new Dictionary<Type, List<MetaAttributeInfo>>() });
					}
					foreach (Type baseAttributeType in baseAttributeTypes)
					{
						//resolve all attributes of registered attribute types
						//look for attribute for required type on the current method
						//inherit false potentially bug cause of multiple inheritance
						foreach (object attr in methodInfo.GetCustomAttributes(baseAttributeType, false))
						{
							MetaInfoResolver.AddMemberAttribute(result, methodInfo, attr);
						}
					}
				}
			}
			//resolve attributes for all interfaces - else this method call will detect all inherited attributes from interfaces	
			List<Type> interfaces = Weltetra.Component.Utils.GetTopLevelInterfaces(typeToResolve, baseInterfaceType);

			//create attribute list for all first level interface callbacks
			foreach (Type intf in interfaces)
			{
				// Interface methods merge under the same keys as the implementing class methods
				// when their signatures match.
				Dictionary<string, MemberAttributesInfo> resolvedAttributes = MetaInfoResolver.ResolveMethodAttributes(intf, baseClassType, baseInterfaceType, baseAttributeTypes);
				MetaInfoResolver.AddMemberAttributes(result, resolvedAttributes);
			}
			return result;
		}
	}
}
