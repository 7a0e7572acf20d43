/*
 * Carries two optional numbers, an int NlTableId and a long NjIid, as a plain data carrier. Each
 * getter throws InvalidOperationException until its setter has run, and the Empty properties test
 * the fields without throwing.
 */
namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	using System;
	using global::Weltetra.WSFramework.Attributes;
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;
	using Components.Weltetra.WSFramework.NG.DataClasses;
	using global::Weltetra.WSFramework.Interface;
	using global::Weltetra.WSFramework.Interface.Entity;
	using global::Weltetra.Component.Interfaces;
	using global::Weltetra.WSFramework.Entity;
	[Component]
	public class TDeleteSpanSST : global::Weltetra.WSFramework.Entity.CommonEntity, ITDeleteSpan{
		private int? _NlTableId;
		public bool NlTableIdSpecified { get; set; }
		/// <summary>
		/// True when the flag is down or the value is null. For example, NlTableId = 0 is not
		/// empty, but NlTableId = null is.
		/// </summary>
		public bool NlTableIdEmpty { get {return this.NlTableIdSpecified?!this.NlTableId.HasValue:true;}}
		public int? NlTableId
		{
			get
			{
				if(!NlTableIdSpecified)
				{
					throw new System.InvalidOperationException("Property NlTableId not specified");
				}
				return _NlTableId;
			}
			set
			{
				_NlTableId = value;
				NlTableIdSpecified = true;
			}
		}
	
		private long? _NjIid;
		/// <summary>
		/// Setting the flag to true by hand without assigning a value exposes the backing field,
		/// which starts as null.
		/// </summary>
		public bool NjIidSpecified { get; set; }
		public bool NjIidEmpty { get {return this.NjIidSpecified?!this.NjIid.HasValue:true;}}
		public long? NjIid
		{
			get
			{
				if(!NjIidSpecified)
				{
					throw new System.InvalidOperationException("Property NjIid not specified");
				}
				return _NjIid;
			}
			set
			{
				_NjIid = value;
				NjIidSpecified = true;
			}
		}
	
	
	}
}
