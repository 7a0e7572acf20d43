namespace Weltetra.TaldeRa.Tagging.Core {
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The tag profile load exception.
    /// </summary>
    [Serializable]
    public class TagProfileLoadException : Exception {
        /// <summary>
        /// Initializes a new instance of the <see cref="TagProfileLoadException"/> class.
        /// </summary>
        public TagProfileLoadException() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagProfileLoadException"/> class.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        public TagProfileLoadException(string message) :
            base(message) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagProfileLoadException"/> class.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <param name="inner">
        /// The inner.
        /// </param>
        public TagProfileLoadException(string message, Exception inner) :
            base(message, inner) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagProfileLoadException"/> class.
        /// </summary>
        /// <param name="info">
        /// The info.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        protected TagProfileLoadException(
            SerializationInfo info,
            StreamingContext context) :
                base(info, context) {
        }
    }
}
