/*
 * Defines a tree of exception types rooted at ComponentError, so a caller can catch the base type
 * for any of them or a subclass for one case. Each type only passes the three usual Exception
 * constructors through to its base and adds no state of its own.
 */
using System;

namespace Weltetra.Component {

    public class ComponentError : Exception {
        /// <summary>
        /// With no message, Message falls back to the default text that Exception supplies.
        /// </summary>
        public ComponentError() { }
        public ComponentError(String message) : base(message) { }
        /// <summary>
        /// The wrapped exception stays reachable through InnerException.
        /// </summary>
        public ComponentError(String message, Exception innerException) : base(message, innerException) { }
    }

    public class VersionFormatError : ComponentError {
        public VersionFormatError() { }
        public VersionFormatError(String message) : base(message) { }
        public VersionFormatError(String message, Exception innerException) : base(message, innerException) { }
    }

    public class MetaAttributeLookupError : ComponentError {
        public MetaAttributeLookupError() { }
        public MetaAttributeLookupError(String message) : base(message) { }
        public MetaAttributeLookupError(String message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Derives from MetaAttributeLookupError, so a handler for the lookup error also receives this
    /// one; C# rejects a base-type catch placed before a derived one, so the narrower catch goes
    /// first.
    /// </summary>
    public class MetaAttributeAmbiguousError : MetaAttributeLookupError {
        public MetaAttributeAmbiguousError() { }
        public MetaAttributeAmbiguousError(String message) : base(message) { }
        public MetaAttributeAmbiguousError(String message, Exception innerException) : base(message, innerException) { }
    }

    public class SubscribeError : ComponentError {
        public SubscribeError() { }
        public SubscribeError(String message) : base(message) { }
        public SubscribeError(String message, Exception innerException) : base(message, innerException) { }
    }

    public class ComponentLookupError : ComponentError {
        public ComponentLookupError() { }
        public ComponentLookupError(String message) : base(message) { }
        public ComponentLookupError(String message, Exception innerException) : base(message, innerException) { }
    }
    /// <summary>
    /// Same pattern: catching ComponentLookupError also catches this type.
    /// </summary>
    public class ComponentAmbiguousError : ComponentLookupError {
        public ComponentAmbiguousError() { }
        public ComponentAmbiguousError(String message) : base(message) { }
        public ComponentAmbiguousError(String message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Derives directly from ComponentError, so handlers for the lookup types do not receive it.
    /// </summary>
    public class ComponentRegistrationError : ComponentError {
        public ComponentRegistrationError() { }
        public ComponentRegistrationError(String message) : base(message) { }
        public ComponentRegistrationError(String message, Exception innerException) : base(message, innerException) { }
    }
}
