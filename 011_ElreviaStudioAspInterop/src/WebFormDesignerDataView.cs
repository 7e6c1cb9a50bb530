/*
 * Wraps one metadata view as a designer data view. The base gets the view's name plus an empty
 * string as its second argument, and the column list is built from the view's columns the same way
 * tables build theirs.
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
    internal sealed class WebFormDesignerDataView : BaseDesignerDataView
    {
        private MetaDataView view;

        public WebFormDesignerDataView(MetaDataView view)
            : base(view.Name, string.Empty)
        {
            this.view = view;
        }

        private IMetaDataEnumerator MetaDataEnumerator
        {
            get
            {
                return this.view.MetaDataEnumerator;
            }
        }

        /// <summary>
        /// One DesignerDataColumn per view column, in order, carrying the same nine values as the
        /// table wrapper; a new list is built on every call.
        /// </summary>
        protected override System.Collections.ICollection CreateColumns()
        {
            System.Collections.ArrayList viewsColumns = new System.Collections.ArrayList();
            foreach (MetaDataColumn column in view.Columns)
            {
                viewsColumns.Add(new DesignerDataColumn(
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
            return viewsColumns;
        }
    }
}
