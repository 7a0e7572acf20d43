/*
 * Declares a COM interface, matched to the host's type by GUID, that exposes a document's owning
 * DTE object and its full name.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace EnvDTE
{
    [TypeIdentifier]
    [ComImport]
    [Guid("63EB5C39-CA8F-498E-9A66-6DD4A27AC95B")]
    [DefaultMember("Name")]
    public interface Document
    {
        DTE DTE
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(100)]
            get;
        }
        string FullName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(103)]
            get;
        }
    }
}
