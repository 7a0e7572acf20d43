/*
 * URL parameter parser that turns a query or path string into a UTC DateTime, for both DateTime
 * and nullable DateTime targets.
 */
using System;
using System.Collections.Generic;
using Weltetra.WSFramework.Interface;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Svc.Rest
{
    [Component]
    public class DateTimeUrlParamParser : IUrlParamParser
    {

        //types Supported by this converter
        private static System.Collections.ObjectModel.ReadOnlyCollection<Type> mSupportedTypes;
        public ICollection<Type> SupportedTypes
        {
            get
            {
                return mSupportedTypes;
            }
        }

        static DateTimeUrlParamParser()
        {
            // Built once for the type and shared read-only by all instances.
            mSupportedTypes = new System.Collections.ObjectModel.ReadOnlyCollection<Type>(new List<Type>() { typeof(DateTime), typeof(DateTime?) });
        }

        public Object Parse(Type propertyType, string value)
        {
            if (null == propertyType)
            {
                throw new ArgumentNullException("propertyType");
            }
            // An empty string is rejected the same way as null.
            if (String.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            // Parsing follows the current culture; text without an offset gets an unspecified
            // kind, which ToUniversalTime treats as local server time, and propertyType only has
            // to be non-null.
            return Convert.ToDateTime(value).ToUniversalTime();
        }



    }
}
