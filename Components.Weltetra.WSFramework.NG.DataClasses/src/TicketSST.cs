namespace Components.Weltetra.WSFramework.NG.DataClasses {
	using System;

	using global::Weltetra.Component.Interfaces;
	using global::Weltetra.WSFramework.Entity;
	using global::Weltetra.WSFramework.Interface;
	using Components.Weltetra.WSFramework.NG.DataClasses;
	using Weltetra.WSFramework.NG.DataInterfaces.SST;

	using Components = Weltetra.WSFramework.NG.DataClasses;

	/// <summary>
	///  All other entity properties.
	/// </summary>
	[Component]
	public class TicketSST 	: CommonEntity
		, IWSTicket
		, ITicket
		, ITicketEntity
		, ITicketPropertyInterface.ISvTicket
		, IMetaInterface
		, ITicketPropertyInterface.ITicketHelper
		, ITicketPropertyInterface.ITicketEntityHelper
	{

		/// <summary>
		/// Security token
		/// </summary>
		private String _SvTicket;

		/// <summary>
		/// Security token
		/// </summary>
		public bool SvTicketSpecified { get; set; }

		/// <summary>
		/// Security token There is no value.
		/// </summary>
		public Boolean SvTicketEmpty
		{
			// Only null counts as empty; the unset check comes first so the throwing getter is
			// skipped.
			get { return !(SvTicketSpecified) || (SvTicket == null); }
		}
		/// <summary>
		/// Security token
		/// </summary>
		public String SvTicket
		{
			set
			{
				_SvTicket = value;
				// Assigning null still marks the token as specified, so explicit null and unset
				// stay distinct.
				SvTicketSpecified = true;
			}
			get
			{
				if (!SvTicketSpecified)
				{
					throw new InvalidOperationException("Property SvTicket not specified");
				}

				return _SvTicket;
			}
		}
	}
}
