using System;
using System.Reflection;

namespace Weltetra.TaldeRa.Core.Reflection
{
	public static class ExtensionMethods
	{
		/// <summary>
		/// Returns the original (base) type on which the property was declared.
		/// Relevant when inheritance is used and properties are overriden.
		/// </summary>
		/// <param name="propertyInfo">Property to search for base type.</param>
		/// <returns>Base (original) type of specified property.</returns>
		public static Type GetBaseDeclaringType(this PropertyInfo propertyInfo)
		{
			MethodInfo[] accessors = propertyInfo.GetAccessors(true);
			MethodInfo firstAccessor = accessors[0];

			// GetBaseDefinition follows overrides back to the first declaration. For a non-virtual
			// accessor it returns the accessor itself, giving the property's own declaring type.
			MethodInfo baseMethod = firstAccessor.GetBaseDefinition();
			return baseMethod.DeclaringType;
		}
	}
}
