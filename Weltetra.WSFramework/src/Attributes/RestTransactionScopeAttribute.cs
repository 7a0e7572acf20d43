namespace Weltetra.WSFramework.Attributes
{
	using System;
	using Weltetra.WSFramework.Interface;
	using System.Transactions;

	/// <summary>
	/// Defined that asp.net serice method is a part of system.transactions distributed transaction
	/// </summary>
	// targeted on interface because is often needed on both interface and impl
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Interface)]
	public class RestTransactionScopeAttribute : System.Attribute, IMetaAttribute
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RestTransactionScopeAttribute()
		{
			// Unspecified marks that no level was requested. TransactionTimeout stays null until
			// it is set.
			TransactionIsolationLevel = IsolationLevel.Unspecified;
		}

		/// <summary>
		/// TransactionIsolationLevel
		/// </summary>
		public IsolationLevel TransactionIsolationLevel { get; set; }

		/// <summary>
		/// TransactionTimeout
		/// </summary>
		public string TransactionTimeout { get; set; }
	}
}
