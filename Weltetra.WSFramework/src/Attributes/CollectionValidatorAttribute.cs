using System;

namespace Weltetra.WSFramework.Attributes
{
	/// <summary>
	/// Specifies method that will be called to validate a colecction
	/// </summary>
	public class CollectionValidatorAttribute : Attribute, IMetaAttribute
	{
		/// <summary>
		/// Method name
		/// </summary>
		public string Validator { get; set;}

        /// <summary>
        /// Creates instance of CollectionValidatorAttribute
        /// </summary>
        /// <param name="validator">Method name to use for validating a colecction</param>
		public CollectionValidatorAttribute(string validator)
		{
            // The name is stored as given; it is not checked here that a method of that name
            // exists.
            Validator = validator;
		}
	}
}
