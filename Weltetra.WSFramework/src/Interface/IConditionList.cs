namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Group of RQL conditions that Or and And attach to another builder.
    /// </summary>
    public interface IConditionList : IAbstractRql<IConditionList>
    {
    }
}
