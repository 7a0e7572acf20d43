using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Link HREF template param
    /// </summary>
    public interface IRestLinkHrefTemplateParam : IComponent
    {
        /// <summary>
        /// Name under which this parameter is used in link templates.
        /// </summary>
        string Name { get; }

        string GetValue(string arg);
    }
}
