/*
 * Turns the expression tree built by RqlParser into a list of condition objects of type T.
 * CreateConditionList creates one T per group under the root, SetterCall fills a property from
 * each attribute-value pair and records that pair's comparison operator on the entity, and
 * StringToAnything converts the value text to the property's type. Entity metadata from the
 * registered IWSMetaInfoCacheService decides which properties may be set, together with reflection
 * on T.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.ServiceModel;

using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;

namespace Weltetra.WSFramework.Svc.Rest
{
	/// <exclude/>
	public class RqlHelper
	{     
		/// <exclude/>
		///    "((firstName=Bob~lastName=Black))" 
		/// or "((firstName=Bob~lastName=Black),(firstName=Jack~lastName=White))"
		public static List<T> CreateConditionList<T>(RqlParser.Expr expr)
		{
			List<T> conditionList = new List<T>();
			// The parser's root holds the outer wrapping group as its first item, and that group's
			// children are the query's groups. For "((a=1)|(b=2))" the wrapper has two children,
			// giving two condition objects.
			RqlParser.Expr rootExpr = (RqlParser.Expr)expr.data[0];
			foreach (object item in rootExpr.data)
			{
				try
				{
					RqlParser.Expr exprChild = (RqlParser.Expr)item;
					if (exprChild.data.Count() == 0)
					{
						// Groups without data, such as empty parentheses, are skipped and produce no
						// condition.
						continue;
					}

					// Invokes the first public constructor that reflection returns with no
					// arguments, so that constructor must take no parameters.
					T conditionClass = (T)typeof(T).GetConstructors()[0].Invoke(null);
					// An And group holds one child Expr per attribute-value pair, each with its
					// own operator; any other group is itself a single pair whose data holds the
					// name at index 0 and the value text at index 1.
					if (exprChild._operator == SqlOperatorEnum.And)
					{
						foreach (RqlParser.Expr exprOfComplex in exprChild.data)
						{
							SetterCall(conditionClass, (string) exprOfComplex.data[0], (string) exprOfComplex.data[1], exprOfComplex._operator);
						}
					}
					else
					{
						SetterCall(conditionClass, (string) exprChild.data[0], (string) exprChild.data[1], exprChild._operator);
					}

					conditionList.Add(conditionClass);
				}
				catch (Exception e)
				{
					// Any failure is rethrown as a plain Exception carrying only the message, so
					// callers see neither the original exception type nor an inner exception.
					throw new Exception(e.Message);
				}
			}
			return conditionList;
		}

		private static void SetterCall(object target, String fieldName, String valueString, string _operator)
		{
			Type type = target.GetType();
			// GetProperty matches the name case-sensitively; the property must be found both here
			// and in the entity metadata, otherwise ArgumentException is thrown below.
			PropertyInfo propertyInfo = type.GetProperty(fieldName);
			IWSMetaInfoCacheService ms = ((IComponentAPI)ComponentRegistryStorage.Instance).GetService<IWSMetaInfoCacheService>();
			ITypeMetaInfo metaInfo = ms.GetMetaInfo(target.GetType());
			IPropertyMetaInfo propertyMetaInfo = metaInfo.GetPropertyMetaInfo(fieldName);
			
			if (propertyInfo != null && propertyMetaInfo != null)
			{
				object value = StringToAnything(valueString, propertyInfo.PropertyType);
				propertyInfo.SetValue(target, value, null);
				// Relies on the target deriving from CommonEntityBase, which records the operator
				// under the property's metadata name.
				CommonEntityBase cEntity = target as CommonEntityBase;
				cEntity.SetOperator(propertyMetaInfo.Name, new SqlOperatorEnum(_operator));
			}
			else
			{
				throw new ArgumentException("Property with name \"" + fieldName + "\" was not found on class " + target);
			}
		}

		/// <summary>
		/// Picks a conversion by exact match on the target type. Non-nullable types use Parse and
		/// throw on bad text; nullable types use TryParse and give null instead. Double, decimal
		/// and float use the invariant culture, while integers, booleans and dates use the current
		/// culture. For double?, "3.5" gives 3.5 and "abc" gives null; for int, "abc" throws.
		/// </summary>
		private static object StringToAnything(String valueString, Type classType)
		{
			try
			{
				if (typeof (String) == classType)
				{
					return valueString;
				}
				if (typeof (Boolean) == classType)
				{
					return Boolean.Parse(valueString);
				}
				if (typeof (Int16) == classType)
				{
					return Int16.Parse(valueString);
				}
				if (typeof (Int32) == classType)
				{
					return Int32.Parse(valueString);
				}
				if (typeof (Double) == classType)
				{
					return Double.Parse(valueString, CultureInfo.InvariantCulture);
				}
				if (typeof (Int64) == classType)
				{
					return Int64.Parse(valueString);
				}
				if (typeof (Decimal) == classType)
				{
					return Decimal.Parse(valueString, CultureInfo.InvariantCulture);
				}
				if (typeof (Single) == classType)
				{
					return Single.Parse(valueString, CultureInfo.InvariantCulture);
				}
				if (typeof (DateTime) == classType)
				{
					return DateTime.Parse(valueString);
				}
				if (typeof (bool?) == classType)
				{
					bool result;
					return Boolean.TryParse(valueString, out result) ? (bool?) result : null;
				}
				if (typeof (Nullable<Int16>) == classType)
				{
					Int16 result;
					return Int16.TryParse(valueString, out result) ? (Nullable<Int16>) result : null;
				}
				if (typeof (Nullable<Int32>) == classType)
				{
					Int32 result;
					return Int32.TryParse(valueString, out result) ? (Nullable<Int32>) result : null;
				}
				if (typeof (Nullable<Double>) == classType)
				{
					Double result;
					return Double.TryParse(valueString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result) ? (Nullable<Double>) result : null;
				}
				if (typeof (Nullable<Int64>) == classType)
				{
					Int64 result;
					return Int64.TryParse(valueString, out result) ? (Nullable<Int64>) result : null;
				}
				if (typeof (Nullable<Decimal>) == classType)
				{
					Decimal result;
					return Decimal.TryParse(valueString, NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? (Nullable<Decimal>) result : null;
				}
				if (typeof (Nullable<Single>) == classType)
				{
					Single result;
					return Single.TryParse(valueString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result) ? (Nullable<Single>) result : null;
				}
				if (typeof (Nullable<DateTime>) == classType)
				{
					DateTime result;
					return DateTime.TryParse(valueString, out result) ? (Nullable<DateTime>) result : null;
				}
				// This ArgumentException is itself caught below and wrapped, so every failure
				// reaches the caller as "Can't convert string to ..." with the cause as inner
				// exception.
				throw new ArgumentException("Unsupported type of class: " + classType);
			}
			catch (Exception e)
			{
				throw new ArgumentException("Can't convert string to " + classType, e);
			}
		}
	}
}
