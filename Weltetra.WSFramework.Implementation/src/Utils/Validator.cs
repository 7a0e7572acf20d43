using System;

namespace Weltetra.WSFramework.Utils
{
    /// <summary>
    /// Checks of service operation parameters.
    /// </summary>
    public static class Validator
    {
        /// <summary>
        /// An operation id (the operation's action) must be given: tickets are registered for it.
        /// </summary>
        public static void ValidateOperationId(string operationId)
        {
            if (string.IsNullOrEmpty(operationId))
            {
                throw new ArgumentNullException("operationId");
            }
        }
    }
}
