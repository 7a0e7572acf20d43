namespace Weltetra.WSFramework.Entity
{
	/// <summary>
	/// Enumerates available Sql operators.
	/// </summary>
	public sealed class SqlOperatorEnum
	{
		/// <summary>
		/// Holds an operator token such as one of the constants below; ToString returns it.
		/// </summary>
		private readonly string Value;

		/// <summary>
		/// The tokens are this framework's own syntax, not SQL text. For example, Like is "~=".
		/// </summary>
		public static readonly string Like = "~=";
		public static readonly string Not = "!=";
		public static readonly string GreaterThan = ">";
		public static readonly string LowerThan = "<";
		public static readonly string GreaterEqual = ">=";
		public static readonly string LowerEqual = "<=";
		public static readonly string Equal = "=";
		public static readonly string And = "&";
		public static readonly string Or = "|";

		/// <summary>
		/// Initializes a new instance of the <see cref="SqlOperatorEnum"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		public SqlOperatorEnum(string value)
		{
			this.Value = value;
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return Value;
		}

		private string _operator;
	}
}
