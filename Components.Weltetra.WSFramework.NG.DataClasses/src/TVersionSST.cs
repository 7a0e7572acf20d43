namespace Components.Weltetra.WSFramework.NG.DataClasses {
	using System;

	using global::Weltetra.Component.Interfaces;
	using global::Weltetra.WSFramework.Entity;
	using global::Weltetra.WSFramework.Interface;
	using Weltetra.WSFramework.NG.DataInterfaces.SST;
	using Components.Weltetra.WSFramework.NG.DataClasses;

	/// <summary>
	///  All other entity properties.
	/// </summary>
	[Component]
	public class TVersionSST 	: CommonEntity
		, ITVersion
		, ITVersionEntity
		, ITVersionPropertyInterface.ISvVersion
		, ITVersionPropertyInterface.ISvProject
		, ITVersionPropertyInterface.ISvWorkspace
		, ITVersionPropertyInterface.ISvSolution
		, ITVersionPropertyInterface.ISvBuildVersion
		, IMetaInterface
		, ITVersionPropertyInterface.ITVersionHelper
		, ITVersionPropertyInterface.ITVersionEntityHelper
	{

		/// <summary>
		/// Database version (e.g. "v2.3.0").
		/// </summary>
		private String _SvVersion;
		/// <summary>
		/// Name of the project.
		/// </summary>
		private String _SvProject;
		/// <summary>
		/// Version control system's versioning number (e.g. TFS's GetVersion for file).
		/// </summary>
		private String _SvWorkspace;
		/// <summary>
		/// Version control system's solution name.
		/// </summary>
		private String _SvSolution;
		/// <summary>
		/// .NET compiler's build version number from AssemblyInfo.cs.
		/// </summary>
		private String _SvBuildVersion;

		/// <summary>
		/// Database version (e.g. "v2.3.0").
		/// </summary>
		public bool SvVersionSpecified { get; set; }

		/// <summary>
		/// Database version (e.g. "v2.3.0"). There is no value.
		/// </summary>
		public Boolean SvVersionEmpty
		{
			// Only null counts as empty; a set empty version string is a value.
			get { return !(SvVersionSpecified) || (SvVersion == null); }
		}
		/// <summary>
		/// Database version (e.g. "v2.3.0").
		/// </summary>
		public String SvVersion
		{
			set
			{
				_SvVersion = value;
				// Setting null still marks the version as specified, unlike never setting it.
				SvVersionSpecified = true;
			}
			get
			{
				// Reading an unset version throws rather than returning null, so an absent value
				// is never misread.
				if (!SvVersionSpecified)
				{
					throw new InvalidOperationException("Property SvVersion not specified");
				}

				return _SvVersion;
			}
		}
		/// <summary>
		/// Name of the project.
		/// </summary>
		public bool SvProjectSpecified { get; set; }

		/// <summary>
		/// Name of the project. There is no value.
		/// </summary>
		public Boolean SvProjectEmpty
		{
			// Empty when unset or null; an empty string counts as a project name.
			get { return !(SvProjectSpecified) || (SvProject == null); }
		}
		/// <summary>
		/// Name of the project.
		/// </summary>
		public String SvProject
		{
			set
			{
				_SvProject = value;
				SvProjectSpecified = true;
			}
			get
			{
				if (!SvProjectSpecified)
				{
					throw new InvalidOperationException("Property SvProject not specified");
				}

				return _SvProject;
			}
		}
		/// <summary>
		/// Version control system's versioning number (e.g. TFS's GetVersion for file).
		/// </summary>
		public bool SvWorkspaceSpecified { get; set; }

		/// <summary>
		/// Version control system's versioning number (e.g. TFS's GetVersion for file). There is no value.
		/// </summary>
		public Boolean SvWorkspaceEmpty
		{
			// Short-circuit order keeps the throwing getter from running while unset.
			get { return !(SvWorkspaceSpecified) || (SvWorkspace == null); }
		}
		/// <summary>
		/// Version control system's versioning number (e.g. TFS's GetVersion for file).
		/// </summary>
		public String SvWorkspace
		{
			set
			{
				_SvWorkspace = value;
				SvWorkspaceSpecified = true;
			}
			get
			{
				if (!SvWorkspaceSpecified)
				{
					throw new InvalidOperationException("Property SvWorkspace not specified");
				}

				return _SvWorkspace;
			}
		}
		/// <summary>
		/// Version control system's solution name.
		/// </summary>
		public bool SvSolutionSpecified { get; set; }

		/// <summary>
		/// Version control system's solution name. There is no value.
		/// </summary>
		public Boolean SvSolutionEmpty
		{
			// Only null counts as empty for the solution name.
			get { return !(SvSolutionSpecified) || (SvSolution == null); }
		}
		/// <summary>
		/// Version control system's solution name.
		/// </summary>
		public String SvSolution
		{
			set
			{
				_SvSolution = value;
				SvSolutionSpecified = true;
			}
			get
			{
				if (!SvSolutionSpecified)
				{
					throw new InvalidOperationException("Property SvSolution not specified");
				}

				return _SvSolution;
			}
		}
		/// <summary>
		/// .NET compiler's build version number from AssemblyInfo.cs.
		/// </summary>
		public bool SvBuildVersionSpecified { get; set; }

		/// <summary>
		/// .NET compiler's build version number from AssemblyInfo.cs. There is no value.
		/// </summary>
		public Boolean SvBuildVersionEmpty
		{
			// Only null counts as empty; the build version text is stored as given, without
			// parsing.
			get { return !(SvBuildVersionSpecified) || (SvBuildVersion == null); }
		}
		/// <summary>
		/// .NET compiler's build version number from AssemblyInfo.cs.
		/// </summary>
		public String SvBuildVersion
		{
			set
			{
				_SvBuildVersion = value;
				SvBuildVersionSpecified = true;
			}
			get
			{
				if (!SvBuildVersionSpecified)
				{
					throw new InvalidOperationException("Property SvBuildVersion not specified");
				}

				return _SvBuildVersion;
			}
		}
	}
}
