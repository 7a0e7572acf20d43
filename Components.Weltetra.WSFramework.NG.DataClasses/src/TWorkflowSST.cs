namespace Components.Weltetra.WSFramework.NG.DataClasses {
	using System;

	using global::Weltetra.Component.Interfaces;
	using global::Weltetra.WSFramework.Entity;
	using global::Weltetra.WSFramework.Interface;
	using Components.Weltetra.WSFramework.NG.DataClasses;
	using Weltetra.WSFramework.NG.DataInterfaces.SST;

	/// <summary>
	///  All other entity properties.
	/// </summary>
	[Component]
	public class TWorkflowSST 	: CommonEntity
		, IWSWorkflowInfo
		, ITWorkflow
		, ITWorkflowEntity
		, ITWorkflowPropertyInterface.ISvMethod
		, ITWorkflowPropertyInterface.ISvGroup
		, ITWorkflowPropertyInterface.IUvLabel
		, IMetaInterface
		, ITWorkflowPropertyInterface.ITWorkflowHelper
		, ITWorkflowPropertyInterface.ITWorkflowEntityHelper
	{

		/// <summary>
		/// Name of the method being traced.
		/// </summary>
		private String _SvMethod;
		/// <summary>
		/// Name of the group of interfaces.
		/// </summary>
		private String _SvGroup;
		/// <summary>
		/// Label to know which part in the method we have gone through.
		/// </summary>
		private String _UvLabel;

		/// <summary>
		/// Name of the method being traced.
		/// </summary>
		public bool SvMethodSpecified { get; set; }

		/// <summary>
		/// Name of the method being traced. There is no value.
		/// </summary>
		public Boolean SvMethodEmpty
		{
			// Only null counts as empty; a set empty method name is a value.
			get { return !(SvMethodSpecified) || (SvMethod == null); }
		}
		/// <summary>
		/// Name of the method being traced.
		/// </summary>
		public String SvMethod
		{
			set
			{
				_SvMethod = value;
				// Setting null still marks the method as specified.
				SvMethodSpecified = true;
			}
			get
			{
				if (!SvMethodSpecified)
				{
					// Reading an unset method name throws instead of returning null.
					throw new InvalidOperationException("Property SvMethod not specified");
				}

				return _SvMethod;
			}
		}
		/// <summary>
		/// Name of the group of interfaces.
		/// </summary>
		public bool SvGroupSpecified { get; set; }

		/// <summary>
		/// Name of the group of interfaces. There is no value.
		/// </summary>
		public Boolean SvGroupEmpty
		{
			// Empty when unset or null; the unset check runs first so the getter never throws
			// here.
			get { return !(SvGroupSpecified) || (SvGroup == null); }
		}
		/// <summary>
		/// Name of the group of interfaces.
		/// </summary>
		public String SvGroup
		{
			set
			{
				_SvGroup = value;
				SvGroupSpecified = true;
			}
			get
			{
				if (!SvGroupSpecified)
				{
					throw new InvalidOperationException("Property SvGroup not specified");
				}

				return _SvGroup;
			}
		}
		/// <summary>
		/// Label to know which part in the method we have gone through.
		/// </summary>
		public bool UvLabelSpecified { get; set; }

		/// <summary>
		/// Label to know which part in the method we have gone through. There is no value.
		/// </summary>
		public Boolean UvLabelEmpty
		{
			// Only null counts as empty; an empty label that was set is a value.
			get { return !(UvLabelSpecified) || (UvLabel == null); }
		}
		/// <summary>
		/// Label to know which part in the method we have gone through.
		/// </summary>
		public String UvLabel
		{
			set
			{
				_UvLabel = value;
				UvLabelSpecified = true;
			}
			get
			{
				if (!UvLabelSpecified)
				{
					throw new InvalidOperationException("Property UvLabel not specified");
				}

				return _UvLabel;
			}
		}
	}
}
