namespace Weltetra.WSFramework.Svc
{
	using System.Collections.Generic;
	using Weltetra.WSFramework.Entity;
	using Weltetra.WSFramework.Interface;

	/// <summary>
	/// List of integrated entities with relative links.
	/// </summary>
	public class RestEntityList<T> : IRestData where T:CommonEntityBase
	{
		/// <summary>
		/// Relative links in XML root
		/// </summary>
		public List<RestLink> LinkList{get;set;}
		/// <summary>
		/// Integrated entities
		/// </summary>
		public List<T> ItemList { get; set; }
	}
}
