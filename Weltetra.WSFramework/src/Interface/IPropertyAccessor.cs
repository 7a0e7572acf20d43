using System.Reflection;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Entity proxy for a property getters/setters
    /// provides same performence as for dynamic invoke as for pure IL code. 
    /// Uses Reflection.Emit (api code generating)
    /// </summary>
    public interface IPropertyAccessor
    {
        /// <summary>
        /// PropertyInfo.
        /// </summary>
        PropertyInfo PropertyInfo { get; }

        /// <summary>
        /// Get getter
        /// </summary>
        /// <param name="obj">Entity</param>
        /// <returns>value</returns>
        object GetValue(object obj);

        /// <summary>
        /// Set setter.
        /// </summary>
        /// <param name="obj">Entity</param>
        /// <param name="value">value</param>
        void SetValue(object obj, object value);
    }
}
