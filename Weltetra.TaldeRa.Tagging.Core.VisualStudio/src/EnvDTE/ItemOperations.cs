/*
 * Declares a COM interface, matched to the host's type by GUID, whose single method opens a file
 * by path and returns the Window that shows it.
 */
using System.Runtime.InteropServices;

namespace EnvDTE
{
    [TypeIdentifier]
    [ComImport]
    [Guid("D5DBE57B-C074-4E95-B015-ABEEAA391693")]
    public interface ItemOperations
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        Window OpenFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string ViewKind = "{00000000-0000-0000-0000-000000000000}");
    }
}
