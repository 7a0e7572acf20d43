/*
 * A service that validates input values and output values, each passed as a plain object.
 */
using Weltetra.Component.Interfaces;
namespace Weltetra.WSFramework.Interface
{
    public interface IWsEntityValidationService : IService
    {
        void ValidateInput(object value);

        void ValidateOutput(object value);
    }
}
