namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Condition methods from IAbstractRql return IRql, so calls can be chained.
    /// </summary>
    public interface IRql : IAbstractRql<IRql>
    {
        IRql StartRql();

        IRql StartRql(string s);

        /// <summary>
        /// Limits resultset to selected rows
        /// </summary>
        /// <param name="start">First returned row</param>
        /// <param name="size">Number of rows</param>
        /// <returns>RQL</returns>
        IRql Limit(long start, long size);
 
        /// <summary>
        /// Updates current (upon read) limit RQL term. Limit will be applied to a <see cref="Weltetra.WSFramework.Entity.CallState"/>
        /// which is establishing data snapshot. Limit for a update operation is represented in RQL as normal read limit. 
        /// Update limit can be used for batch processing operation, specifying which range of rows will contain objects to be updated.
        /// </summary>
        /// <param name="start">Start row</param>
        /// <param name="size">Number of rows</param>
        IRql UpdateLimit(long start, long size);

        /// <summary>
        /// Removes <see cref="Weltetra.WSApplication.NetTier.RQL.RqlLimit"/> from RQL
        /// </summary>
        /// <returns>Building RQL</returns>
        IRql DeleteLimit();

        /// <summary>
        /// Rql sort by collumn
        /// </summary>
        /// <param name="sortBy">Collumn</param>
        /// <returns>Rql</returns>
        IRql SortBy(string sortBy);

        /// <summary>
        /// Rql sort by collumn specifying sorting direction
        /// </summary>
        /// <param name="sortBy">Sorted collumn</param>
        /// <param name="asc">true if the sorting is ascending, false if descending</param>
        /// <returns>Rql</returns>
        IRql SortBy(string sortBy, bool asc);

        /// <summary>
        /// Removes sort terms
        /// </summary>
        /// <returns>Rql</returns>
        IRql ClearSort();

        /// <summary>
        /// Returns an IRql rather than a string; Build produces the text.
        /// </summary>
        IRql ConvertToDBString();

        string Build();

        ITerm SelectTerm { get; }

        /// <summary>
        /// The Is*Set methods report whether the matching term, such as SelectTerm, LimitTerm or
        /// SortTerm, is present.
        /// </summary>
        bool IsSelectSet();

        /// <summary>
        /// Select, the aggregates and Distinct set the select term; DeleteSelect removes it.
        /// </summary>
        IRql Select(params string[] columns);

        IRql Sum(string column);

        IRql Min(string column);

        IRql Max(string column);
        
        IRql Count();

        IRql Count(string column);

        IRql Distinct(params string[] columns);

        /// <summary>
        /// Gives the condition list that holds the where part.
        /// </summary>
        IConditionList WhereRql();

        IRql DeleteSelect();

        bool IsLimitSet();

        ITerm LimitTerm { get; }

        /// <summary>
        /// Returns the whole query as a term tree of Name, Args and Parent.
        /// </summary>
        ITerm ToTerms();

        bool IsSortSet();

        ITerm SortTerm { get; }
    }
}
