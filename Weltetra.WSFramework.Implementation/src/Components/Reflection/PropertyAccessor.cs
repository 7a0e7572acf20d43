namespace Weltetra.WSFramework.Components.Reflection
{
    using System;
    using System.Linq.Expressions;
    using System.Reflection;
    using Weltetra.WSFramework.Interface;

    /// <summary> Provides an object property manipulation functions.
    /// </summary>
    public class PropertyAccessor : IPropertyAccessor
    {
        /// <summary>Gets the reflected type information.</summary>
        public PropertyInfo PropertyInfo { get; private set; }

        #region mGetter
        /// <summary>
        /// Typed delegates compiled once per property replace PropertyInfo.GetValue on every call.
        /// </summary>
        private delegate object ValueGetter(object obj);
        private ValueGetter mValueGetter;
        #endregion mGetter
        #region mSetter
        private delegate void ValueSetter(object obj, object value);
        private ValueSetter mValueSetter;
        #endregion mSetter

        /// <summary>Initializes a new instance.</summary>
        /// <param name="propertyInfo">Property metadata.</param>
        public PropertyAccessor(PropertyInfo propertyInfo)
        {
            // All expression building happens here; only the accessors the property supports
            // (readable, writable) are built.
            if (null == propertyInfo)
                throw new ArgumentNullException("propertyInfo");

            this.PropertyInfo = propertyInfo;

            Type objectType = propertyInfo.DeclaringType;
            ParameterExpression pObject = Expression.Parameter(typeof(object), "obj"); // the 'object'; parameter
            ParameterExpression pValue = Expression.Parameter(typeof(object), "value"); // the 'value'; parameter
            // Unboxes or casts the incoming value; a value of the wrong type makes the setter
            // throw InvalidCastException.
            UnaryExpression valueAsType = Expression.Convert(pValue, propertyInfo.PropertyType);  // 'value' as correct type
            // Static properties are not handled: the property expression always binds to a cast
            // instance.
            UnaryExpression instanceAsType = Expression.Convert(pObject, objectType); // 'obj as correct type
            MemberExpression internalProperty = Expression.Property(instanceAsType, propertyInfo); // access the property

            // setter
            if (propertyInfo.CanWrite)
                mValueSetter = Expression.Lambda<ValueSetter>(Expression.Assign(internalProperty, valueAsType), pObject, pValue).Compile();

            // getter
            if (propertyInfo.CanRead)
                mValueGetter = Expression.Lambda<ValueGetter>(Expression.Convert(internalProperty, typeof(object)), pObject).Compile();
        }

        /// <summary>Gets an object property value using dynamically build lambda.</summary>
        /// <param name="obj">Object providing the property value.</param>
        /// <returns>Property value.</returns>
        public object GetValue(object obj)
        {
            // Rejected here, because the compiled cast would otherwise fail with a less clear
            // error.
            if (obj == null)
                throw new ArgumentNullException("obj");
            return mValueGetter(obj);
        }

        /// <summary>Sets an object property value using dynamically build lambda.</summary>
        /// <param name="obj">Object having the property.</param>
        /// <param name="value">New property value.</param>
        public void SetValue(object obj, object value)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            // A null value passes through; for a value-type property the conversion then throws.
            mValueSetter(obj, value);
        }
    }
}
