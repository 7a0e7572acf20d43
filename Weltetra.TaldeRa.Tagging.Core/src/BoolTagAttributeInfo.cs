using System.Collections.ObjectModel;

namespace Weltetra.TaldeRa.Tagging.Core
{
	/// <summary>
	/// Tag attribute info for <see cref="bool"/>
	/// </summary>
	public class BoolTagAttributeInfo : TagAttributeInfo
	{
		#region Fields

		/// <summary>
		/// One read-only list shared by every instance. The values match the spellings bool.Parse
		/// accepts, so choosing either one always converts.
		/// </summary>
		private static ReadOnlyCollection<EnumeratedTagAttributeValue> mValidValues = new ReadOnlyCollection<EnumeratedTagAttributeValue>(new EnumeratedTagAttributeValue[]
		{
			new EnumeratedTagAttributeValue("True","True"),
			new EnumeratedTagAttributeValue("False","False"),
		});

		#endregion

		#region Properties
		/// <summary>
		/// Valid values for the attribute
		/// </summary>
		public override ReadOnlyCollection<EnumeratedTagAttributeValue> ValidValues
		{
			get
			{
				return mValidValues;
			}
		}
		#endregion

		#region Constructors
		public BoolTagAttributeInfo(string name, string description)
			: base(name, description)
		{
		}
		#endregion

		#region Methods

		/// <summary>
		/// Tries to convert string value to valid object. Validates the value.
		/// </summary>
		public override bool TryConvert(string strValue, out object value, out string validationError)
		{
			// A missing, empty or whitespace-only value means true, so a bare tag reads as set.
			// ConvertWithoutValidation must keep the same rule.
			if (string.IsNullOrWhiteSpace(strValue)) // defaults to True
			{
				validationError = null;
				value = true;
				return true;
			}

			bool b;
			// Only "true" or "false" parse, in any letter case, so "yes" or "1" is rejected.
			if (!bool.TryParse(strValue, out b))
			{
				validationError = string.Format("Value '{0}' of argument '{1}' is not valid boolean value", strValue, Name);
				value = b;
				return false;
			}
			else
			{
				validationError = null;
				value = b;
				return true;
			}
		}

		/// <summary>
		/// Converts string to valid type without any validation.
		/// </summary>
		/// <exception cref="System.FormatException">if conversion is not possible.</exception>
		public override object ConvertWithoutValidation(string strValue)
		{
			if (string.IsNullOrWhiteSpace(strValue)) // defaults to True
			{
				return true;
			}
			else
			{
				// Throws FormatException for text such as "yes".
				return bool.Parse(strValue);
			}
		}

		#endregion
	}
}
