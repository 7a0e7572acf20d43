/*
 * Registry of known Visual Studio project type GUIDs, each held as one shared ProjectType with a
 * display name. The static constructor walks the public ProjectType fields by reflection and
 * indexes them by trimmed, lowercased GUID. GetProjectType looks GUIDs up in that index and
 * returns the Unknown instance when nothing matches. Lookups hand back these shared instances, and
 * ProjectType does not override Equals, so results can be compared by reference, as in type ==
 * ProjectTypes.CSharp.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace Weltetra.TaldeRa.Core.Parsers.VisualStudio
{
	public static class ProjectTypes
	{
		/// <summary>
		/// Its GUID is null, so the static constructor leaves it out of the index and no GUID
		/// lookup finds it. GetProjectType returns it as the fallback.
		/// </summary>
		public static readonly ProjectType Unknown = new ProjectType(null, "Unknown");

		/// <summary>
		/// The static constructor registers every public static ProjectType field, so adding a type
		/// takes only a new field here, with its GUID written in braces.
		/// </summary>
		public static readonly ProjectType CSharp = new ProjectType("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}", "C#");
		public static readonly ProjectType VisualBasic = new ProjectType("{F184B08F-C81C-45F6-A57F-5ABD9991F28F}", "Visual Basic");
		public static readonly ProjectType Cpp = new ProjectType("{8BC9CEB8-8B4A-11D0-8D11-00A0C91BC942}", "C++");
		public static readonly ProjectType WebApplication = new ProjectType("{349C5851-65DF-11DA-9384-00065B846F21}", "Web Application");
		public static readonly ProjectType WebProject = new ProjectType("{E24C65DC-7377-472B-9ABA-BC803B73C61A}", "Web Project");
		public static readonly ProjectType DistributedSystem = new ProjectType("{F135691A-BF7E-435D-8960-F99683D2D49C}", "Distributed System");
		public static readonly ProjectType Wcf = new ProjectType("{3D9AD99F-2412-4246-B90B-4EAA41C64699}", "WCF");
		public static readonly ProjectType Wpf = new ProjectType("{60DC8134-EBA5-43B8-BCC9-BB4BC16C2548}", "WPF");
		public static readonly ProjectType VisualDatabaseTools = new ProjectType("{C252FEB5-A946-4202-B1D4-9916A0590387}", "Visual Database Tools");
		public static readonly ProjectType Database = new ProjectType("{A9ACE9BB-CECE-4E62-9AA4-C7E7C5BD2124}", "Database");
		public static readonly ProjectType DatabaseOtherProjectTypes = new ProjectType("{4F174C21-8C12-11D0-8340-0000F80270F8}", "Database Other Project Types");
		public static readonly ProjectType Test = new ProjectType("{3AC096D0-A1C2-E12C-1390-A8335801FDAB}", "Test");
		public static readonly ProjectType SmartDeviceCSharpLegacy2003 = new ProjectType("{20D4826A-C6FA-45DB-90F4-C717570B9F32}", "Smart Device C# Legacy 2003");
		public static readonly ProjectType SmartDeviceVisualBasicLegacy2003 = new ProjectType("{CB4CE8C6-1BDB-4DC7-A4D3-65A1999772F8}", "Smart Device Visual Basic Legacy 2003");
		public static readonly ProjectType SmartDeviceCSharp = new ProjectType("{4D628B5B-2FBC-4AA6-8C16-197242AEB884}", "Smart Device C#");
		public static readonly ProjectType SmartDeviceVisualBasic = new ProjectType("{68B1623D-7FB9-47D8-8664-7ECEA3297D4F}", "Smart Device Visual Basic");
		public static readonly ProjectType WorkflowCSharp = new ProjectType("{14822709-B5A1-4724-98CA-57A101D1B079}", "Workflow C#");
		public static readonly ProjectType WorkflowVisualBasic = new ProjectType("{D59BE175-2ED0-4C54-BE3D-CDAA9F3214C8}", "Workflow Visual Basic");
		public static readonly ProjectType DeploymentMergeModule = new ProjectType("{06A35CCD-C46D-44D5-987B-CF40FF872267}", "Deployment Merge Module");
		public static readonly ProjectType DeploymentCab = new ProjectType("{3EA9E505-35AC-4774-B492-AD1749C4943A}", "Deployment Cab");
		public static readonly ProjectType DeploymentSetup = new ProjectType("{978C614F-708E-4E1A-B201-565925725DBA}", "Deployment Setup");
		public static readonly ProjectType DeploymentSmartDeviceCab = new ProjectType("{AB322303-2255-48EF-A496-5904EB18DA55}", "Deployment Smart Device Cab");
		public static readonly ProjectType Vsta = new ProjectType("{A860303F-1F3F-4691-B57E-529FC101A107}", "VSTA");
		public static readonly ProjectType Vsto = new ProjectType("{BAA0C2D2-18E2-41B9-852F-F413020CAA33}", "VSTO");
		public static readonly ProjectType VstoSharePointWorkflow = new ProjectType("{F8810EC1-6754-47FC-A15F-DFABD2E3FA90}", "VSTO SharePoint Workflow");
		/// <summary>
		/// Mixed letter case in a GUID does no harm, because both the keys and the lookups are
		/// lowercased.
		/// </summary>
		public static readonly ProjectType XnaWindows = new ProjectType("{6D335F3A-9D43-41b4-9D22-F6F17C4BE596}", "XNA Windows");
		public static readonly ProjectType XnaXBox = new ProjectType("{2DF5C3F4-5A5F-47a9-8E94-23B4456F55E2}", "XNA XBox");
		public static readonly ProjectType XnaZune = new ProjectType("{D399B71A-8929-442a-A9AC-8BEC78BB2433}", "XNA Zune");
		public static readonly ProjectType SharePointVisualBasic = new ProjectType("{EC05E597-79D4-47f3-ADA0-324C4F7C7484}", "SharePoint Visual Basic");
		public static readonly ProjectType SharePointCSharp = new ProjectType("{593B0543-81F6-4436-BA1E-4747859CAAE2}", "SharePoint C#");
		public static readonly ProjectType Silverlight = new ProjectType("{A1591282-1198-4647-A2B1-27E5FF5F6F3B}", "Silverlight");
		public static readonly ProjectType Mvc = new ProjectType("{F85E285D-A4E0-4152-9332-AB1D724D3325}", "MVC");
		public static readonly ProjectType Macro = new ProjectType("{23162FF1-3C3F-11d2-890A-0060083196C6}", "Macro");
		public static readonly ProjectType Workflow = new ProjectType("{32F31D43-81CC-4C15-9DE6-3fC5453562B6}", "Workflow");
		public static readonly ProjectType WebApplicationCSharp = new ProjectType("{349C5853-65DF-11DA-9384-00065B846F21}", "Web Application C#");
		public static readonly ProjectType WebApplicationVisualBasic = new ProjectType("{349C5854-65DF-11DA-9384-00065B846F21}", "Web Application Visual Basic");
		public static readonly ProjectType TestCSharp = new ProjectType("{39d444fd-b490-1554-5274-2d612a165298}", "Test C#");
		public static readonly ProjectType TestVisualBasic = new ProjectType("{4fd007e8-1a56-7e75-70ca-0466484d4f98}", "Test Visual Basic");
		public static readonly ProjectType Deployment = new ProjectType("{54435603-DBB4-11D2-8724-00A0C9A8B90C}", "Deployment");
		public static readonly ProjectType MvcWebUpgrade = new ProjectType("{603c0e0b-db56-11dc-be95-000d561079b0}", "MVC Web Upgrade");
		public static readonly ProjectType SilverlightCSharp = new ProjectType("{66E200F7-60E8-4616-90F5-E52B2F2F8298}", "Silverlight C#");
		public static readonly ProjectType SilverlightFSharp = new ProjectType("{76B279E8-36ED-494E-B145-5344F8DEFCB6}", "Silverlight F#");
		public static readonly ProjectType TestCpp = new ProjectType("{7D6034C3-AFB8-05CB-2A75-DAA65E89BE83}", "Test C++");
		public static readonly ProjectType VstoSharePoint = new ProjectType("{BB1F664B-9266-4fd6-B973-E1E44974B511}", "VSTO SharePoint");
		public static readonly ProjectType SolutionItems = new ProjectType("{D1DCDB85-C5E8-11D2-BFCA-00C04F990235}", "SolutionItems");
		public static readonly ProjectType SilverlightVisualBasic = new ProjectType("{D236E6CA-A73B-4ede-86F5-9BC20A84EF90}", "Silverlight Visual Basic");
		public static readonly ProjectType Modeling = new ProjectType("{f088123c-0e9e-452a-89e6-6ba2f21d5cac}", "Modeling");
		public static readonly ProjectType FSharp = new ProjectType("{f2a71f9b-5d33-465a-a702-920d77279786}", "F#");
		public static readonly ProjectType Extensibility = new ProjectType("{82b43b9b-a64c-4715-b499-d71e9ca2bd60}", "Extensibility");

		/// <summary>
		/// Keys are GUID strings trimmed and lowercased with their braces kept, for example
		/// {fae04ec0-301f-11d3-bf4b-00c04f79efbc}.
		/// </summary>
		private static Dictionary<string, ProjectType> mProjectTypesByGuid;

		/// <summary>
		/// Static field initializers run before this body, so every ProjectType field above is
		/// already set when it is read here.
		/// </summary>
		static ProjectTypes()
		{
			mProjectTypesByGuid = new Dictionary<string, ProjectType>();

			Type projectTypeType = typeof(ProjectType);
			// GetFields() with no flags returns public fields only, so the private index is never
			// visited. The FieldType check skips any other public field.
			foreach (var field in typeof(ProjectTypes).GetFields())
			{
				if (field.FieldType == projectTypeType)
				{
					ProjectType pt = (ProjectType)field.GetValue(null);
					if (!string.IsNullOrWhiteSpace(pt.Guid))
					{
						// Add throws on a repeated key. A GUID listed twice, letter case aside,
						// therefore makes the first use of ProjectTypes fail with
						// TypeInitializationException.
						mProjectTypesByGuid.Add(pt.Guid.Trim().ToLower(), pt);
					}
				}
			}
		}

		public static ProjectType GetProjectType(string projectTypeGuid)
		{
			ProjectType type;
			// The input must keep its braces. " {fae04ec0-301f-11d3-bf4b-00c04f79efbc} " matches
			// C#, but the same GUID without braces returns Unknown.
			if (string.IsNullOrWhiteSpace(projectTypeGuid) || !mProjectTypesByGuid.TryGetValue(projectTypeGuid.Trim().ToLower(), out type))
			{
				return Unknown;
			}
			return type;
		}
	}


	/// <summary>
	/// The debugger shows the display name, which is also what ToString returns.
	/// </summary>
	[DebuggerDisplay("{DisplayName}")]
	public class ProjectType
	{
		public string Guid { get; private set; }

		public string DisplayName { get; private set; }

		/// <summary>
		/// The constructor is internal, so code outside this assembly works only with the shared
		/// instances. The guid may be null, as it is for Unknown.
		/// </summary>
		internal ProjectType(string guid, string displayName)
		{
			Guid = guid;
			DisplayName = displayName;
		}

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
