/*
 * Parses a filter query in disjunctive normal form into a tree of Expr nodes, each holding an
 * operator string and a list of child nodes or operand strings. ParseQuery first runs three checks
 * on the raw characters (group layout, outer parentheses, balance) and throws a plain Exception
 * quoting the query if any fails. It then walks the characters recursively: each '(' opens a child
 * node, and at its ')' the group's collected text goes to ProcessData, which picks the operator
 * and adds operands.
 */
using System;
using System.Collections.Generic;
using Weltetra.WSFramework.Entity;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;

namespace Weltetra.WSFramework.Svc.Rest.RqlBuilder
{
    /// <summary>
    /// Operator and the public _operator field share one value; data starts empty and holds either
    /// child Expr nodes or the two operand strings of a comparison.
    /// </summary>
    public class Expr
    {
        public string _operator;

        public override string ToString()
        {
            return "{Obj operator=" + _operator + ", data=" + data + "}";
        }
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        public List<Object> Data
        {
            get { return data; }
            set { data = value; }
        }

        public List<Object> data = new List<Object>();
    }

    public class RqlToDnfParser
    {
        public Expr ParseQuery(string querry)
        {
            // A null query throws NullReferenceException here; an empty one passes the layout
            // check but fails with IndexOutOfRangeException in IsWrapped.
            char[] querryToArray = querry.ToCharArray();

            if (!_IsDNF(querryToArray))
            {
                throw new Exception("Expression: '" + querry + "' is not in Disjunctive Normal Form (DNF).");
            }

            if (!IsWrapped(querryToArray))
            {
                throw new Exception("Expression: '" + querry + "' is not wrapped by parentheses.");
            }

            if (!IsValidParenthesis(querryToArray))
            {
                throw new Exception("Expression: '" + querry + "' contains invalid number of parentheses.");
            }

            Expr result = new Expr();
            // Parsing starts at index 0, so the outer '(' becomes a child of the root, and the
            // root keeps the And set here because it is never passed to ProcessData.
            result._operator = SqlOperatorEnum.And;

            ParseQuerryInternal(querryToArray, 0, result);

            return result;
        }

        /// <summary>
        /// Scans only the characters inside the outer pair. At depth 0 only '(', ')' and '|' may
        /// appear, so "(a=1|b=2)" fails. andLevel counts depth-0 characters since a group closed; a
        /// group opening when it is exactly 1 means ')(' with no separator, so "((a=1)(b=2))" fails
        /// while "((a=1)|(b=2))" passes.
        /// </summary>
        private static bool _IsDNF(char[] array)
        {
            int unionLevel = 0;
            int andLevel = 0;

            char orOperator = '|';
            for (int i = 1; i < array.Length - 1; i++)
            {
                if (unionLevel < 0)
                {//not valid expression
                    return false;
                }
                if ('(' == array[i])
                {
                    unionLevel++;
                }
                if (')' == array[i])
                {
                    unionLevel--;
                }

                if (unionLevel == 0 && array[i] != '('
                    && array[i] != ')'
                    && array[i] != orOperator)
                {
                    return false; // attribute not in ( )
                }

                //check if there isn't more ands in row
                if (unionLevel == 0)
                {
                    andLevel++;
                }
                else
                {
                    if (andLevel == 1)
                    {
                        return false; // 2 ands in row
                    }
                    andLevel = 0;
                }
            }
            return true;
        }

        private bool IsWrapped(char[] array)
        {
            if (array[0] == '(' &&
                array[array.Length - 1] == ')')
            {
                return true;
            }
            return false;
        }

        private bool IsValidParenthesis(char[] array)
        {
            int parenthesesCount = 0;
            for (int i = 0; i < array.Length; i++)
            {
                // A negative count is caught on the next step; a final ')' that drives it
                // negative, as in "(a))", is caught by the zero test after the loop.
                if (parenthesesCount < 0)
                {//not valid expression
                    return false;
                }
                if ('(' == array[i])
                {
                    parenthesesCount++;
                }
                if (')' == array[i])
                {
                    parenthesesCount--;
                }
            }

            if (parenthesesCount != 0)
            {//not valid expression
                return false;
            }

            return parenthesesCount == 0;
        }

        /// <summary>
        /// Collects one group's own characters into s, skipping nested groups, and returns the
        /// index of its closing ')' so the caller resumes past it. For "((a=1)|(b=2))" the inner
        /// groups get "a=1" and "b=2" and the outer group gets just "|". It returns 0 only when the
        /// array ends without a closing ')', which happens at the root.
        /// </summary>
        private int ParseQuerryInternal(char[] array, int startIdx, Expr parent)
        {
            StringBuilder s = new StringBuilder();
            for (int i = startIdx; i < array.Length; i++)
            {
                if ('(' == array[i])
                {
                    Expr obj = new Expr();
                    parent.data.Add(obj);
                    i = ParseQuerryInternal(array, i + 1, obj);
                }
                else if (')' == array[i])
                {
                    ProcessData(parent, s.ToString());
                    return i;
                }
                else
                {
                    s.Append(array[i]);
                }
            }
            return 0;
        }

        /// <summary>
        /// Check order matters. Empty text, or text starting with the And marker, sets And with no
        /// operands. Text starting with Or sets Or. Text containing And or Or is split into child
        /// leaves. Only then are comparisons tried: GreaterEqual only inside the GreaterThan
        /// branch, LowerEqual inside LowerThan, and Like and Not inside Equal.
        /// </summary>
        private void ProcessData(Expr obj, string s)
        {
            if (s == string.Empty || s.StartsWith(SqlOperatorEnum.And))
            {
                obj._operator = SqlOperatorEnum.And;
                return;
            }
            if (s.StartsWith(SqlOperatorEnum.Or))
            {
                obj._operator = SqlOperatorEnum.Or;
                return;
            }


            if (s.Contains(SqlOperatorEnum.And))
            {
                obj._operator = SqlOperatorEnum.And;
                ComplexListAdd(obj, s.Split(new[] { SqlOperatorEnum.And }, StringSplitOptions.None));
                return;
            }
            if (s.Contains(SqlOperatorEnum.Or))
            {
                obj._operator = SqlOperatorEnum.Or;
                ComplexListAdd(obj, s.Split(new[] { SqlOperatorEnum.Or }, StringSplitOptions.None));
                return;
            }
            if (s.Contains(SqlOperatorEnum.GreaterThan))
            {
                if (IsValidForm(s))
                {
                    string[] strings;
                    if (s.Contains(SqlOperatorEnum.GreaterEqual))
                    {
                        obj._operator = SqlOperatorEnum.GreaterEqual;
                        strings = s.Split(new[] { SqlOperatorEnum.GreaterEqual }, StringSplitOptions.None);
                    }
                    else
                    {
                        obj._operator = SqlOperatorEnum.GreaterThan;
                        strings = s.Split(new[] { SqlOperatorEnum.GreaterThan }, StringSplitOptions.None);
                    }

                    // The text before the first occurrence of the operator becomes the attribute
                    // and the next piece becomes the value; any further pieces are dropped.
                    obj.data.Add(strings[0]);
                    obj.data.Add(strings[1]);
                }
            }
            else if (s.Contains(SqlOperatorEnum.LowerThan))
            {
                if (IsValidForm(s))
                {
                    string[] strings;
                    if (s.Contains(SqlOperatorEnum.LowerEqual))
                    {
                        obj._operator = SqlOperatorEnum.LowerEqual;
                        strings = s.Split(new[] { SqlOperatorEnum.LowerEqual }, StringSplitOptions.None);
                    }
                    else
                    {
                        obj._operator = SqlOperatorEnum.LowerThan;
                        strings = s.Split(new[] { SqlOperatorEnum.LowerThan }, StringSplitOptions.None);
                    }

                    obj.data.Add(strings[0]);
                    obj.data.Add(strings[1]);
                }
            }
            else if (s.Contains(SqlOperatorEnum.Equal))
            {
                if (IsValidForm(s))
                {
                    string[] strings;
                    if (s.Contains(SqlOperatorEnum.Like))
                    {
                        obj._operator = SqlOperatorEnum.Like;
                        strings = s.Split(new[] { SqlOperatorEnum.Like }, StringSplitOptions.None);
                    }
                    else if (s.Contains(SqlOperatorEnum.Not))
                    {
                        obj._operator = SqlOperatorEnum.Not;
                        strings = s.Split(new[] { SqlOperatorEnum.Not }, StringSplitOptions.None);
                    }
                    else
                    {
                        obj._operator = SqlOperatorEnum.Equal;
                        strings = s.Split(new[] { SqlOperatorEnum.Equal }, StringSplitOptions.None);
                    }

                    obj.data.Add(strings[0]);
                    obj.data.Add(strings[1]);
                }
            }
            else
            {
                throw new Exception("Incorrect form of expression: '" + s + "'. Correct form is: 'attribute=value'.");
            }

            // A comparison that fails IsValidForm leaves the new node's operator null, so it ends
            // up here.
            if (obj._operator == null)
            {
                throw new Exception("Incorrect form of expression: '" + s + "'. Correct form is: 'attribute=value'.");
            }

            if (obj.data.Count() > 0)
            {
                Object o = obj.data[0];
                if (o is Expr)
                {
                    if (CheckMultipleAttributes(obj))
                    {
                        throw new Exception("Multiple attributes in Expression.");
                    }
                }
            }
        }

        /// <summary>
        /// Each piece of an And/Or split becomes its own child node and goes back through
        /// ProcessData, so each piece is itself parsed as a comparison or throws.
        /// </summary>
        private void ComplexListAdd(Expr obj, string[] split)
        {
            foreach (var s in split)
            {
                Expr ex = new Expr();
                ProcessData(ex, s);
                obj.data.Add(ex);
            }
        }

        private bool IsValidForm(string s)
        {
            // The match is not anchored: text passes if any part of it is letters or digits, then
            // one of = > < (or >=, <=, ~=), then at least one value character; " -?" inside the
            // class is a range from space to '?'.
            if (Regex.Match(s, @"[a-zA-Z0-9]+([=><]{1}|>=|<=|~=)[a-zA-Z0-9_+:  -?!]+").Success)
            {

                return true;
            }
            return false;
        }

        /// <summary>
        /// True when two child nodes share the same first operand, as with children a=1 and a=2;
        /// every item in e.data must be an Expr whose first item is a string.
        /// </summary>
        private bool CheckMultipleAttributes(Expr e)
        {
            var set = new HashSet<string>();

            foreach (Expr obj in e.data)
            {
                string o = (string)obj.data[0];
                if (set.Contains(o))
                {
                    return true;
                }
                else
                {
                    set.Add(o);
                }
            }

            return false;
        }

        public static bool IsDnf(string query)
        {
            // Runs only the layout check from ParseQuery, without the wrapping or balance checks.
            char[] array = query.ToArray();

            return _IsDNF(array);
        }



    }


}
