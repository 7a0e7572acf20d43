/*
 * Carries three optional values, Id, Pr and NlMessageSeverityId, as a plain data carrier. Each
 * getter throws InvalidOperationException until its setter has run, and each Empty property tests
 * the field's state without throwing.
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
	public class TMsgSST : global::Weltetra.WSFramework.Entity.CommonEntity, ITMsg{
		private int? _Id;
		public bool IdSpecified { get; set; }
		/// <summary>
		/// Id = 0 counts as specified and not empty; only an unset flag or a null value makes this
		/// true.
		/// </summary>
		public bool IdEmpty { get {return this.IdSpecified?!this.Id.HasValue:true;}}
		public int? Id
		{
			get
			{
				if(!IdSpecified)
				{
					throw new System.InvalidOperationException("Property Id not specified");
				}
				return _Id;
			}
			set
			{
				_Id = value;
				IdSpecified = true;
			}
		}
	
		private string _Pr;
		public bool PrSpecified { get; set; }
		/// <summary>
		/// Short-circuits on the flag, so Pr is read only when it is specified. A specified empty
		/// string is not empty.
		/// </summary>
		public bool PrEmpty { get {return !this.PrSpecified||this.Pr == null;}}
		public string Pr
		{
			get
			{
				if(!PrSpecified)
				{
					throw new System.InvalidOperationException("Property Pr not specified");
				}
				return _Pr;
			}
			set
			{
				_Pr = value;
				PrSpecified = true;
			}
		}
	
		private int? _NlMessageSeverityId;
		public bool NlMessageSeverityIdSpecified { get; set; }
		/// <summary>
		/// No range check is made: any int, including negatives, is stored as given and not
		/// compared against a known set of severities.
		/// </summary>
		public bool NlMessageSeverityIdEmpty { get {return this.NlMessageSeverityIdSpecified?!this.NlMessageSeverityId.HasValue:true;}}
		public int? NlMessageSeverityId
		{
			get
			{
				if(!NlMessageSeverityIdSpecified)
				{
					throw new System.InvalidOperationException("Property NlMessageSeverityId not specified");
				}
				return _NlMessageSeverityId;
			}
			set
			{
				_NlMessageSeverityId = value;
				NlMessageSeverityIdSpecified = true;
			}
		}
	
	
	}
}
