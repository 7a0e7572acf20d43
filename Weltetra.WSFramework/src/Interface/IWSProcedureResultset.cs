/*
 * Gives the results of a procedure call: output parameter values by index or by name, and result
 * sets read one row at a time or whole as a list of T.
 */
using System.Collections.Generic;
namespace Weltetra.WSFramework.Interface
{
    public interface IWSProcedureResultset
    {
        IWSDatabaseDriver DbDriver { get; }

        object GetParameterValue(int index);

        object GetParameterValue(string name);

        T ReadNextRow<T>() where T : class, new();

        void GetNextResult<T>() where T : class, new();

        List<T> ReadNextResult<T>() where T : class, new();
    }
}
