/*
 * Declares the DTE2 root and its ToolWindows interface so callers can walk DTE2, then ToolWindows,
 * then OutputWindow, then the EnvDTE pane interfaces.
 */
using System.Runtime.InteropServices;
using System.Reflection;

namespace EnvDTE80 {
#region Declarations
#pragma warning disable 1591

#region Interfaces
#region DTE2
/// <summary>
/// Inherits every member of EnvDTE._DTE and adds the ToolWindows property.
/// </summary>
[ComImport, DefaultMember("Name"), Guid("2EE1E9FA-0AFE-4348-A89F-ED9CB45C99CF"), TypeIdentifier]
public interface DTE2 : EnvDTE._DTE
{
	ToolWindows ToolWindows { [DispId(300)] [return: MarshalAs(UnmanagedType.Interface)] get; }
}
#endregion DTE2

#region ToolWindows
[ComImport, TypeIdentifier, Guid("19AC6F68-3019-4D65-8D98-404DFB96B8E2"), DefaultMember("GetToolWindow")]
public interface ToolWindows
{
	EnvDTE.OutputWindow OutputWindow { [DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }
}
#endregion ToolWindows

#pragma warning restore 1591
#endregion Interfaces
#endregion Declarations
}
