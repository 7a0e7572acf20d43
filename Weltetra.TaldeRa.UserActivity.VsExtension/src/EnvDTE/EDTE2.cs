/*
 * Declares local COM interfaces for the Visual Studio automation model. TypeIdentifier with the
 * GUID lets the runtime treat them as the real interop types, so a caller can read
 * DTE2.ActiveDocument.FullName.
 */
namespace EnvDTE {
    using System;
    using An = System.ComponentModel;
    using Sys = System;


    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.Guid("63EB5C39-CA8F-498E-9A66-6DD4A27AC95B"), System.Reflection.DefaultMember("Name")]
    public interface Document {
        
        string FullName {
            // The COM BSTR is marshalled into a managed string.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(103)]
            get;
        }
        
    }
}
namespace EnvDTE80 {

    using System;
    using An = System.ComponentModel;
    using Sys = System;


    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.Guid("2EE1E9FA-0AFE-4348-A89F-ED9CB45C99CF"), System.Reflection.DefaultMember("Name")]
    public interface DTE2 : EnvDTE._DTE {
        
        /// <summary>
        /// The returned interface pointer is wrapped as the Document interface declared above.
        /// </summary>
        EnvDTE.Document ActiveDocument {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispId(221)]
            get;
        }
    }
}
