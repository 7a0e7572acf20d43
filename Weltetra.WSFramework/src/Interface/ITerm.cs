using System.Collections.Generic;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Term.
    /// </summary>
    public interface ITerm
    {
        /// <summary>
        /// Returns the operator that joins this term's arguments.
        /// </summary>
        string GetArgOperator();

        /// <summary>
        /// Name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Arguments.
        /// </summary>
        LinkedList<object> Args { get; set; }

        /// <summary>
        /// Parent
        /// </summary>
        ITerm Parent { get; set; }
    }
}
