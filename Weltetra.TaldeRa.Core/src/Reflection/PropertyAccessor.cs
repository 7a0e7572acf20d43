/*
 * Compiles, once per property, delegates that read and write the property through arguments typed
 * as object, so each get or set is a direct delegate call instead of a reflection invoke. The
 * constructor builds the expression trees, and GetValue and SetValue only check their arguments
 * and call the stored delegates. An indexed property gets no delegates, so both calls throw
 * InvalidOperationException for it.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Weltetra.TaldeRa.Core.Reflection
{
	public class PropertyAccessor
	{
		public PropertyInfo PropertyInfo { get; private set; }

		public bool CanSetValue
		{
			// This is false for a property with no setter and for an indexed property.
			get { return (mValueSetter != null); }
		}
		private ValueGetter mValueGetter;
		private ValueSetter mValueSetter;

		private delegate object ValueGetter(object obj);
		private delegate void ValueSetter(object obj, object value);

		public PropertyAccessor(PropertyInfo propertyInfo)
		{
			if (null == propertyInfo)
			{
				throw new ArgumentNullException("propertyInfo");
			}

			PropertyInfo = propertyInfo;

			var declaringType = propertyInfo.DeclaringType;
			var objParam = Expression.Parameter(typeof(object), "obj");
			var valueParam = Expression.Parameter(typeof(object), "value");
			var convertedValueExpr = Expression.Convert(valueParam, propertyInfo.PropertyType);
			// These casts run on every call: obj is cast to the declaring type and value to the
			// property type. An object of an unrelated type, or a null value for a value-type
			// property, therefore fails at call time, not here.
			var convertedObjExpr = Expression.Convert(objParam, declaringType);

			if (propertyInfo.GetIndexParameters().Length == 0)
			{
				var propertyExpr = Expression.Property(convertedObjExpr, propertyInfo);
				if (propertyInfo.CanRead)
				{
					// Value-type results are boxed, so an int 5 comes back as an object holding 5.
					// A property with no getter leaves mValueGetter null.
					mValueGetter = Expression.Lambda<ValueGetter>(Expression.Convert(propertyExpr, typeof(object)), objParam).Compile();
				}
				if (propertyInfo.CanWrite)
				{
					mValueSetter = Expression.Lambda<ValueSetter>(Expression.Assign(propertyExpr, convertedValueExpr), objParam, valueParam).Compile();
				}
			}
		}

		public object GetValue(object obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			if (mValueGetter == null)
			{
				throw new InvalidOperationException("The property cannot be read.");
			}
			// obj must be an instance of the declaring type or a type derived from it, or the
			// compiled cast throws.
			return mValueGetter(obj);
		}
		public void SetValue(object obj, object value)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			if (!CanSetValue)
			{
				throw new InvalidOperationException("The property is read-only. Check the CanSetValue property.");
			}
			mValueSetter(obj, value);
		}
		
		public override string ToString()
		{
			return string.Format("{0} {1}", PropertyInfo.PropertyType.FullName, PropertyInfo.Name);
		}
	}
}
