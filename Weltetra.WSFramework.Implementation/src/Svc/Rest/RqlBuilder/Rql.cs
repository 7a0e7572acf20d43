using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Entity;
using Weltetra.Gems.Trace;
using Weltetra.WSFramework.Svc.Utils;

namespace Weltetra.WSFramework.Svc.Rest.RqlBuilder
{
    /// <summary>
    /// Builder class of RQL. Has methods for simple building of RQL queries.
    /// </summary>
    public class Rql : AbstractRqlBuilder<Rql>, IRql
    {
        /// <summary>
        /// These names identify the aggregate terms that DeleteSelect removes together with select
        /// and distinct.
        /// </summary>
        List<String> aggregateFunctions = new List<String>{ "sum", "max", "min", "count", "distinct" };
        Term limitTerm;
        Term sortByTerm;
        Term selectTerm;
        Term distinctTerm;

        #region Constructors

        public Rql() : base()
        {
            this.topTerm = new Term();
        }

        Rql(String s) : base()
        {
            // treba detegovat SELECT, DISTINCT, SORT, LIMIT
            RQLParser parser = new RQLParser();
            // The string is parsed into one term tree whose top-level arguments are the individual
            // query parts. Limit, select, distinct and sort are also tracked in their own fields
            // so the builder methods can change them later.
            this.topTerm = parser.RQLtoTermTree(s);

            List<Term> mergedDuplicates = new List<Term>();
            // Repeated select, distinct or sort parts are merged into the first one found. For
            // example, "select(a)&select(b)" ends up as a single select(a,b) in the position of
            // the first select.
            foreach (var arg in this.topTerm.Args)
            {
                if (arg is Term)
                {
                    Term t = (Term)arg;
                    // Only the last limit term seen is kept. Limit terms are never merged or
                    // removed.
                    if ("limit".Equals(t.Name))
                    {
                        this.limitTerm = t;
                    }
                    if ("select".Equals(t.Name))
                    {
                        if (this.selectTerm == null)
                            this.selectTerm = t;
                        else
                        {
                            // Args is replaced with a new list rather than added to, so the first
                            // term keeps its place in topTerm and now carries the arguments of
                            // both parts.
                            this.selectTerm.Args = new LinkedList<Object>(this.selectTerm.Args.Concat(t.Args));
                            // The duplicate is only noted here. Removing it from topTerm.Args
                            // inside the foreach would change the collection while it is being
                            // enumerated.
                            mergedDuplicates.Add(t);
                        }
                    }
                    if ("distinct".Equals(t.Name))
                    {
                        if (this.distinctTerm == null)
                            this.distinctTerm = t;
                        else
                        {
                            this.distinctTerm.Args = new LinkedList<Object>(this.distinctTerm.Args.Concat(t.Args));
                            mergedDuplicates.Add(t);
                        }
                    }
                    if ("sort".Equals(t.Name))
                    {
                        if (this.sortByTerm == null)
                            this.sortByTerm = t;
                        else
                        {
                            this.sortByTerm.Args = new LinkedList<Object>(this.sortByTerm.Args.Concat(t.Args));
                            mergedDuplicates.Add(t);
                        }
                    }
                }
            }

            // Duplicates are removed only after the loop has finished. Only the merged-away copies
            // go; the first term of each kind stays.
            foreach (var t in mergedDuplicates)
            {
                this.topTerm.Args.Remove(t);
            }
        }

        #endregion

        #region Static methods to bootstrap query building

        /// <summary>
        /// Method to start building of new Rql.
        /// </summary>
        /// <returns></returns>
        public static Rql Start()
        {
            return new Rql();
        }

        /// <summary>
        /// Method to build Rql from string
        /// </summary>
        /// <param name="s">rql string</param>
        /// <returns>Rql</returns>
        public static Rql Start(String s)
        {
            return new Rql(s);
        }

        /// <summary>
        /// Method to create conditions list.
        /// </summary>
        /// <returns>Conditions list.</returns>
        public static ConditionList Where()
        {
            return new ConditionList();
        }
        #endregion

        /// <summary>
        /// Method to set start Rql value.
        /// </summary>
        /// <returns>Rql</returns>
        public IRql StartRql()
        {
            return Start();
        }
        /// <summary>
        /// Method to set start Rql value by string.
        /// </summary>
        /// <param name="s">rql string</param>
        /// <returns>Rql</returns>
        public IRql StartRql(String s)
        {
            return Start(s);
        }

        /// <summary>
        /// Add limit
        /// </summary>
        /// <param name="start">Start</param>
        /// <param name="size">Size</param>
        /// <returns>Rql</returns>
        public IRql Limit(long start, long size)
        {
            if (limitTerm != null)
            {
                // A second call to Limit is rejected. Use UpdateLimit to replace the values.
                throw new Exception( "Duplcated limit" );
            }
            limitTerm = CreateTerm("limit", start, size);
            return this;
        }

        /// <summary>
        /// Method to update limit
        /// </summary>
        /// <param name="start">Start</param>
        /// <param name="size">Size</param>
        /// <returns>Rql</returns>
        public IRql UpdateLimit(long start, long size)
        {
            if (limitTerm != null)
            {
                //odstranenie povodnych ARGS
                limitTerm.Args.Clear();

                limitTerm.Args.AddLast(start);
                limitTerm.Args.AddLast(size);
            }
            else
            {
                limitTerm = CreateTerm("limit", start, size);
            }
            return this;
        }

        /// <summary>
        /// Method to remove limit. If it doesnt exist, nothing happen.
        /// </summary>
        public IRql DeleteLimit()
        {
            if (limitTerm != null)
            {
                // Removing the term from topTerm and clearing the field both matter, so that Build
                // and IsLimitSet agree.
                topTerm.Args.Remove(limitTerm);
                limitTerm = null;
            }
            return this;
        }

        /// <summary>
        /// Add sorting.
        /// </summary>
        /// <param name="sortBy">Sorting columns.</param>
        /// <returns>Rql</returns>
        public IRql SortBy(String sortBy)
        {
            return SortBy(sortBy, true);
        }

        /// <summary>
        /// Add sorting
        /// </summary>
        /// <param name="sortBy">Sorting columns.</param>
        /// <param name="asc">True if ascending new sorting is to be added.</param>
        /// <returns>Rql</returns>
        public IRql SortBy(String sortBy, Boolean asc)
        {
            // The sort term is created and appended only on the first call. Later calls add
            // further columns to the same term.
            if (sortByTerm == null)
            {
                sortByTerm = new Term();
                sortByTerm.Name = "sort";
                topTerm.Args.AddLast(sortByTerm);
            }
            // Each column gets a direction prefix. For example, SortBy("name", false) adds "-name"
            // and SortBy("id") adds "+id".
            sortByTerm.Args.AddLast((asc ? "+" : "-") + sortBy);
            return this;
        }

        /// <summary>
        /// Method to clear sort. If sort is not present, nothing happen.
        /// </summary>
        public IRql ClearSort()
        {
            if (sortByTerm != null)
            {
                // The term is removed from the tree as well, so a later SortBy starts a fresh sort
                // term at the end of the query.
                topTerm.Args.Remove(sortByTerm);
                sortByTerm = null;
            }
            return this;
        }

        /// <summary>
        /// Method to convert.
        /// </summary>
        public IRql ConvertToDBString()
        {
            ConvertArgs(topTerm);
            return this;
        }

        /// <summary>
        /// Method to convert.
        /// </summary>
        /// <param name="term">Term for conversion.</param>
        void ConvertArgs(Term term)
        {
            // Every top-level argument is cast to Term. Any argument that is not a Term makes the
            // cast throw, and the error is rethrown with only its message.
            foreach (var arg in term.Args)
            {
                try
                {
                    Term t = (Term)arg;
                    // Terms with no arguments are left unchanged.
                    if (t.Args.Count() == 0) continue;
                    // A term whose first argument is not a Term is treated as a leaf, and all of
                    // its operands are converted to strings. Otherwise the term is treated as a
                    // group and is walked recursively.
                    if (!t.Args.ElementAt(0).GetType().IsAssignableFrom(typeof(Term)))
                    {
                        LinkedList<Object> convertedArgs = new LinkedList<Object>();
                        foreach (var operand in t.Args)
                        {
                            convertedArgs.AddLast(NameConvertor.ToUpperWithoutFirst_(operand.ToString()));
                        }
                        // A new list is assigned instead of changing t.Args while it is being
                        // enumerated.
                        t.Args = convertedArgs;
                    }
                    else
                    {
                        ConvertArgs(t);
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is kept, so the original exception type and stack trace are
                    // lost.
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Builds the RQL string.
        /// </summary>
        /// <returns>Rql String.</returns>
        public String Build()
        {
            // Top-level terms are joined with "&". For example, a sort term followed by a limit
            // term gives "sort(...)&limit(...)". Arguments that are not terms are skipped.
            StringBuilder result = new StringBuilder();
            foreach (var arg in topTerm.Args)
            {
                if (arg is Term)
                {
                    if (result.Length > 0)
                    {
                        result.Append("&");
                    }
                    result.Append(TermToString((Term)arg));
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Method to transform object to terms list collection.
        /// </summary>
        /// <returns></returns>
        public ITerm ToTerms()
        {
            return this.topTerm;
        }

        /// <summary>
        /// Method to specify columns to be selected.
        /// </summary>
        /// <param name="columns">List of columns.</param>
        /// <returns>Rql</returns>
        public IRql Select(params String[] columns)
        {
            // As with sort, the select term is created once and then gets more columns appended,
            // in the order they were passed.
            if (selectTerm == null)
            {
                selectTerm = new Term();
                selectTerm.Name = "select";
                topTerm.Args.AddLast(selectTerm);
            }

            foreach (String arg in columns)
            {
                selectTerm.Args.AddLast(arg);
            }
            return this;
        }

        /// <summary>
        /// Method to add sum of the column.
        /// </summary>
        /// <param name="column">Column.</param>
        /// <returns>Rql</returns>
        public IRql Sum(String column)
        {
            AddFunction("sum", column);

            return this;
        }

        /// <summary>
        /// Method to add minimum of the column.
        /// </summary>
        /// <param name="column">Column.</param>
        /// <returns>Rql</returns>
        public IRql Min(String column)
        {
            AddFunction("min", column);

            return this;
        }

        /// <summary>
        /// Method to add maximum of the column.
        /// </summary>
        /// <param name="column">Column.</param>
        /// <returns>Rql</returns>
        public IRql Max(String column)
        {
            AddFunction("max", column);

            return this;
        }

        /// <summary>
        /// Method to add count of all rows.
        /// </summary>
        /// <returns>Rql</returns>
        public IRql Count()
        {
            // With no column given, the count is over "*".
            return Count("*");
        }

        /// <summary>
        /// Method to add count of the column.
        /// </summary>
        /// <param name="column">Column.</param>
        /// <returns>Rql</returns>
        public IRql Count(String column)
        {
            AddFunction("count", column);

            return this;
        }

        /// <summary>
        /// Method to specify distinct columns to be selected.
        /// </summary>
        /// <param name="columns">List of columns.</param>
        /// <returns>Rql</returns>
        public IRql Distinct(params String[] columns)
        {
            // Distinct columns build up in their own term, separate from select. DeleteSelect
            // removes both.
            if (distinctTerm == null)
            {
                distinctTerm = new Term();
                distinctTerm.Name = "distinct";
                topTerm.Args.AddLast(distinctTerm);
            }

            foreach (String arg in columns)
            {
                distinctTerm.Args.AddLast(arg);
            }
            return this;
        }

        /// <summary>
        /// Metoda na pridavanie agregacnych funkcii
        /// </summary>
        /// <param name="type">Typ agregacnej funkcie</param>
        /// <param name="column">Stlpec</param>
        void AddFunction( String type, String column)
        {
            CreateTerm(type, column);
        }

        #region IRql overloads

        /// <summary>
        /// Method to create conditions list.
        /// </summary>
        /// <returns>Conditions list.</returns>
        public IConditionList WhereRql()
        {
            return Where();
        }

        /// <summary>
        /// Method to delete selection from the top 
        /// </summary>
        /// <returns>This Rql.</returns>
        public IRql DeleteSelect()
        {
            if (selectTerm != null)
            {
                // Both the tree entry and the field are cleared so that IsSelectSet stays
                // accurate.
                topTerm.Args.Remove(selectTerm);
                selectTerm = null;
            }

            if (distinctTerm != null)
            {
                topTerm.Args.Remove(distinctTerm);
                distinctTerm = null;
            }

            // Aggregate terms are matched by name against aggregateFunctions, collected, and then
            // removed after the loop so the list is not changed during enumeration.
            List<Term> terms = new List<Term>();
            foreach (var term in topTerm.Args)
            {
                // This cast assumes every top-level argument is a Term. Any other value throws
                // InvalidCastException.
                if (this.aggregateFunctions.Contains(((Term)term).Name)) terms.Add((Term)term);
            }

            foreach( Term t in terms )
            {
                topTerm.Args.Remove(t);
            }
            return this;
        }

        /// <summary>
        /// Method to check if limit is set.
        /// </summary>
        /// <returns>True if it has been set. False otherwise.</returns>
        public Boolean IsLimitSet()
        {
            // This is true only when a limit term is held in the field.
            return LimitTerm != null;
        }

        /// <summary>
        /// Method to get limit term.
        /// </summary>
        /// <returns>Limit term or null if it is not set.</returns>
        public ITerm LimitTerm
        {
            get
            {
                return limitTerm;
            }
        }

        /// <summary>
        /// Method to check if select is set.
        /// </summary>
        /// <returns>True if it has been set. False otherwise.</returns>
        public Boolean IsSelectSet()
        {
            return this.selectTerm != null;
        }

        /// <summary>
        /// Method to get select term.
        /// </summary>
        /// <returns>Select term or null if it is not set.</returns>
        public ITerm SelectTerm
        {
            get
            {
                return this.selectTerm;
            }
        }

        /// <summary>
        /// Method to check if sort is set.
        /// </summary>
        /// <returns>True if it has been set. False otherwise.</returns>
        public Boolean IsSortSet()
        {
            return SortTerm != null;
        }

        /// <summary>
        /// Method to get sort term.
        /// </summary>
        /// <returns>Sort term or null if it is not set.</returns>
        public ITerm SortTerm
        {
            get
            {
                return sortByTerm;
            }
        }

        /// <summary>
        /// Condition for column that is equal to the value.
        /// </summary>
        /// <param name="column">Name of column.</param>
        /// <param name="value">Value.</param>
        /// <returns>Rql</returns>
        public new IRql Eq(String column, Object value)
        {
            // The new methods hide the base versions only to return IRql.
            return base.Eq(column, value);
        }

        /// <summary>
        /// Condition for column that is not equal to the value.
        /// </summary>
        /// <param name="column">Name of column.</param>
        /// <param name="value">Value.</param>
        /// <returns>Rql</returns>
        public new IRql Ne(String column, Object value)
        {
            return base.Ne(column, value);
        }

        /// <summary>
        /// Condition for column that is less than the value.
        /// </summary>
        /// <param name="column">Name of column.</param>
        /// <param name="value">Value.</param>
        /// <returns>Rql</returns>
        public new IRql Lt(String column, Object value)
        {
            return base.Lt(column, value);
        }

        /// <summary>
        /// Condition for column that is greater than the value.
        /// </summary>
        /// <param name="column">Name of column.</param>
        /// <param name="value">Value.</param>
        /// <returns>Rql</returns>
        public new IRql Gt(String column, Object value)
        {
            return base.Gt(column, value);
        }

        /// <summary>
        /// Condition for column that is less than or equal to the value.
        /// </summary>
        /// <param name="column">Name of column.</param>
        /// <param name="value">Value.</param>
        /// <returns>Rql</returns>
        public new IRql Le(String column, Object value)
        {
            return base.Le(column, value);
        }

        /// <summary>
        /// Condition for column that is greater than or equal to the value.
        /// </summary>
        /// <param name="column">Name of column.</param>
        /// <param name="value">Value.</param>
        /// <returns>Rql</returns>
        public new IRql Ge(String column, Object value)
        {
            return base.Ge(column, value);
        }

        /// <summary>
        /// Condition for column that is in the returned data set.
        /// </summary>
        /// <param name="column">Name of column.</param>
        /// <param name="values">Value(s).</param>
        /// <returns>Rql</returns>
        public new IRql In(String column, Object[] values)
        {
            return base.In(column, values);
        }

        /// <summary>
        /// Condition for column that is not in the returned data set.
        /// </summary>
        /// <param name="column">Name of column.</param>
        /// <param name="values">Value(s).</param>
        /// <returns>Rql</returns>
        public new IRql Out(String column, Object[] values)
        {
            return base.Out(column, values);
        }

        /// <summary>
        /// Logical OR statement over a list of conditions.
        /// </summary>
        /// <param name="list">List of conditions.</param>
        /// <returns>Rql</returns>
        public new IRql Or(IConditionList list)
        {
            return base.Or(list);
        }

        /// <summary>
        /// Logical AND statement over a list of conditions.
        /// </summary>
        /// <param name="list">List of conditions.</param>
        /// <returns>Rql</returns>
        public new IRql And(IConditionList list)
        {
            return base.And(list);
        }
        #endregion
    }
}
