/*
 * Emits HTML option tags from a list property of the bound object. Init reads four property names
 * from the placeholder parameters. Apply then reads the list, takes a value and a label from each
 * item, and marks as selected the item whose value equals the object's SelectBy property. Property
 * access goes through a shared accessor provider resolved from the component registry. Item values
 * and labels are HTML-encoded through the base class helpers.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Xhtml template placeholder for HTML option tags generation from object
    /// </summary>
    [Component]
    [XhtmlTemplatePlaceholder("Options")]
    public class OptionsXhtmlTemplatePlaceholder : BaseWsXhtmlTemplatePlaceholder
    {
        /// <summary>
        /// Name of the list property on the bound object; it comes from the "Property" parameter.
        /// </summary>
        public string mPropertyName;
        /// <summary>
        /// Name of the property on the bound object whose value picks the selected option.
        /// </summary>
        public string mSelectByPropertyName;
        /// <summary>
        /// Item property written into each option's value attribute.
        /// </summary>
        public string mItemValuePropertyName;
        /// <summary>
        /// Item property written as each option's visible text.
        /// </summary>
        public string mItemLabelPropertyName;


        #region IXhtmlTemplatePlaceholder Implementations

        /// <summary>
        /// Initialize placeholder
        /// </summary>
        /// <param name="xhtmlTemplate">XHTML template</param>
        /// <param name="parameters"></param>
        public override void Init(string xhtmlTemplate, Dictionary<string, string> parameters)
        {
            if (parameters == null)
                throw new System.ArgumentNullException("parameters");

            // Each of the four parameters is required; if one is missing, GetParamValue throws
            // KeyNotFoundException naming the parameter and this placeholder.
            mPropertyName = GetParamValue(parameters, "Property");
            mSelectByPropertyName = GetParamValue(parameters, "SelectBy");
            mItemValuePropertyName = GetParamValue(parameters, "ItemValueProperty");
            mItemLabelPropertyName = GetParamValue(parameters, "ItemLabelProperty");
        }

        /// <summary>
        /// Apply placeholder replacement strategy
        /// </summary>
        public override void Apply(object obj, ITypeMetaInfo objTypeMetaInfo, TextWriter output, XhtmlFormType formType)
        {
            if (obj == null)
            {
                throw new System.ArgumentNullException("obj");
            }

            if (output == null)
            {
                throw new System.ArgumentNullException("output");
            }

            IPropertyAccessor prop = PropertyAccessorProvider.GetPropertyAccessor(objTypeMetaInfo.ResolvedType, mPropertyName);
            // The element type is worked out from the declared property type, not from the runtime
            // list, so the declared type must be or implement IList<T>.
            System.Type listItemType = GetListItemType(prop.PropertyInfo.PropertyType);

            // Both accessors are resolved against the element type, so every item must carry the
            // value and label properties.
            IPropertyAccessor itemValueProp = PropertyAccessorProvider.GetPropertyAccessor(listItemType, mItemValuePropertyName);
            IPropertyAccessor itemLabelProp = PropertyAccessorProvider.GetPropertyAccessor(listItemType, mItemLabelPropertyName);

            // The selected value is read once per call and compared with every item.
            object selectedValue = PropertyAccessorProvider.GetPropertyAccessor(objTypeMetaInfo.ResolvedType, mSelectByPropertyName).GetValue(obj);

            // The property value is cast to the non-generic IList, so the runtime list must
            // implement it.
            foreach (object item in (System.Collections.IList)prop.GetValue(obj))
            {
                object itemValue = itemValueProp.GetValue(item);
                object itemLabel = itemLabelProp.GetValue(item);

                // Values are converted to text by the base helper: null becomes an empty string,
                // and a DateTime becomes UTC ISO 8601 before HTML encoding.
                output.Write("<option value=\"{0}\"", ObjectToHtmlEncodedString(itemValue));

                // Equals is called on the boxed values, so their types must match. For example,
                // SelectBy value 3 against item values 1, 2 and 3 marks only the third option, but
                // an int 3 never matches a long 3.
                if (selectedValue != null && selectedValue.Equals(itemValue))
                {
                    output.Write(" selected=\"selected\"");
                }

                output.WriteLine(">{0}</option>", ObjectToHtmlEncodedString(itemLabel));
            }
        }

        #endregion IXhtmlTemplatePlaceholder Implementations

        /// <summary>
        /// Finds the element type from the type itself or the first generic interface assignable to IList&lt;T&gt;, so
        /// arrays and List&lt;T&gt; both work.
        /// </summary>
        private static System.Type GetListItemType(System.Type listType)
        {

            // Handles a property declared exactly as IList<T>; for example, IList<string> returns
            // string.
            if (listType.IsGenericType && listType.GetGenericTypeDefinition() == typeof(IList<>))
            {
                return listType.GetGenericArguments()[0];
            }

            // For concrete types such as List<int> or string[], returns the T of the first
            // implemented interface that is IList<T> or derives from it; interfaces such as
            // IEnumerable<int> fail the assignability test and are passed over.
            foreach (System.Type itf in listType.GetInterfaces())
            {
                if (itf.IsGenericType)
                {
                    var args = itf.GetGenericArguments();
                    var argType = args[0];
                    if (typeof(IList<>).MakeGenericType(argType).IsAssignableFrom(itf))
                    {
                        return argType;
                    }
                }
            }

            // Reached when no IList<T> is found, for example for a non-generic ArrayList.
            throw new System.ArgumentException("Not an IList<T>");
        }

        /// <summary>
        /// Resolved when the type is first initialized, so the registry must already hold this
        /// service by then.
        /// </summary>
        private static IPropertyAccessorProvider PropertyAccessorProvider = ComponentRegistryStorage.Instance.GetService<IPropertyAccessorProvider>();
    }
}
