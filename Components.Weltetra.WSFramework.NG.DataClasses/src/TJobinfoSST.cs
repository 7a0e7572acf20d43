/*
 * Carries three optional values, a long NjJobId and two nullable timestamps, as a plain data
 * carrier. Each getter throws InvalidOperationException until its setter has run, even when given
 * null. Each Empty property tests the field's state without throwing.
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
	public class TJobinfoSST : global::Weltetra.WSFramework.Entity.CommonEntity, ITJobinfo{
		private long? _NjJobId;
		public bool NjJobIdSpecified { get; set; }
		/// <summary>
		/// The flag is checked first, then HasValue. A never-set id and NjJobId = null both give
		/// true, while NjJobId = 0 gives false.
		/// </summary>
		public bool NjJobIdEmpty { get {return this.NjJobIdSpecified?!this.NjJobId.HasValue:true;}}
		public long? NjJobId
		{
			get
			{
				if(!NjJobIdSpecified)
				{
					throw new System.InvalidOperationException("Property NjJobId not specified");
				}
				return _NjJobId;
			}
			set
			{
				_NjJobId = value;
				NjJobIdSpecified = true;
			}
		}
	
		/// <summary>
		/// DateTime values are stored exactly as given, with no time zone conversion or Kind check
		/// here.
		/// </summary>
		private DateTime? _TsRunAt;
		public bool TsRunAtSpecified { get; set; }
		public bool TsRunAtEmpty { get {return this.TsRunAtSpecified?!this.TsRunAt.HasValue:true;}}
		public DateTime? TsRunAt
		{
			get
			{
				if(!TsRunAtSpecified)
				{
					throw new System.InvalidOperationException("Property TsRunAt not specified");
				}
				return _TsRunAt;
			}
			set
			{
				_TsRunAt = value;
				TsRunAtSpecified = true;
			}
		}
	
		/// <summary>
		/// TsLastRun and TsRunAt are independent; nothing here orders or compares them.
		/// </summary>
		private DateTime? _TsLastRun;
		public bool TsLastRunSpecified { get; set; }
		public bool TsLastRunEmpty { get {return this.TsLastRunSpecified?!this.TsLastRun.HasValue:true;}}
		public DateTime? TsLastRun
		{
			get
			{
				if(!TsLastRunSpecified)
				{
					throw new System.InvalidOperationException("Property TsLastRun not specified");
				}
				return _TsLastRun;
			}
			set
			{
				_TsLastRun = value;
				TsLastRunSpecified = true;
			}
		}
	
	
	}
}
