/*
 * Wraps one optional string, ClData, behind a Specified flag, and reading it before any assignment
 * throws InvalidOperationException.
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
	public class TGetClobSST : global::Weltetra.WSFramework.Entity.CommonEntity, ITGetClob{
		private string _ClData;
		public bool ClDataSpecified { get; set; }
		/// <summary>
		/// True when ClData is unspecified or null; an empty string counts as not empty. The ||
		/// keeps the throwing getter from running, and assigning null still marks the field
		/// specified.
		/// </summary>
		public bool ClDataEmpty { get {return !this.ClDataSpecified||this.ClData == null;}}
		public string ClData
		{
			get
			{
				if(!ClDataSpecified)
				{
					throw new System.InvalidOperationException("Property ClData not specified");
				}
				return _ClData;
			}
			set
			{
				_ClData = value;
				ClDataSpecified = true;
			}
		}
	
	
	}
}
