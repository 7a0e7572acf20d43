/*
 * Decides which public properties of a graph element type are business properties and reads their
 * values. NonBusinessProperty excludes a property, BusinessProperty may give it a display name,
 * and marking both is an error. GraphElmDesc resolves each property through the type's
 * TypeAccessor and keeps the descriptors that GraphElmPropertyDesc.TryCreate returns; each
 * descriptor later reads values from instances through its PropertyAccessor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Weltetra.TaldeRa.Core;
using Weltetra.TaldeRa.Core.Reflection;
using Weltetra.TaldeRa.Core.Tools;

namespace Weltetra.TaldeRa.Core.GraphDom
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class BusinessPropertyAttribute : Attribute
    {
        /// <summary>
        /// Leaves DisplayName null, so the descriptor falls back to the property name.
        /// </summary>
        public BusinessPropertyAttribute()
        {
        }
        /// <summary>
        /// Rejects null, empty and whitespace-only names.
        /// </summary>
        public BusinessPropertyAttribute(string displayName)
        {
            if (displayName == null)
                throw new ArgumentNullException("displayName");

            if (String.IsNullOrWhiteSpace(displayName))
                throw new ArgumentException("name is empty or contains only whitespaces");

            DisplayName = displayName;
        }

        public String DisplayName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class NonBusinessPropertyAttribute: Attribute
    {
        public NonBusinessPropertyAttribute()
        {
        }
    }

    public class GraphElmDesc : IGraphElmDesc
    {
        #region IGraphElmDesc members

        public ReadOnlyCollection<IGraphElmPropertyDesc> BusinessProperties { get { return mBusinessProperties; } }

        #endregion
        #region implementation

        /// <summary>
        /// GetProperties() with no flags yields public instance and static properties; each is
        /// resolved by name, and null results, the non-business properties, are dropped.
        /// </summary>
        public GraphElmDesc(Type graphElmType)
        {
            if (null == graphElmType)
                throw new ArgumentNullException("graphElmType");

            TypeAccessor typeAccessor = TypeAccessorProvider.GetTypeAccessor(graphElmType);
            var graphElmPropertyDescs = new List<IGraphElmPropertyDesc>();
            foreach (PropertyInfo propertyInfo in graphElmType.GetProperties())
            {
                var graphElmPropertyDesc = GraphElmPropertyDesc.TryCreate(typeAccessor, propertyInfo.Name);
                if (null != graphElmPropertyDesc)
                    graphElmPropertyDescs.Add(graphElmPropertyDesc);
            }
            mBusinessProperties = new ReadOnlyCollection<IGraphElmPropertyDesc>(graphElmPropertyDescs);
        }

        #endregion
        #region private

        private ReadOnlyCollection<IGraphElmPropertyDesc> mBusinessProperties;
        #endregion
    }

    public class GraphElmPropertyDesc : IGraphElmPropertyDesc
    {
        #region IGraphElmPropertyDesc members

        public Type Type { get; private set; }

        public String Name { get; private set; }

        public String DsiplayName { get; private set; }

        #endregion
        #region convenience methods

        /// <summary>
        /// Returns null for a property marked NonBusinessProperty, throws when both attributes are
        /// present, and otherwise builds a descriptor. The lookups pass inherit true, so a marking
        /// on an overridden base property also counts.
        /// </summary>
        public static GraphElmPropertyDesc TryCreate(TypeAccessor typeAccessor, String propertyName)
        {
            if (typeAccessor == null)
                throw new ArgumentNullException("typeAccessor");

            if (propertyName == null)
                throw new ArgumentNullException("propertyName");

            if (String.IsNullOrWhiteSpace(propertyName))
                throw new ArgumentException("propertyName is empty or contains only whitespaces");

            PropertyAccessor propertyAccessor = typeAccessor.GetPropertyAccessor(propertyName);

            PropertyInfo propertyInfo = propertyAccessor.PropertyInfo;
            BusinessPropertyAttribute businessPropertyAttribute = 
                (BusinessPropertyAttribute)Attribute.GetCustomAttribute(propertyInfo, typeof(BusinessPropertyAttribute), true);

            NonBusinessPropertyAttribute nonBusinessPropertyAttribute = 
                (NonBusinessPropertyAttribute)Attribute.GetCustomAttribute(propertyInfo, typeof(NonBusinessPropertyAttribute), true);

            if (businessPropertyAttribute != null && nonBusinessPropertyAttribute != null)
                throw new Exception(String.Format("It is not allowed to define BusinessPropertyAttribute and NonBusinessPropertyAttribute at a same time (Type:'{0}', Property:'{1}')",
                    typeAccessor.Type.FullName, propertyName));

            if (nonBusinessPropertyAttribute == null)
            {
                var gpd = new GraphElmPropertyDesc();
                gpd.mPropertyAccessor = propertyAccessor;
                gpd.Type = propertyAccessor.PropertyInfo.PropertyType;
                gpd.Name = propertyAccessor.PropertyInfo.Name;
                // Example: [BusinessProperty("Full name")] on Name gives DsiplayName "Full name";
                // with no attribute, or one whose DisplayName is null or empty, it is "Name".
                gpd.DsiplayName = (businessPropertyAttribute != null && !String.IsNullOrEmpty(businessPropertyAttribute.DisplayName))
                    ? businessPropertyAttribute.DisplayName : gpd.Name;
                return gpd;
            }
            else
            {
                return null;
            }
        }
        #endregion
        #region object members

        public override String ToString()
        {
            return Name;
        }

        #endregion
        #region publics

        /// <summary>
        /// Reads through the PropertyAccessor captured in TryCreate.
        /// </summary>
        public virtual Object GetValue(Object obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return mPropertyAccessor.GetValue(obj);
        }

        /// <summary>
        /// Null stays null and strings are returned as they are. Sequences of reference-type
        /// elements match IEnumerable&lt;object&gt; by covariance and are joined, e.g. a
        /// List&lt;string&gt; of "a" and "b" gives "a, b"; a List&lt;int&gt; does not match and
        /// falls through to ToString.
        /// </summary>
        public virtual string GetValueAsString(object obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            Object value = GetValue(obj);
            if (value == null)
                return null;

            if (value is string)
                return (string)value;

            if (value is IEnumerable<object>)
                return String.Join(", ", (IEnumerable<object>)value);

            return value.ToString();
        }
        #endregion
        #region implementation

        /// <summary>
        /// Private so that instances come only from TryCreate, which sets every property.
        /// </summary>
        private GraphElmPropertyDesc()
        {
        }

        private PropertyAccessor mPropertyAccessor;
        #endregion
    }
}
