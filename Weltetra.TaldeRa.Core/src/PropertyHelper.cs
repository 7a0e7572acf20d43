/*
 * Gets a member name from a lambda such as () => obj.Count or x => x.Name, so callers can name a
 * member without writing it as a string.
 */
using System;
using System.Linq.Expressions;

namespace Weltetra.TaldeRa.Core
{
	public static class PropertyHelper
	{
		public static string GetPropertyName(Expression<Func<object>> propertyExpression)
		{
			Expression body = propertyExpression.Body;

			return GetPropertyNameInternal(body);
		}

		public static string GetPropertyName<T>(Expression<Func<T, object>> propertyExpression)
		{
			Expression body = propertyExpression.Body;

			return GetPropertyNameInternal(body);
		}

		private static string GetPropertyNameInternal(Expression body)
		{
			MemberExpression memberExpressionBody = null;

			if (body is MemberExpression)
				memberExpressionBody = (MemberExpression)body;

			// The lambdas return object, so a value-type member arrives wrapped in a Convert node;
			// x => x.Id with an int Id is an example. Unwrapping that node gives the member
			// access.
			if (body is UnaryExpression)
			{
				var unExpressionBody = (UnaryExpression)body;

				if (unExpressionBody.Operand is MemberExpression)
					memberExpressionBody = (MemberExpression)unExpressionBody.Operand;
			}

			// Any other body throws, for example a method call or a constant. Any member access
			// passes, fields included.
			if (memberExpressionBody == null)
				throw new ArgumentException("The specified expression must represent access to a property.");

			return memberExpressionBody.Member.Name;
		}
	}
}
