/*
 * A message with a code and text, tied to an instance path and a list of instance properties.
 */
using System.Collections.Generic;

namespace Weltetra.WSFramework.Interface
{
    public interface IWSMessage
    {
        string MessageCode { get; set; }

        string InstancePath { get; set; }

        string Message { get; set; }

        IList<string> InstanceProperties { get; set; }
    }
}
