/*
 * Represents one persistable record with six optional fields and writes it through a transaction's
 * data context. Each field keeps a Specified flag: the setter raises it, the getter throws
 * InvalidOperationException while it is down, and the matching Empty property tests the field
 * without throwing. Persist picks insert, update or delete from UpdateMode, while Select fails for
 * every operation.
 */
namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	using System;
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.Collections.Generic;
	using System.Collections;
	using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;
	using Components.Weltetra.WSFramework.NG.DataClasses;
	using global::Weltetra.WSFramework.Attributes;
	using global::Weltetra.WSFramework.Interface;
	using global::Weltetra.WSFramework.Interface.Entity;
	using global::Weltetra.Component.Interfaces;
	using global::Weltetra.WSFramework.Entity;
	[Component]
	[PrimaryBusinessInterface(typeof(ITAsyncJob))]
	public class TAsyncJobSST : global::Weltetra.WSFramework.Entity.BaseDataEntity, IWSAsyncJob, ITAsyncJob{
		/// <summary>
		/// Casts the base class's stored old instance to this type. A null comes back as null, and
		/// an object of another type raises InvalidCastException.
		/// </summary>
		public new TAsyncJobSST GetInstanceOld()
		{
			return (TAsyncJobSST) _instanceOld;
		}
	
		public override string GetVersionPrefix()
		{
			return "TAsyncJobSST";
		}	
		/// <summary>
		/// All six fields share one pattern: assigning a value, even null, marks the field
		/// specified. The flag is publicly settable, so clearing it hides the value without erasing
		/// the backing field, and raising it again exposes that old value.
		/// </summary>
		private long? _NjAsyncJobId;
		public bool NjAsyncJobIdSpecified { get; set; }
		/// <summary>
		/// Reads the value only when the flag is set, so this never throws. After NjAsyncJobId =
		/// null it is true even though NjAsyncJobIdSpecified is also true, and before any
		/// assignment it is true as well.
		/// </summary>
		public bool NjAsyncJobIdEmpty { get {return this.NjAsyncJobIdSpecified?!this.NjAsyncJobId.HasValue:true;}}
		public long? NjAsyncJobId
		{
			get
			{
				if(!NjAsyncJobIdSpecified)
				{
					throw new System.InvalidOperationException("Property NjAsyncJobId not specified");
				}
				return _NjAsyncJobId;
			}
			set
			{
				_NjAsyncJobId = value;
				NjAsyncJobIdSpecified = true;
			}
		}
	
		private string _SvJobName;
		public bool SvJobNameSpecified { get; set; }
		/// <summary>
		/// The || short-circuits, so SvJobName is read only when specified; an empty string counts
		/// as not empty.
		/// </summary>
		public bool SvJobNameEmpty { get {return !this.SvJobNameSpecified||this.SvJobName == null;}}
		public string SvJobName
		{
			get
			{
				if(!SvJobNameSpecified)
				{
					throw new System.InvalidOperationException("Property SvJobName not specified");
				}
				return _SvJobName;
			}
			set
			{
				_SvJobName = value;
				SvJobNameSpecified = true;
			}
		}
	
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
	
		private Guid? _UuComponent;
		public bool UuComponentSpecified { get; set; }
		public bool UuComponentEmpty { get {return this.UuComponentSpecified?!this.UuComponent.HasValue:true;}}
		public Guid? UuComponent
		{
			get
			{
				if(!UuComponentSpecified)
				{
					throw new System.InvalidOperationException("Property UuComponent not specified");
				}
				return _UuComponent;
			}
			set
			{
				_UuComponent = value;
				UuComponentSpecified = true;
			}
		}
	
		private string _SvUserData;
		public bool SvUserDataSpecified { get; set; }
		public bool SvUserDataEmpty { get {return !this.SvUserDataSpecified||this.SvUserData == null;}}
		public string SvUserData
		{
			get
			{
				if(!SvUserDataSpecified)
				{
					throw new System.InvalidOperationException("Property SvUserData not specified");
				}
				return _SvUserData;
			}
			set
			{
				_SvUserData = value;
				SvUserDataSpecified = true;
			}
		}
	
		private string _SvKey;
		public bool SvKeySpecified { get; set; }
		public bool SvKeyEmpty { get {return !this.SvKeySpecified||this.SvKey == null;}}
		public string SvKey
		{
			get
			{
				if(!SvKeySpecified)
				{
					throw new System.InvalidOperationException("Property SvKey not specified");
				}
				return _SvKey;
			}
			set
			{
				_SvKey = value;
				SvKeySpecified = true;
			}
		}
	
		/// <summary>
		/// base.Persist runs before the transaction's data context is fetched. UpdateMode then
		/// picks one of insert, update or delete on that context; any other mode value leaves the
		/// context untouched.
		/// </summary>
		public override void Persist()
		{
			base.Persist();
			WeltetraWSFrameworkNGDataContext transactionContext = GetTransactionContext().GetDataContext<WeltetraWSFrameworkNGDataContext>();
	
			switch (UpdateMode)
			{
				case UpdateModeEnum.InsertIntoDatabase:
					transactionContext.InsertTAsyncJobSST(this);
					break;
	
				case UpdateModeEnum.UpdateDatabase:
					transactionContext.UpdateTAsyncJobSST(this);
					break;
	
				case UpdateModeEnum.DeleteFromDatabase:
					transactionContext.DeleteTAsyncJobSST(this);
					break;
	
			}
		}
		
		/// <summary>
		/// The as cast turns a pattern of another type into null before it reaches SelectInternal.
		/// </summary>
		override public IList<TResult> Select<TResult>(TResult pattern)
		{
			return SelectInternal(pattern as TAsyncJobSST) as IList<TResult>;
		}
		/// <summary>
		/// The switch has only a default branch, so every SCUDOperation value ends in
		/// InvalidOperationException naming that operation.
		/// </summary>
		public IList<TAsyncJobSST> SelectInternal(TAsyncJobSST pattern)
		{
			WeltetraWSFrameworkNGDataContext ctx = GetDataContext<WeltetraWSFrameworkNGDataContext>();
			switch(this.SCUDOperation){
	
				default:
					throw new System.InvalidOperationException("Operation " + this.SCUDOperation + " is forbidden on TAsyncJobSST");
			}
		}
	}
}
