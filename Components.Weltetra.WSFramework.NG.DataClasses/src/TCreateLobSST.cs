/*
 * Carries five optional values as a plain data carrier with no persistence logic of its own: a
 * storage name, a file path, a content type, a size and a reference string. Each value sits behind
 * a Specified flag that its setter raises and its getter checks, and the getter throws
 * InvalidOperationException when the flag is unset. The Empty properties give a test that does not
 * throw.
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
	public class TCreateLobSST : global::Weltetra.WSFramework.Entity.CommonEntity, ITCreateLob{
		/// <summary>
		/// Assigning null still sets SvLobStorageSpecified, so a later read returns null rather
		/// than throwing. The flag is publicly writable, and clearing it hides the stored string
		/// but keeps it.
		/// </summary>
		private string _SvLobStorage;
		public bool SvLobStorageSpecified { get; set; }
		/// <summary>
		/// The || short-circuits, so SvLobStorage is read only when it is specified and this check
		/// cannot throw.
		/// </summary>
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
	
		private string _UvLobFilePath;
		public bool UvLobFilePathSpecified { get; set; }
		public bool UvLobFilePathEmpty { get {return !this.UvLobFilePathSpecified||this.UvLobFilePath == null;}}
		public string UvLobFilePath
		{
			get
			{
				if(!UvLobFilePathSpecified)
				{
					throw new System.InvalidOperationException("Property UvLobFilePath not specified");
				}
				return _UvLobFilePath;
			}
			set
			{
				_UvLobFilePath = value;
				UvLobFilePathSpecified = true;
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
	
		private long? _NjSize;
		public bool NjSizeSpecified { get; set; }
		/// <summary>
		/// This is the nullable form of the same test, specified ? !HasValue : true. A never-set
		/// NjSize and NjSize = null both report empty, while NjSize = 0 does not.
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
