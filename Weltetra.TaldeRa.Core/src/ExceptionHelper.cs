using System;

namespace Weltetra.TaldeRa.Core
{
    public static class ExceptionHelper
    {
        /// <summary>
        /// Throws ArgumentNullException naming the parameter when the argument is null.
        /// </summary>
        public static void CheckArgumentNotNull(object argument, string parameterName)
        {
            if (argument == null)
                throw new ArgumentNullException(parameterName);
        }
    }
}
