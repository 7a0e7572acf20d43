/*
 * Builds an RQL query as a tree of Term nodes and prints it back as text. Comparison methods
 * append a leaf term such as eq(column,value) under topTerm, while Or and And attach the top term
 * of a separate ConditionList as a child, so nested lists give nested groups. The self-referencing
 * type parameter lets every fluent method return the concrete builder. A subclass has to assign
 * topTerm before any condition is added, because every method appends to its Args.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest.RqlBuilder
{
    public abstract class AbstractRqlBuilder<T> : IAbstractRql<T> where T : AbstractRqlBuilder<T>
    {
        /// <summary>
        /// Operators whose second argument is a list, printed as an inner parenthesised group.
        /// </summary>
        private List<string> arrayOperator = new List<string>() { "in", "out" };
        protected Term topTerm;

        public Term TopTerm
        {
            get
            {
                return topTerm;
            }
        }

        /// <summary>
        /// Each value becomes its own argument, in order; the term is linked to topTerm in both
        /// directions and returned.
        /// </summary>
        protected Term CreateTerm(string type, params Object[] values)
        {
            Term t = new Term();
            t.Name = type;
            foreach (var item in values)
            {
                t.Args.AddLast(item);
            }
            t.Parent = topTerm;
            topTerm.Args.AddLast(t);
            return t;
        }

        /// <summary>
        /// Builds the shape used by in and out: the column first, then one unnamed term holding all
        /// values. For In("id", new object[]{1,2}) the tree prints as in(id,(1,2)).
        /// </summary>
        protected void CreateTerm(string type, string column, Object[] values)
        {
            Term t = new Term();
            t.Name = type;
            t.Args.AddLast(column);

            Term t2 = new Term();
            t2.Name = "";
            t.Args.AddLast(t2);

            foreach (var item in values)
            {
                t2.Args.AddLast(item);
            }
            t.Parent = topTerm;
            topTerm.Args.AddLast(t);
        }

        protected void AddCondition(string type, string column, Object value)
        {
            // The array binds to the params parameter, so the term gets exactly two arguments,
            // column then value.
            CreateTerm(type, new Object[] { column, value });
        }

        protected void AddCondition(string type, string column, Object[] values)
        {
            CreateTerm(type, column, values);
        }

        protected StringBuilder TermToString(Term t)
        {
            StringBuilder sb = new StringBuilder();
            WriteStack(sb, t.Name, t.Args);
            return sb;
        }

        /// <summary>
        /// Prints name(arg,arg,...) with commas only between arguments, recursing into child terms;
        /// plain values are written through their ToString, unquoted. Trace for in(id,(1,2)):
        /// "in(", then "id,(", then "1,2", the inner ")" and finally the outer ")".
        /// </summary>
        private void WriteStack(StringBuilder sb, String type, LinkedList<Object> stack)
        {
            bool first = true;
            sb.Append(type).Append("(");
            // Only the first two arguments are read here, so in and out terms must have the
            // column-plus-group shape.
            if (arrayOperator.Contains(type))
            {
                sb.Append(stack.ElementAt(0)).Append(",(");
                foreach (var item in ((Term)stack.ElementAt(1)).Args)
                {
                    if (!first)
                    {
                        sb.Append(",");
                    }
                    else
                    {
                        first = false;
                    }
                    if (item is Term)
                    {
                        sb.Append(TermToString((Term)item));
                    }
                    else
                    {
                        sb.Append(item);
                    }
                }
                sb.Append(")");
            }
            else
            {
                foreach (var item in stack)
                {
                    if (!first)
                    {
                        sb.Append(",");
                    }
                    else
                    {
                        first = false;
                    }
                    if (item is Term)
                    {
                        sb.Append(TermToString(((Term)item)));
                    }
                    else
                    {
                        sb.Append(item);
                    }
                }
            }
            sb.Append(")");
        }

        protected void AddConditionList(IConditionList list)
        {
            // The list must be a ConditionList; any other IConditionList makes the as-cast yield
            // null and this line throw.
            topTerm.Args.AddLast((list as ConditionList).topTerm);
            (list as ConditionList).topTerm.Parent = topTerm;
        }

        public T Eq(string column, Object value)
        {
            AddCondition("eq", column, value);
            return (T)this;
        }

        public T Ne(string column, Object value)
        {
            AddCondition("ne", column, value);
            return (T)this;
        }

        public T Lt(string column, Object value)
        {
            AddCondition("lt", column, value);
            return (T)this;
        }

        public T Gt(string column, Object value)
        {
            AddCondition("gt", column, value);
            return (T)this;
        }

        public T Le(string column, Object value)
        {
            AddCondition("le", column, value);
            return (T)this;
        }

        public T Ge(string column, Object value)
        {
            AddCondition("ge", column, value);
            return (T)this;
        }

        public T In(string column, Object[] values)
        {
            AddCondition("in", column, values);
            return (T)this;
        }

        public T Out(string column, Object[] values)
        {
            AddCondition("out", column, values);
            return (T)this;
        }

        /// <summary>
        /// The name is set on the passed list itself, so its own terms become the arguments of
        /// or(...); e.g. Or(new ConditionList().Eq("a",1).Eq("b",2)) adds or(eq(a,1),eq(b,2)).
        /// </summary>
        public T Or(IConditionList list)
        {
            (list as ConditionList).topTerm.Name = "or";
            AddConditionList(list);
            return (T)this;
        }

        public T And(IConditionList list)
        {
            (list as ConditionList).topTerm.Name = "and";
            AddConditionList(list);
            return (T)this;
        }

    }
}
