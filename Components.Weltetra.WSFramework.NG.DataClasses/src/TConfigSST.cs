/*
 * Represents a persistable record of two optional strings, SvKey and UvValue, written through a
 * transaction's data context. Each getter throws InvalidOperationException until its setter has
 * run, even if the setter was given null, and the Empty properties test the fields without
 * throwing. Persist dispatches on UpdateMode, and Select fails for every operation.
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
	[PrimaryBusinessInterface(typeof(ITConfig))]
	public class TConfigSST : global::Weltetra.WSFramework.Entity.BaseDataEntity, ITConfig{
		/// <summary>
		/// Typed cast of the stored old instance. A null stays null, and an object of another type
		/// raises InvalidCastException.
		/// </summary>
		public new TConfigSST GetInstanceOld()
		{
			return (TConfigSST) _instanceOld;
		}
	
		public override string GetVersionPrefix()
		{
			return "TConfigSST";
		}	
		private string _SvKey;
		public bool SvKeySpecified { get; set; }
		/// <summary>
		/// The short-circuit keeps the throwing getter from running, so an unspecified key and a
		/// key specified as null both yield true.
		/// </summary>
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
	
		private string _UvValue;
		public bool UvValueSpecified { get; set; }
		public bool UvValueEmpty { get {return !this.UvValueSpecified||this.UvValue == null;}}
		public string UvValue
		{
			get
			{
				if(!UvValueSpecified)
				{
					throw new System.InvalidOperationException("Property UvValue not specified");
				}
				return _UvValue;
			}
			set
			{
				_UvValue = value;
				UvValueSpecified = true;
			}
		}
	
		/// <summary>
		/// base.Persist runs first. After that, only the insert, update and delete modes reach the
		/// data context, and any other mode does nothing here.
		/// </summary>
		public override void Persist()
		{
			base.Persist();
			WeltetraWSFrameworkNGDataContext transactionContext = GetTransactionContext().GetDataContext<WeltetraWSFrameworkNGDataContext>();
	
			switch (UpdateMode)
			{
				case UpdateModeEnum.InsertIntoDatabase:
					transactionContext.InsertTConfigSST(this);
					break;
	
				case UpdateModeEnum.UpdateDatabase:
					transactionContext.UpdateTConfigSST(this);
					break;
	
				case UpdateModeEnum.DeleteFromDatabase:
					transactionContext.DeleteTConfigSST(this);
					break;
	
			}
		}
		
		override public IList<TResult> Select<TResult>(TResult pattern)
		{
			return SelectInternal(pattern as TConfigSST) as IList<TResult>;
		}
		/// <summary>
		/// The switch has only a default branch, so every SCUDOperation value throws
		/// InvalidOperationException naming the operation.
		/// </summary>
		public IList<TConfigSST> SelectInternal(TConfigSST pattern)
		{
			WeltetraWSFrameworkNGDataContext ctx = GetDataContext<WeltetraWSFrameworkNGDataContext>();
			switch(this.SCUDOperation){
	
				default:
					throw new System.InvalidOperationException("Operation " + this.SCUDOperation + " is forbidden on TConfigSST");
			}
		}
	}
}
