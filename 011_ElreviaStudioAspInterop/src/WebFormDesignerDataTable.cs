/*
 * Wraps one metadata table as a designer data table. The base gets the table's name plus an empty
 * string as its second argument, and the table's columns become DesignerDataColumn objects in
 * their original order.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Data;
using System.Web.UI.Design;
using Elrevia.Studio.AdoDesign;
using Elrevia.Studio.AspDesigner;
using System.Diagnostics.CodeAnalysis;

namespace Elrevia.Studio.AspInterop
{
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    internal sealed class WebFormDesignerDataTable : BaseDesignerDataTable
    {
        private MetaDataTable table;

        public WebFormDesignerDataTable(MetaDataTable table)
            : base(table.Name, string.Empty)
        {
            this.table = table;
        }

        /// <summary>
        /// Copies name, type, default value, identity, nullability, primary-key flag, precision,
        /// scale and length for each column; a new list is built on every call.
        /// </summary>
        protected override System.Collections.ICollection CreateColumns()
        {
            System.Collections.ArrayList tableColumns = new System.Collections.ArrayList();
            foreach (MetaDataColumn column in table.Columns)
            {
                tableColumns.Add(new DesignerDataColumn(
                    column.Name,
                    column.DbType,
                    column.DefaultValue,
                    column.IsIdentity,
                    column.IsNullable,
                    column.IsPrimaryKey,
                    column.Precision,
                    column.Scale,
                    column.Length));
            }
            return tableColumns;
        }

        /// <summary>
        /// No relationships are reported, so the designer sees an empty list for this table.
        /// </summary>
        protected override System.Collections.ICollection CreateRelationships()
        {
            System.Collections.ArrayList tableRelationships = new System.Collections.ArrayList();
            return tableRelationships;
        }
    }
}
