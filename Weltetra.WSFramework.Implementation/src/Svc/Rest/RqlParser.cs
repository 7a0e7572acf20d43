/*
 * Parses the query part of a URL into a tree of Expr nodes and hands it to RqlHelper to build
 * condition objects. Parse takes the text after the first '?'; ParseQuery runs three structural
 * checks and then parseQuerryInternal, which recursively creates one Expr per parenthesis pair and
 * passes the text inside it to ProcessData. ProcessData sets the node's operator and splits
 * compound text into child nodes or a name-value pair, throwing on text it cannot place. The
 * parser keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Weltetra.WSFramework.Entity;

namespace Weltetra.WSFramework.Svc.Rest
{
	/// <exclude/>
	public class RqlParser
	{
		/// <exclude/>
		public List<T> Parse<T>(string url)
		{
			List<T> conditionClassList = new List<T>();
			// A URL with no '?' or nothing after it yields an empty list without parsing; the
			// query is everything after the first '?'.
			if (url.Contains("?"))
			{
				string querry = url.Substring(url.IndexOf('?') + 1);
				if (querry != string.Empty)
				{
					Expr expr = ParseQuery(querry);
						
					conditionClassList = RqlHelper.CreateConditionList<T>(expr);
				}
			}
			return conditionClassList;
		}

		private Expr ParseQuery(string querry)
		{
			char[] array = querry.ToCharArray();
			// isDNF assumes the outer pair of parentheses, which isWrapped checks next, and only
			// the last check catches unbalanced counts.
			if (!isDNF(array))
			{
				throw new Exception("Expression: '" + querry + "' is not in Disjunctive Normal Form (DNF).");
			}

			if (!isWrapped(array))
			{
				throw new Exception("Expression: '" + querry + "' is not wrapped by parentheses.");
			}

			if (!isValidParenthesis(array))
			{
				throw new Exception("Expression: '" + querry + "' contains invalid number of parentheses.");
			}

			Expr rootExpr = new Expr();
			rootExpr._operator = SqlOperatorEnum.And;
			parseQuerryInternal(array, 0, rootExpr);
			return rootExpr;
		}

		// is the expression in Disjunctive Normal Form (DNF).
		private bool isDNF(char[] array)
		{
			int leftParentCount = 0;
			int argInOrCount = 0;
			char operatorOr = '|';
			for (int i = 1; i < array.Length - 1; i++)
			{
				if (leftParentCount < 0)
				{
					return false;
				}

				if ('(' == array[i])
				{
					leftParentCount++;
				}

				if (')' == array[i])
				{
					leftParentCount--;
				}

				if (leftParentCount == 0 && array[i] != '(' && array[i] != ')' && array[i] != operatorOr)
				{
					return false;
				}

				if (leftParentCount == 0)
				{
					argInOrCount++;
				}
				else if (argInOrCount == 1)
				{
					return false;
				}
				else
				{
					argInOrCount = 0;
				}
			}
			return true;
		}

		private bool isWrapped(char[] array)
		{
			if (array[0] == '(' && array[array.Length - 1] == ')')
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// A negative depth is seen at the start of the next character; a dip on the final
		/// character is caught instead by the nonzero end check.
		/// </summary>
		private bool isValidParenthesis(char[] array)
		{
			int leftParentCount = 0;
			for (int i = 0; i < array.Length; i++)
			{
				if (leftParentCount < 0)
				{
					return false;
				}

				if ('(' == array[i])
				{
					leftParentCount++;
				}

				if (')' == array[i])
				{
					leftParentCount--;
				}
			}

			if (leftParentCount != 0)
			{
				return false;
			}
			return leftParentCount == 0;
		}

		/// <summary>
		/// Returns the index of the ')' closing this group, so the caller's loop resumes after it.
		/// Text on both sides of nested groups collects in one builder: for "(x(y)z)" the outer
		/// node gets "xz" and the inner "y". The final return of 0 is reached only by the top-level
		/// call, whose result ParseQuery ignores.
		/// </summary>
		private int parseQuerryInternal(char[] array, int startIdx, Expr parent)
		{
			StringBuilder data = new StringBuilder();
			for (int i = startIdx; i < array.Length; i++)
			{
				if ('(' == array[i])
				{
					Expr expr = new Expr();
					parent.data.Add(expr);
					i = parseQuerryInternal(array, i + 1, expr);
				}
				else if (')' == array[i])
				{
					ProcessData(parent, data.ToString());
					return i;
				}
				else
				{
					data.Append(array[i]);
				}
			}
			return 0;
		}


		/// <summary>
		/// Tests run in order: empty text or a leading And or Or marks a grouping node; text
		/// containing And or Or is split and each part becomes a child processed recursively;
		/// otherwise the first comparison family found decides, with GreaterEqual tested before
		/// GreaterThan, LowerEqual before LowerThan, and Like and Not before Equal.
		/// </summary>
		private void ProcessData(Expr obj, String s)
		{
			int count;
			// Empty text comes from a group containing only subgroups, such as the outer wrapper;
			// it becomes an And node with no data of its own.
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

			else if (s.Contains(SqlOperatorEnum.And))
			{
				obj._operator = SqlOperatorEnum.And;
				// Empty entries are kept, so each piece, even an empty one, becomes a child node.
				ComplexListAdd(obj, s.Split(new[] {SqlOperatorEnum.And}, StringSplitOptions.None));
			}

			else if (s.Contains(SqlOperatorEnum.Or) )
			{
				obj._operator = SqlOperatorEnum.Or;
				ComplexListAdd(obj, s.Split(new []{SqlOperatorEnum.Or}, StringSplitOptions.None));
			}

			else if (s.Contains(SqlOperatorEnum.GreaterThan))
			{
				// A comparison that fails the pattern check adds nothing and sets no operator, which
				// is refused below.
				if (isValidForm(s))
				{
					if (s.Contains(SqlOperatorEnum.GreaterEqual))
					{
						obj._operator = SqlOperatorEnum.GreaterEqual;
						String[] split = s.Split(new[] {SqlOperatorEnum.GreaterEqual}, StringSplitOptions.None);
						// Only the first two split pieces are kept, the attribute name before the
						// operator and the value after it.
						obj.data.Add(split[0]);
						obj.data.Add(split[1]);
					}
					else
					{
						obj._operator = SqlOperatorEnum.GreaterThan;
						String[] split = s.Split(new[] {SqlOperatorEnum.GreaterThan}, StringSplitOptions.None);
						obj.data.Add(split[0]);
						obj.data.Add(split[1]);
					}
				}
			}

			else if (s.Contains(SqlOperatorEnum.LowerThan))
			{
				if (isValidForm(s))
				{
					if (s.Contains(SqlOperatorEnum.LowerEqual))
					{
						obj._operator = SqlOperatorEnum.LowerEqual;
						String[] split = s.Split(new[] {SqlOperatorEnum.LowerEqual}, StringSplitOptions.None);
						obj.data.Add(split[0]);
						obj.data.Add(split[1]);
					}
					else
					{
						obj._operator = SqlOperatorEnum.LowerThan;
						String[] split = s.Split(new[] {SqlOperatorEnum.LowerThan}, StringSplitOptions.None);
						obj.data.Add(split[0]);
						obj.data.Add(split[1]);
					}
				}
			}

			else if (s.Contains(SqlOperatorEnum.Equal))
			{
				if (isValidForm(s))
				{
					if (s.Contains(SqlOperatorEnum.Like))
					{
						obj._operator = SqlOperatorEnum.Like;
						String[] split = s.Split(new[] {SqlOperatorEnum.Like}, StringSplitOptions.None);
						obj.data.Add(split[0]);
						obj.data.Add(split[1]);
					}
					else if (s.Contains(SqlOperatorEnum.Not))
					{
						obj._operator = SqlOperatorEnum.Not;
						String[] split = s.Split(new[] {SqlOperatorEnum.Not}, StringSplitOptions.None);
						obj.data.Add(split[0]);
						obj.data.Add(split[1]);
					}
					else
					{
						obj._operator = SqlOperatorEnum.Equal;
						String[] split = s.Split(new[] {SqlOperatorEnum.Equal}, StringSplitOptions.None);
						obj.data.Add(split[0]);
						obj.data.Add(split[1]);
					}
				}
			}

			else
			{
				throw new Exception("Incorrect form of expression: '" + s + "'. Correct form is: 'attribute=value'.");
			}

			if (obj._operator == null)
			{
				throw new Exception("Incorrect form of expression: '" + s + "'. Correct form is: 'attribute=value'.");
			}

			// For a node whose children are Exprs, each child's first item is its attribute name,
			// and a name may appear only once in a group.
			if ((count = obj.data.Count()) > 0)
			{
				Object x = obj.data[0];
				if (x is Expr)
				{
					if (isMultipleAttributes(obj))
					{
						throw new Exception("Multiple attributes in Expression.");
					}
				}
			}
		}

		// process --And, Or
		private void ComplexListAdd(Expr obj, string[] split)
		{
			foreach (string str in split)
			{
				Expr expr = new Expr();
				this.ProcessData(expr, str);
				obj.data.Add(expr);
			}
		}

		// check if i.e. "((firstName=Bob~lastName=Black|firstName=Jack~lastName=White))" is in valid form {attribute=value} like number_of_elements=10
		private bool isValidForm(string s)
		{
			// Regex.Match is not anchored, so any matching substring is enough: "price>=10"
			// passes, while "name=" fails because the value needs at least one allowed character.
			String regex = @"[a-zA-Z0-9]+([=><]{1}|>=|<=|~=)[a-zA-Z0-9_+:%-]+";
			Match match = Regex.Match(s, regex);
			if (match.Success)
			{
				return true;
			}

			return false;
		}

		// check if there are multiple identical attributes, not allowed i.e. "(firstName=Bob&lastName>=Black)&(firstName=Jack&lastName<=White)"
		private bool isMultipleAttributes(Expr e)
		{
			HashSet<String> fieldNameSet = new HashSet<String>();
			foreach (Expr expr in e.data)
			{
				String s = (String) expr.data[0];
				if (fieldNameSet.Contains(s))
				{
					return true;
				}
				fieldNameSet.Add(s);
			}
			return false;
		}

		/// <exclude/>
		public class Expr
		{
			/// <summary>
			/// Null until ProcessData sets it; data then holds either child Exprs or two strings,
			/// the attribute name and the value text.
			/// </summary>
			public string _operator;

			public override String ToString()
			{
				return "{Obj operator=" + this._operator + ", data=" + this.data + "}";
			}

			public List<object> data = new List<object>();
		}
	}
}
