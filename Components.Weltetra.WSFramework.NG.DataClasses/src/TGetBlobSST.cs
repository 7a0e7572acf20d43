/*
 * Wraps one optional Stream, BlData, behind a Specified flag. The getter throws
 * InvalidOperationException until a value is assigned, and BlDataEmpty tests the property without
 * throwing.
 */
namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	using System;
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using IO=System.IO;
	using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;
	using Components.Weltetra.WSFramework.NG.DataClasses;
	using global::Weltetra.WSFramework.Attributes;
	using global::Weltetra.WSFramework.Interface;
	using global::Weltetra.WSFramework.Interface.Entity;
	using global::Weltetra.Component.Interfaces;
	using global::Weltetra.WSFramework.Entity;
	[Component]
	public class TGetBlobSST : global::Weltetra.WSFramework.Entity.CommonEntity, ITGetBlob{
		private IO::Stream _BlData;
		public bool BlDataSpecified { get; set; }
		/// <summary>
		/// Checks only the flag and the reference, never the stream's length or position, so a
		/// zero-length stream counts as not empty.
		/// </summary>
		public bool BlDataEmpty { get {return !this.BlDataSpecified||this.BlData == null;}}
		public IO::Stream BlData
		{
			get
			{
				if(!BlDataSpecified)
				{
					throw new System.InvalidOperationException("Property BlData not specified");
				}
				return _BlData;
			}
			set
			{
				_BlData = value;
				BlDataSpecified = true;
			}
		}
	
	
	}
}
