/*
 * Field-link property editor for SQL tables that routes every index and master-field accessor of
 * TFieldLinkProperty to the table being edited. Edit stores the DataSet as FSQLTable, checks that
 * the table has a connection, opens it if it was closed, runs the base editor, and closes the
 * table again only if it opened it. The accessor overrides all read FSQLTable, so they give
 * meaningful results only once Edit has assigned it.
 */
namespace Elrevia.Vcl.Design.DbxCtrlsReg
{
    using Elrevia.Vcl.Db;
    using Elrevia.Vcl.SqlExpr;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.FldLinks;
    using System.ComponentModel;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Property editor 'TSQLTableFieldLinkProperty'
    /// </summary>
    public partial class TSQLTableFieldLinkProperty : TFieldLinkProperty
    {
        /// <summary>
        /// Assigned at the start of Edit and shared by every accessor override; it stays null until
        /// Edit has run.
        /// </summary>
        internal Elrevia.Vcl.SqlExpr.TSQLTable FSQLTable;
        
        static TSQLTableFieldLinkProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TSQLTableFieldLinkProperty([In] IDesigner ADesigner, int APropCount) : 
                base(ADesigner, APropCount)
        {
        }
        
        /// <summary>
        /// These public properties only forward to the virtual getters and setters below, and
        /// Browsable(false) hides them from the object inspector.
        /// </summary>
        [Browsable(false)]
        public bool IndexBased
        {
            get
            {
                return this.GetIndexBased();
            }
        }
        
        [Browsable(false)]
        public TIndexDefs IndexDefs
        {
            get
            {
                return this.GetIndexDefs();
            }
        }
        
        [Browsable(false)]
        public string IndexFieldNames
        {
            get
            {
                return this.GetIndexFieldNames();
            }
            set
            {
                this.SetIndexFieldNames(value);
            }
        }
        
        [Browsable(false)]
        public string IndexName
        {
            get
            {
                return this.GetIndexName();
            }
            set
            {
                this.SetIndexName(value);
            }
        }
        
        [Browsable(false)]
        public string MasterFields
        {
            get
            {
                return this.GetMasterFields();
            }
            set
            {
                this.SetMasterFields(value);
            }
        }
        
        protected internal override void GetFieldNamesForIndex([In] Elrevia.Vcl.Classes.TStrings List)
        {
            // Adds one entry per index definition, holding that index's Fields string, in index
            // order; a table with no index definitions adds nothing.
            int Count = this.FSQLTable.IndexDefs.Count;
            for (int I = 0; I < Count; I++)
            {
                List.Add(this.FSQLTable.IndexDefs.get_Items(I).Fields);
            }
        }
        
        protected internal override bool GetIndexBased()
        {
            // Index-based linking is reported exactly when the table says it is not SQL-based.
            return !(this.FSQLTable as Elrevia.Vcl.Db.IProviderSupport).PSIsSQLBased();
        }
        
        protected internal override Elrevia.Vcl.Db.TIndexDefs GetIndexDefs()
        {
            return this.FSQLTable.IndexDefs;
        }
        
        protected internal override string GetIndexFieldNames()
        {
            return this.FSQLTable.IndexFieldNames;
        }
        
        protected internal override string GetIndexName()
        {
            return this.FSQLTable.IndexName;
        }
        
        protected internal override string GetMasterFields()
        {
            return this.FSQLTable.MasterFields;
        }
        
        protected internal override void SetIndexFieldNames([In] string Value)
        {
            this.FSQLTable.IndexFieldNames = Value;
        }
        
        protected internal override void SetIndexName([In] string Value)
        {
            this.FSQLTable.IndexName = Value;
        }
        
        protected internal override void SetMasterFields([In] string Value)
        {
            this.FSQLTable.MasterFields = Value;
        }
        
        /// <summary>
        /// Method 'TSQLTableFieldLinkProperty.Edit'
        /// </summary>
        public override void Edit()
        {
            bool Open = default(bool);
            // This is a direct cast, so a DataSet that is not a TSQLTable throws
            // InvalidCastException here, before anything is opened.
            this.FSQLTable = ((Elrevia.Vcl.SqlExpr.TSQLTable) (this.DataSet));
            if (this.FSQLTable.SQLConnection == null)
            {
                // A table without a connection is reported through DatabaseError before any
                // attempt is made to open it.
                Elrevia.Vcl.Db.Unit.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SqlConst.Unit), "Elrevia.Vcl.SqlConst:SMissingConnection"), null);
            }
            try
            {
                // Records whether this call opened the table, so the finally block closes only
                // what it opened and leaves an already active table active. If reading Active
                // throws, Open keeps its default of false and nothing is closed.
                Open = !this.FSQLTable.Active;
                if (Open)
                {
                    this.FSQLTable.Open();
                }
                base.Edit();
            }
            finally
            {
                if (Open)
                {
                    this.FSQLTable.Close();
                }
            }
        }
    }
}
