using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Exceptions
{
    /// <summary>
    /// Exception category - createed by analogy of <see cref="Weltetra.WSApplication.NetTier.Metadata.DbReturnXMLCategoryEnum"/>
    /// </summary>
    public enum WSFrameworkExceptionTypeEnum
    {
        /// <summary>
        /// Analogy of error message from database with the XML attribute category = applicationError.
        /// </summary>
        Application = 0,

        /// <summary>
        /// Correlates with the XML attribute category = infrastructureError.
        /// </summary>
        Infrastructure = 1,

        /// <summary>
        /// Correlates with the XML attribute category = securityError.
        /// </summary>
        Security = 2,

        /// <summary>
        /// Correlates with the XML attribute category = internalError.
        /// </summary>
        Internal = 3,
    }
}
