/*
 * Describes one database parameter: its name, .NET type, nullability, System.Data direction,
 * value, size and precision.
 */
using System;
using System.Data;

namespace Weltetra.WSFramework.Interface
{
    public interface IWSParameterInfo
    {
        Type PropertyType { get; set; }

        bool Nullable { get; set; }

        ParameterDirection Direction { get; set; }

        object Value { get; set; }

        string Name { get; set; }

        int Size { get; set; }

        int Precision { get; set; }
    }
}
