/*
 * Renders the public Items collection of the bound object as an HTML table. BuildDataTable first
 * collects every item into a DataTable whose first two columns hold each row's CSS class and id.
 * On Detail forms a Link column follows, and after it comes one column per non-key property,
 * created the first time that property is met. WriteTableHeaders and the row loop in Apply both
 * start at the third column, so the class and id feed tr attributes and never become cells. Cell
 * text is HTML-encoded while the table is built and written unchanged afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// XHTML template placeholder for table search result
    /// </summary>
    [Component]
    [XhtmlTemplatePlaceholder("TableSearchResult")]
    public class TableSearchResultXhtmlTemplatePlaceholder : BaseWsXhtmlTemplatePlaceholder
    {
        #region IXhtmlTemplatePlaceholder Implementations

        /// <summary>
        /// Initialize placeholder
        /// </summary>
        /// <param name="template">XHTML template</param>
        /// <param name="parameters"></param>
        public override void Init(string template, Dictionary<string, string> parameters)
        {
        }

        /// <summary>Apply placeholder replacement strategy</summary>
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

            Type objType = obj.GetType();

            // Items is found by reflection on the runtime type, not through the metadata service.
            var itemsProp = objType.GetProperty("Items");
            if (null == itemsProp)
            {
                throw new System.Exception(string.Format("Missing public Items property in {0}", objType.Name));
            }

            // The whole collection is gathered before any markup is written, because later items
            // can add columns that earlier rows lack.
            DataTable dataTable = BuildDataTable(obj, itemsProp, formType);

            output.Write("<table>");
            {
                WriteTableHeaders(output, dataTable);

                foreach (DataRow dataItem in dataTable.Rows)
                {
                    // Column 0 holds the row class and column 1 the encoded primary key value.
                    output.Write("<tr class=\"{0}\" id=\"{1}\">", dataItem[0], dataItem[1]);
                    var values = dataItem.ItemArray;
                    // Cells of columns an earlier item never filled hold DBNull and print as empty
                    // cells.
                    for (int i = 2; i < values.Length; i++)
                        output.Write("<td>{0}</td>", values[i]);

                    output.Write("</tr>");
                }
            }
            output.Write("</table>");
        }

        #endregion IXhtmlTemplatePlaceholder Implementations

        #region Private Methods

        private static void WriteTableHeaders(TextWriter output, DataTable dataTable)
        {
            output.Write("<tr>");

            // Starts after the two hidden columns. On Detail forms the Link column comes first,
            // with caption "Link" and no type class.
            for (int col = 2; col < dataTable.Columns.Count; col++)
            {
                DataColumn headerColumn = dataTable.Columns[col];

                output.Write("<th class=\"");
                {
                    // For example, a property named Title gives the class "GWsColumnName_Title".
                    output.Write(ColumnNameCssClassTemplate, headerColumn.ColumnName);

                    // Columns without a TypeClass entry, such as Link, give null here and get no
                    // extra class.
                    string typeClass = (string)headerColumn.ExtendedProperties["TypeClass"];
                    if (!string.IsNullOrEmpty(typeClass))
                        output.Write(" {0}", typeClass);
                }
                output.Write("\">{0}</th>", headerColumn.Caption);
            }

            output.Write("</tr>");
        }

        private DataTable BuildDataTable(object obj, PropertyInfo itemsProp, XhtmlFormType formType)
        {
            var dataTable = new DataTable();
            // The column order here is relied on by the index-based reads in Apply and
            // WriteTableHeaders.
            dataTable.Columns.Add("__DataTableRow_RowType");
            dataTable.Columns.Add("__DataTableRow_Id");
            if (formType == XhtmlFormType.Detail)
            {
                dataTable.Columns.Add("__DataTableRow_Link").Caption = "Link";
            }

            // The Items value is enumerated as a non-generic IEnumerable, so any collection type
            // is accepted.
            foreach (object item in (System.Collections.IEnumerable)itemsProp.GetValue(obj, null))
            {
                DataRow dataItem = dataTable.NewRow();

                if (formType == XhtmlFormType.Detail)
                {
                    IRestEntityBase restEntityItem;
                    if (null != (restEntityItem = item as IRestEntityBase)
                        && null != restEntityItem.LinkList && 0 < restEntityItem.LinkList.Count)
                    {
                        // SingleOrDefault throws InvalidOperationException when an item has more
                        // than one self link; with none, the Link cell stays empty.
                        RestLink selfLink = restEntityItem.LinkList.Where(link => link.IsSelfLink).SingleOrDefault();

                        if (null != selfLink)
                        {
                            // The link markup is stored as raw HTML because cells are not encoded
                            // again on output; only the name is HTML-encoded here.
                            var linkMarkup = string.Format("<a href='{0}'>{1}</a>",
                                selfLink.GetEncodedHref(),
                                HttpUtility.HtmlEncode(selfLink.Name) ?? "link");

                            dataItem["__DataTableRow_Link"] = linkMarkup;
                        }
                    }
                }

                Type itemType = item.GetType();
                // Metadata is fetched per item, so items of different types can add different
                // columns to the same table.
                ITypeMetaInfo itemTypeMetaInfo = MetaInfoCacheService.GetMetaInfo(itemType);

                foreach (IPropertyMetaInfo itemPropMetaInfo in itemTypeMetaInfo.Properties)
                {
                    // Set once per property but always to the same value, "GWsItemClass_task"; an
                    // item whose metadata has no properties leaves it empty.
                    dataItem["__DataTableRow_RowType"] = GetItemTypeName(itemPropMetaInfo);

                    PropertyInfo itemProp = (PropertyInfo)((IMetaInfo)itemPropMetaInfo).DeclaringMember;

                    // Properties whose companion flag says they are not specified get no cell, so
                    // no column is created for them.
                    if (IsPropertySpecified(item, itemProp))
                    {
                        if (PropertyIsId(itemPropMetaInfo))
                        {
                            // A primary key property fills the id column instead of a visible
                            // cell; when an item has several key properties, the last one read
                            // wins.
                            dataItem["__DataTableRow_Id"] = ObjectToHtmlEncodedString(itemProp.GetValue(item, null));
                        }
                        else
                        {
                            // Columns follow the order in which properties are first met, so a
                            // property met only on a later item appears as a column at the right.
                            if (!dataTable.Columns.Contains(itemProp.Name))
                            {
                                var column = new DataColumn(itemProp.Name) { Caption = GetPropertyLabel(itemPropMetaInfo) };
                                column.ExtendedProperties.Add("TypeClass", GetTypeClass(itemPropMetaInfo));
                                dataTable.Columns.Add(column);
                            }
                            dataItem[itemProp.Name] = ObjectToHtmlEncodedString(itemProp.GetValue(item, null));
                        }
                    }
                }

                dataTable.Rows.Add(dataItem);
            }

            return dataTable;
        }

        /// <summary>
        /// Returns, for example, "GWsPropertyType_" followed by the Name of the attribute's
        /// PropertyType, or null when the property has no PropertyTypeAttribute.
        /// </summary>
        private string GetTypeClass(IPropertyMetaInfo itemPropMetaInfo)
        {
            var propTypeAttr = ((IMetaInfo)itemPropMetaInfo).GetAttribute<PropertyTypeAttribute>(null);

            if (propTypeAttr != null)
            {
                return string.Format(TypeCssClassTemplate, propTypeAttr.PropertyType.Name);
            }

            return null;
        }

        private bool PropertyIsId(IPropertyMetaInfo itemPropMetaInfo)
        {
            return null != ((IMetaInfo)itemPropMetaInfo).GetAttribute<DbPrimaryKeyAttribute>(null);
        }

        private string GetItemTypeName(IPropertyMetaInfo itemPropMetaInfo)
        {
            // The metadata argument is not read; every row gets the same class.
            return string.Format(ItemClassCssClassTemplate, "task");
        }

        private bool IsPropertySpecified(object obj, PropertyInfo property)
        {
            // Follows the "{Name}Specified" convention, for example DueDate paired with
            // DueDateSpecified, and looks on the declaring type.
            PropertyInfo specifiedProp = property.DeclaringType.GetProperty(string.Format("{0}Specified", property.Name));

            // With no companion property the value counts as specified; a companion that is not a
            // bool fails on the cast.
            return ((null == specifiedProp) || (bool)specifiedProp.GetValue(obj, null));
        }

        #endregion Private Methods

        /// <summary>
        /// Resolved when the type is first initialized, so the service must already be registered
        /// before this class is first used.
        /// </summary>
        private static IWSMetaInfoCacheService MetaInfoCacheService = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();

        private static readonly string TypeCssClassTemplate = "GWsPropertyType_{0}";
        private static readonly string ItemClassCssClassTemplate = "GWsItemClass_{0}";
        private static readonly string ColumnNameCssClassTemplate = "GWsColumnName_{0}";
    }
}
