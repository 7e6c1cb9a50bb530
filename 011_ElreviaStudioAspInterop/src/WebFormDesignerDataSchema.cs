/*
 * Exposes a connection's database schema to the web form designer. Metadata is read through a
 * DBXMetaDataEnumerator that is created on first use and kept for the life of the schema. Each
 * collection property wraps that enumerator's stored procedures, tables or views in designer
 * objects and returns them as a read-only list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Data;
using System.Web.UI.Design;
using Elrevia.Studio.AdoDesign;
using Elrevia.Studio.AspDesigner;
using System.Diagnostics.CodeAnalysis;


namespace Elrevia.Studio.AspInterop
{
    internal class WebFormDesignerDataSchema : BaseDesignerDataSchema
    {
        private DesignerDataConnection designerDataConnection;
        private IServiceProvider serviceProvider;
		
		private IMetaDataEnumerator metaDataEnumerator;

        public WebFormDesignerDataSchema(IServiceProvider serviceProvider,
                                         DesignerDataConnection designerDataConnection)
        {
            this.serviceProvider = serviceProvider;
            this.designerDataConnection = designerDataConnection;
        }

        /// <summary>
        /// Lazy, so building the schema costs nothing until a collection is read; later reads reuse
        /// the same enumerator and connection.
        /// </summary>
        private IMetaDataEnumerator MetaDataEnumerator
        {
            get
            {
                if (this.metaDataEnumerator == null)
                {
                    this.metaDataEnumerator = new DBXMetaDataEnumerator(this.serviceProvider, this.designerDataConnection);
                }
                return this.metaDataEnumerator;
            }
        }

        /// <summary>
        /// Each read enumerates the database again and builds a new list. Items are wrapped one to
        /// one in enumeration order, and the list is made read-only so callers cannot change it.
        /// </summary>
        protected override System.Collections.ICollection StoredProcedures
        {
            get
            {
                if (MetaDataEnumerator == null)
                    return null;

                System.Collections.ArrayList storedProcedures = new System.Collections.ArrayList();
                foreach (MetaDataStoredProcedure sproc in MetaDataEnumerator.EnumerateStoredProcedures())
                {
                    storedProcedures.Add(new WebFormDesignerStoredProcedure(sproc));
                }
                return System.Collections.ArrayList.ReadOnly(storedProcedures);
            }
        }


        /// <summary>
        /// Same pattern as StoredProcedures; each table wrapper builds its own column list later,
        /// when asked.
        /// </summary>
        protected override System.Collections.ICollection Tables
        {
            get
            {
                if (MetaDataEnumerator == null)
                    return null;

                System.Collections.ArrayList tables = new System.Collections.ArrayList();
                foreach (MetaDataTable table in MetaDataEnumerator.EnumerateTables())
                {
                    tables.Add(new WebFormDesignerDataTable(table));
                }
                return System.Collections.ArrayList.ReadOnly(tables);
            }
        }

        /// <summary>
        /// Same pattern for views, with each wrapper building its column list from the view's
        /// columns.
        /// </summary>
        protected override System.Collections.ICollection Views
        {
            get
            {
                if (MetaDataEnumerator == null)
                    return null;

                System.Collections.ArrayList views = new System.Collections.ArrayList();
                foreach (MetaDataView view in MetaDataEnumerator.EnumerateViews())
                {
                    views.Add(new WebFormDesignerDataView(view));
                }
                return System.Collections.ArrayList.ReadOnly(views);
            }
        }
    }
}
