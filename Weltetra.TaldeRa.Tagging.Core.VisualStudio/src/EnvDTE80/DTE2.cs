/*
 * Declares the extended DTE automation interface, which inherits _DTE and adds access to event
 * sources, to named automation objects and to item operations such as opening files.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace EnvDTE80
{
    [TypeIdentifier]
    [ComImport]
    [Guid("2EE1E9FA-0AFE-4348-A89F-ED9CB45C99CF")]
    [DefaultMember("Name")]
    public interface DTE2 : EnvDTE._DTE
    {
        EnvDTE.Events Events
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(111)]
            get;
        }
        /// <summary>
        /// The result marshals as a plain IDispatch object, so callers must cast it to the
        /// interface they expect.
        /// </summary>
        [DispId(211)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetObject([In, MarshalAs(UnmanagedType.BStr)] string Name);
        EnvDTE.ItemOperations ItemOperations
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(233)]
            get;
        }
    }
}
