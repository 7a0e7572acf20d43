namespace Weltetra.WSFramework.Attributes
{
    using System;
    using Weltetra.WSFramework.Interface;
	
    /// <summary>
    /// Used to apply metaonformation. For example on contract behavior to metainfo, custom response properties etc.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public abstract class RestServiceBehaviorAttribute : Attribute, IMetaAttribute //inheritance is important to get all attributes!
	{
		/// <summary>
		/// Called after new instance is created. Used template pattern setup of operations and impl class.
		/// </summary>
		/// <param name="serviceDesc"></param>
		public abstract void OnServiceInit(IRestServiceDesc serviceDesc);
	}
}
