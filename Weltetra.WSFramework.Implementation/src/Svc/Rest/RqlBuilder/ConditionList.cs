/*
 * A nestable group of conditions: it starts with a fresh top term that has no name set, collects
 * conditions through the inherited builder methods, and is renamed to or or and when passed to
 * another builder's Or or And.
 */
using System;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest.RqlBuilder
{
    public class ConditionList : AbstractRqlBuilder<ConditionList>, IConditionList
    {
        public ConditionList()
            : base()
        {
            // Must be set before any condition is added, since the base methods append to it.
            topTerm = new Term();
        }

        #region Methods


        /// <summary>
        /// Each method here hides the inherited one only to return the IConditionList interface
        /// type; the work and the chained instance come from the base class.
        /// </summary>
        public new IConditionList Eq(string column, Object value)
        {
            return base.Eq(column, value);
        }


        public new IConditionList Ne(string column, object value)
        {
            return base.Ne(column, value);
        }

        public new IConditionList Lt(string column, object value)
        {
            return base.Lt(column, value);
        }

        public new IConditionList Gt(string column, object value)
        {
            return base.Gt(column, value);
        }

        public new IConditionList Le(string column, object value)
        {
            return base.Le(column, value);
        }

        public new IConditionList Ge(string column, object value)
        {
            return base.Ge(column, value);
        }

        public new IConditionList In(string column, object[] values)
        {
            return base.In(column, values);
        }

        public new IConditionList Out(string column, object[] values)
        {
            return base.Out(column, values);
        }

        public new IConditionList Or(IConditionList list)
        {
            return base.Or(list);
        }

        public new IConditionList And(IConditionList list)
        {
            return base.And(list);
        }


        #endregion
    }


}
