/*
 * A disposable list of uploaded files, with an AutoDelete flag the caller can set.
 */
using System;
using System.Collections.Generic;
namespace Weltetra.WSFramework.Interface
{
    public interface IWSUploadFileInfoRoot:IDisposable
    {
        IList<IWSUploadFileInfo> FileList { get; }

        bool AutoDelete { get; set; }         
    }
}
