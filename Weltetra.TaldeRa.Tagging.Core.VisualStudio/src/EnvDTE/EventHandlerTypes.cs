/*
 * Declares the delegate signature that COM uses to deliver document-closing events, passing the
 * closing Document.
 */
using System.Runtime.InteropServices;

namespace EnvDTE
{
    [TypeIdentifier("80cc9f66-e7d8-4ddd-85b6-d9e6cd0e93e2", "EnvDTE._dispDocumentEvents_DocumentClosingEventHandler")]
    public delegate void _dispDocumentEvents_DocumentClosingEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Document);
}
