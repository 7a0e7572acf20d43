namespace Weltetra.TaldeRa.Core
{
    /// <summary>
    /// Handler of an event that reports a value of the source changing from oldValue to newValue.
    /// </summary>
    public delegate void ValueChangeHandler<TSource, TValue>(TSource source, TValue oldValue, TValue newValue);
}
