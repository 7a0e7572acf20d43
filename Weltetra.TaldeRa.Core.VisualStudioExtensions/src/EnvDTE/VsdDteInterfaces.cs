/*
 * Declares COM interop interfaces for a small part of the automation model's output window:
 * getting the pane collection, adding a named pane, and writing text to a pane. The Guid and
 * TypeIdentifier attributes let the runtime match these interfaces to the COM types they name, and
 * each DispId picks the dispatch member to call.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace EnvDTE {
#region Declarations
#pragma warning disable 1591

	#region Interfaces
    #region OutputWindow
    [ComImport, TypeIdentifier, Guid("EAB0A63D-C3A8-496E-9ACF-A82CEF6A43B3")]
    public interface OutputWindow
    {
        OutputWindowPanes OutputWindowPanes { [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    #endregion OutputWindow

    #region OutputWindowPane
    [ComImport, Guid("FFC9DFC4-61CA-4B0C-83C2-0703A24F5C16"), TypeIdentifier, DefaultMember("Name")]
    public interface OutputWindowPane
    {
        [DispId(5)]
        void OutputString([In, MarshalAs(UnmanagedType.BStr)] string Text);
    }
    #endregion OutputWindowPane

    #region OutputWindowPanes
    [ComImport, Guid("B02CF62A-9470-4308-A521-9675FBA395AB"), TypeIdentifier, DefaultMember("Item")]
    public interface OutputWindowPanes : IEnumerable
    {
        /// <summary>
        /// Returns the pane it creates; VisualStudioLogger caches this object and writes through
        /// it.
        /// </summary>
        [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        OutputWindowPane Add([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }
    #endregion OutputWindowPanes
	#endregion Interfaces

#pragma warning restore 1591
#endregion Declarations
}
