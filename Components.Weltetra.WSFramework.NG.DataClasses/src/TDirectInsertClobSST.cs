/*
 * Holds five optional values as a plain data carrier with no persistence of its own: a storage
 * name, a string payload in ClData, a content type, a size and a reference string. Every getter
 * throws InvalidOperationException until its setter runs, even when the setter was given null. The
 * Empty properties report the state of each field without throwing.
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
	public class TDirectInsertClobSST : global::Weltetra.WSFramework.Entity.CommonEntity, ITDirectInsertClob{
		private string _SvLobStorage;
		public bool SvLobStorageSpecified { get; set; }
		public bool SvLobStorageEmpty { get {return !this.SvLobStorageSpecified||this.SvLobStorage == null;}}
		public string SvLobStorage
		{
			get
			{
				if(!SvLobStorageSpecified)
				{
					throw new System.InvalidOperationException("Property SvLobStorage not specified");
				}
				return _SvLobStorage;
			}
			set
			{
				_SvLobStorage = value;
				SvLobStorageSpecified = true;
			}
		}
	
		/// <summary>
		/// ClData is an ordinary string. Its Empty test checks only for null, so an empty string
		/// counts as specified and not empty.
		/// </summary>
		private string _ClData;
		public bool ClDataSpecified { get; set; }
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
	
		private string _UvContentType;
		public bool UvContentTypeSpecified { get; set; }
		public bool UvContentTypeEmpty { get {return !this.UvContentTypeSpecified||this.UvContentType == null;}}
		public string UvContentType
		{
			get
			{
				if(!UvContentTypeSpecified)
				{
					throw new System.InvalidOperationException("Property UvContentType not specified");
				}
				return _UvContentType;
			}
			set
			{
				_UvContentType = value;
				UvContentTypeSpecified = true;
			}
		}
	
		/// <summary>
		/// NjSize is independent of ClData: nothing here derives it from the payload length, so
		/// each is set on its own.
		/// </summary>
		private long? _NjSize;
		public bool NjSizeSpecified { get; set; }
		/// <summary>
		/// Checks the flag before HasValue, so a never-assigned NjSize and NjSize = null both give
		/// true.
		/// </summary>
		public bool NjSizeEmpty { get {return this.NjSizeSpecified?!this.NjSize.HasValue:true;}}
		public long? NjSize
		{
			get
			{
				if(!NjSizeSpecified)
				{
					throw new System.InvalidOperationException("Property NjSize not specified");
				}
				return _NjSize;
			}
			set
			{
				_NjSize = value;
				NjSizeSpecified = true;
			}
		}
	
		/// <summary>
		/// Same guard as the other fields: clearing UvLobRefSpecified by hand hides the stored
		/// reference without erasing it.
		/// </summary>
		private string _UvLobRef;
		public bool UvLobRefSpecified { get; set; }
		public bool UvLobRefEmpty { get {return !this.UvLobRefSpecified||this.UvLobRef == null;}}
		public string UvLobRef
		{
			get
			{
				if(!UvLobRefSpecified)
				{
					throw new System.InvalidOperationException("Property UvLobRef not specified");
				}
				return _UvLobRef;
			}
			set
			{
				_UvLobRef = value;
				UvLobRefSpecified = true;
			}
		}
	
	
	}
}
