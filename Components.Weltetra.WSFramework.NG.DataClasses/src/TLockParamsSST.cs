/*
 * Carries four optional values as a plain data carrier: two strings, UvResouceName and UvLockMode,
 * and two ints, NlLockTimeout and NlLockResult. Each getter throws InvalidOperationException until
 * its setter has run. Code that may receive an unset NlLockResult can check NlLockResultEmpty or
 * NlLockResultSpecified first, because those never throw.
 */
namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	using System;
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;
	using Components.Weltetra.WSFramework.NG.DataClasses;
	using global::Weltetra.WSFramework.Attributes;
	using global::Weltetra.WSFramework.Interface;
	using global::Weltetra.WSFramework.Interface.Entity;
	using global::Weltetra.Component.Interfaces;
	using global::Weltetra.WSFramework.Entity;
	[Component]
	public class TLockParamsSST : global::Weltetra.WSFramework.Entity.CommonEntity, ITLockParams{
		/// <summary>
		/// Assigning null still marks the name specified, so UvResouceNameEmpty then returns true
		/// while the getter returns null instead of throwing.
		/// </summary>
		private string _UvResouceName;
		public bool UvResouceNameSpecified { get; set; }
		public bool UvResouceNameEmpty { get {return !this.UvResouceNameSpecified||this.UvResouceName == null;}}
		public string UvResouceName
		{
			get
			{
				if(!UvResouceNameSpecified)
				{
					throw new System.InvalidOperationException("Property UvResouceName not specified");
				}
				return _UvResouceName;
			}
			set
			{
				_UvResouceName = value;
				UvResouceNameSpecified = true;
			}
		}
	
		/// <summary>
		/// UvLockMode is a free string, and nothing here checks it against a set of allowed values.
		/// </summary>
		private string _UvLockMode;
		public bool UvLockModeSpecified { get; set; }
		public bool UvLockModeEmpty { get {return !this.UvLockModeSpecified||this.UvLockMode == null;}}
		public string UvLockMode
		{
			get
			{
				if(!UvLockModeSpecified)
				{
					throw new System.InvalidOperationException("Property UvLockMode not specified");
				}
				return _UvLockMode;
			}
			set
			{
				_UvLockMode = value;
				UvLockModeSpecified = true;
			}
		}
	
		/// <summary>
		/// No range is enforced: zero, negative or null timeouts are stored as given, and only null
		/// or an unset flag makes NlLockTimeoutEmpty true.
		/// </summary>
		private int? _NlLockTimeout;
		public bool NlLockTimeoutSpecified { get; set; }
		public bool NlLockTimeoutEmpty { get {return this.NlLockTimeoutSpecified?!this.NlLockTimeout.HasValue:true;}}
		public int? NlLockTimeout
		{
			get
			{
				if(!NlLockTimeoutSpecified)
				{
					throw new System.InvalidOperationException("Property NlLockTimeout not specified");
				}
				return _NlLockTimeout;
			}
			set
			{
				_NlLockTimeout = value;
				NlLockTimeoutSpecified = true;
			}
		}
	
		private int? _NlLockResult;
		public bool NlLockResultSpecified { get; set; }
		/// <summary>
		/// Reads NlLockResult only after the flag check, so it never throws. For example,
		/// NlLockResult = 0 is specified and not empty.
		/// </summary>
		public bool NlLockResultEmpty { get {return this.NlLockResultSpecified?!this.NlLockResult.HasValue:true;}}
		public int? NlLockResult
		{
			get
			{
				if(!NlLockResultSpecified)
				{
					throw new System.InvalidOperationException("Property NlLockResult not specified");
				}
				return _NlLockResult;
			}
			set
			{
				_NlLockResult = value;
				NlLockResultSpecified = true;
			}
		}
	
	
	}
}
