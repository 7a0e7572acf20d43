/*
 * A node of a query-term tree: an operator name, an ordered list of arguments that may be nested
 * terms or plain values, and a link to the enclosing term.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Text;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest.RqlBuilder
{
    public class Term : ITerm
    {
        string name;
        LinkedList<object> args;        
        Term parent;

        /// <summary>
        /// A new term is an empty "and".
        /// </summary>
        public Term()
        {
            this.name = "and";
            this.args = new LinkedList<object>();
        }

        /// <summary>
        /// Renders name(arg1,arg2,...) using each argument's ToString. For example, "and" with args
        /// x and a nested eq(a,1) gives "and(x,eq(a,1))". The trailing comma is cut only when there
        /// are arguments, so an empty term prints "and()".
        /// </summary>
        public override string ToString()
        {
            var result = new StringBuilder();
            result.Append(this.Name).Append('(');
            var enumerator = this.args.GetEnumerator();
            while (enumerator.MoveNext())
            {
                result.Append(enumerator.Current).Append(',');
            }

            if (0 != args.Count)
            {
                result.Length = result.Length - 1;
            }

            result.Append(')');
            return result.ToString();
        }

        /// <summary>
        /// Returns the name of the first argument when it is a nested term, and null when there are
        /// no arguments or the first one is a plain value.
        /// </summary>
        public string GetArgOperator()
        {
            if (0 == this.args.Count)
            {
                return null;
            }

            var firstArg = this.args.ElementAt(0);
            if (!(firstArg is Term))
            {
                return null;
            }

            return ((Term)firstArg).Name;
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public LinkedList<object> Args
        {
            get
            {
                return args;
            }

            set
            {
                args = value;
            }
        }

        public ITerm Parent
        {
            get
            {
                return parent;
            }

            // A parent that is not a Term is stored as null.
            set
            {
                parent = value as Term;
            }
        }
    }
}
