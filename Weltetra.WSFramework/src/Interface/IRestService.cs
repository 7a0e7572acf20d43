namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Marks a component that implements REST operations; the service factory looks these up in
    /// the component registry.
    /// </summary>
    public interface IRestService
    {
    }
}
