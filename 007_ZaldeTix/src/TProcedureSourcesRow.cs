// Moved out of ZaldeTix.ADOTypedTableStorage.ProcedureSourcesTable.cs, whose procedure sources table 005's ZaldeTix.cs holds too.
namespace ZaldeTix
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;

    /// <summary>
    /// Typed row over TProcedureSourcesTable. Each accessor goes through the owning table's column
    /// fields.
    /// </summary>
    [TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TProcedureSourcesRow : System.Data.DataRow
    {
        /// <summary>
        /// This is set once by the constructor. Each accessor reads its column through the table's
        /// *Column property on every call.
        /// </summary>
        internal TProcedureSourcesTable FTableProcedureSources;

        /// <summary>
        /// The owning table is cached once here. If the builder belongs to a table that is not a
        /// TProcedureSourcesTable, the field is null and every accessor throws.
        /// </summary>
        public TProcedureSourcesRow(System.Data.DataRowBuilder Builder)
            : base(Builder)
        {
            // Because as yields null instead of throwing, construction itself succeeds. The
            // failure then surfaces as a NullReferenceException at the first accessor.
            this.FTableProcedureSources = this.Table as TProcedureSourcesTable;
        }

        /// <summary>
        /// True only for a DBNull cell. A stored empty string is not DBNull and gives false here.
        /// </summary>
        public bool IsCatalogNameNull()
        {
            bool Result = this.IsNull(this.FTableProcedureSources.CatalogNameColumn);
            return Result;
        }

        /// <summary>
        /// Writes DBNull, the value that IsCatalogNameNull tests for. Assigning a null string
        /// through the property is a different case.
        /// </summary>
        public void SetCatalogNameNull()
        {
            this[this.FTableProcedureSources.CatalogNameColumn] = System.DBNull.Value;
        }

        public bool IsSchemaNameNull()
        {
            bool Result = this.IsNull(this.FTableProcedureSources.SchemaNameColumn);
            return Result;
        }

        public void SetSchemaNameNull()
        {
            this[this.FTableProcedureSources.SchemaNameColumn] = System.DBNull.Value;
        }

        /// <summary>
        /// Catalog, schema and procedure name are each tested alone. A row may have its procedure
        /// name set while its catalog or schema stays empty.
        /// </summary>
        public bool IsProcedureNameNull()
        {
            bool Result = this.IsNull(this.FTableProcedureSources.ProcedureNameColumn);
            return Result;
        }

        public void SetProcedureNameNull()
        {
            this[this.FTableProcedureSources.ProcedureNameColumn] = System.DBNull.Value;
        }

        /// <summary>
        /// ProcedureType is a free string column. Nothing here checks what text it holds, so this
        /// test and the stored string are the only states the row tells apart.
        /// </summary>
        public bool IsProcedureTypeNull()
        {
            bool Result = this.IsNull(this.FTableProcedureSources.ProcedureTypeColumn);
            return Result;
        }

        public void SetProcedureTypeNull()
        {
            this[this.FTableProcedureSources.ProcedureTypeColumn] = System.DBNull.Value;
        }

        /// <summary>
        /// Definition and ExternalDefinition are separate columns with separate null tests, so a
        /// row can hold either, both or neither.
        /// </summary>
        public bool IsDefinitionNull()
        {
            bool Result = this.IsNull(this.FTableProcedureSources.DefinitionColumn);
            return Result;
        }

        /// <summary>
        /// Clearing Definition leaves ExternalDefinition as it was. Each column is cleared only by
        /// its own method.
        /// </summary>
        public void SetDefinitionNull()
        {
            this[this.FTableProcedureSources.DefinitionColumn] = System.DBNull.Value;
        }

        /// <summary>
        /// A row may carry only this column and leave Definition empty. Test both before choosing
        /// which text to read.
        /// </summary>
        public bool IsExternalDefinitionNull()
        {
            bool Result = this.IsNull(this.FTableProcedureSources.ExternalDefinitionColumn);
            return Result;
        }

        public void SetExternalDefinitionNull()
        {
            this[this.FTableProcedureSources.ExternalDefinitionColumn] = System.DBNull.Value;
        }

        /// <summary>
        /// The cast throws InvalidCastException when the cell holds DBNull, so call
        /// IsCatalogNameNull first on rows that may lack a value. The same applies to every Get
        /// method below.
        /// </summary>
        protected internal string GetCatalogName()
        {
            string Result = (string)this[this.FTableProcedureSources.CatalogNameColumn];
            return Result;
        }

        protected internal void SetCatalogName(string NewValue)
        {
            // On a row already in the table whose changes were accepted, a write here moves its
            // RowState from Unchanged to Modified. On a detached row it only stores the value.
            this[this.FTableProcedureSources.CatalogNameColumn] = NewValue;
        }

        protected internal string GetSchemaName()
        {
            string Result = (string)this[this.FTableProcedureSources.SchemaNameColumn];
            return Result;
        }

        protected internal void SetSchemaName(string NewValue)
        {
            this[this.FTableProcedureSources.SchemaNameColumn] = NewValue;
        }

        protected internal string GetProcedureName()
        {
            string Result = (string)this[this.FTableProcedureSources.ProcedureNameColumn];
            return Result;
        }

        protected internal void SetProcedureName(string NewValue)
        {
            this[this.FTableProcedureSources.ProcedureNameColumn] = NewValue;
        }

        protected internal string GetProcedureType()
        {
            string Result = (string)this[this.FTableProcedureSources.ProcedureTypeColumn];
            return Result;
        }

        protected internal void SetProcedureType(string NewValue)
        {
            this[this.FTableProcedureSources.ProcedureTypeColumn] = NewValue;
        }

        protected internal string GetDefinition()
        {
            // The text comes back exactly as stored, whatever its length. Nothing here trims,
            // splits or checks it.
            string Result = (string)this[this.FTableProcedureSources.DefinitionColumn];
            return Result;
        }

        protected internal void SetDefinition(string NewValue)
        {
            // This replaces the whole text in one write. The other columns, ExternalDefinition
            // included, keep their values.
            this[this.FTableProcedureSources.DefinitionColumn] = NewValue;
        }

        protected internal string GetExternalDefinition()
        {
            // Like GetDefinition, this returns the whole text as stored. An empty cell throws
            // rather than giving null or an empty string.
            string Result = (string)this[this.FTableProcedureSources.ExternalDefinitionColumn];
            return Result;
        }

        protected internal void SetExternalDefinition(string NewValue)
        {
            this[this.FTableProcedureSources.ExternalDefinitionColumn] = NewValue;
        }

        [Browsable(false)]
        public string CatalogName
        {
            // The getter forwards to GetCatalogName and so keeps its DBNull rule. On a row marked
            // deleted but not yet accepted, reading it throws DeletedRowInaccessibleException.
            // Every property in this class forwards to its Get and Set pair in the same way.
            get
            {
                string Result = GetCatalogName();
                return Result;
            }
            set
            {
                SetCatalogName(value);
            }
        }

        [Browsable(false)]
        public string SchemaName
        {
            get
            {
                string Result = GetSchemaName();
                return Result;
            }
            set
            {
                SetSchemaName(value);
            }
        }

        [Browsable(false)]
        public string ProcedureName
        {
            get
            {
                string Result = GetProcedureName();
                return Result;
            }
            set
            {
                SetProcedureName(value);
            }
        }

        [Browsable(false)]
        public string ProcedureType
        {
            get
            {
                string Result = GetProcedureType();
                return Result;
            }
            set
            {
                SetProcedureType(value);
            }
        }

        /// <summary>
        /// Definition and ExternalDefinition each go through their own Get method, so reading one
        /// never touches the other's cell.
        /// </summary>
        [Browsable(false)]
        public string Definition
        {
            get
            {
                string Result = GetDefinition();
                return Result;
            }
            set
            {
                SetDefinition(value);
            }
        }

        [Browsable(false)]
        public string ExternalDefinition
        {
            get
            {
                string Result = GetExternalDefinition();
                return Result;
            }
            set
            {
                SetExternalDefinition(value);
            }
        }

        /// <summary>
        /// Runs the unit's class constructor first, just as the table class does.
        /// </summary>
        static TProcedureSourcesRow()
        {
            // RunClassConstructor runs that initializer at most once, so this call does nothing
            // when the table or another row type has already triggered it.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
        }
    }


    /// <summary>
    /// Typed table with one row per procedure parameter. Rows are matched to their procedure by
    /// catalog, schema and procedure name. Precision, Scale, Ordinal and DbxDataType are int
    /// columns, and the Is* flags are bool columns.
    /// </summary>
    [TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TProcedureParametersTable : System.Data.DataTable
    {
        /// <summary>
        /// Each field holds the column that InitClass created or that InitVariables found by name.
        /// The row class reaches these fields only through the matching *Column properties.
        /// </summary>
        internal System.Data.DataColumn FColumnCatalogName;
        internal System.Data.DataColumn FColumnSchemaName;
        internal System.Data.DataColumn FColumnProcedureName;
        internal System.Data.DataColumn FColumnParameterName;
        internal System.Data.DataColumn FColumnParameterMode;
        internal System.Data.DataColumn FColumnTypeName;
        internal System.Data.DataColumn FColumnPrecision;
        internal System.Data.DataColumn FColumnScale;
        internal System.Data.DataColumn FColumnOrdinal;
        internal System.Data.DataColumn FColumnIsNullable;
        internal System.Data.DataColumn FColumnDbxDataType;
        internal System.Data.DataColumn FColumnIsFixedLength;
        internal System.Data.DataColumn FColumnIsUnicode;
        internal System.Data.DataColumn FColumnIsLong;
        internal System.Data.DataColumn FColumnIsUnsigned;

        /// <summary>
        /// The constructor names the table, then builds all fifteen columns between BeginInit and
        /// EndInit. CreateInstance calls this constructor too, so every copy starts with the same
        /// schema.
        /// </summary>
        public TProcedureParametersTable()
        {
            // The name is set before InitClass runs, so the table already carries it when its
            // columns are added.
            this.TableName = "ProcedureParameters";
            // BeginInit and EndInit are the ISupportInitialize pair of DataTable. Here they
            // bracket the column setup that InitClass does.
            this.BeginInit();
            this.InitClass();
            // EndInit closes the BeginInit above. The pair must stay balanced, or the table stays
            // in its initializing state.
            this.EndInit();
        }

        /// <summary>
        /// InitVariables rebinds all fifteen column fields to the copy's columns, so the copy works
        /// apart from the source.
        /// </summary>
        public override System.Data.DataTable Clone()
        {
            // The cast holds because base.Clone builds the copy through CreateInstance, which
            // returns this typed class.
            System.Data.DataTable Result = (TProcedureParametersTable)base.Clone();
            ((TProcedureParametersTable)Result).InitVariables();
            return Result;
        }


        /// <summary>
        /// The row is created detached. It becomes part of the table only through
        /// AddProcedureParametersRow.
        /// </summary>
        public TProcedureParametersRow NewProcedureParametersRow()
        {
            // The as cast never yields null here, because NewRow goes through NewRowFromBuilder,
            // which always builds a TProcedureParametersRow. Every cell of the new row holds
            // DBNull until set, since InitClass gives no column a DefaultValue.
            TProcedureParametersRow Result = base.NewRow() as TProcedureParametersRow;
            return Result;
        }

        /// <summary>
        /// The row is removed outright rather than marked deleted.
        /// </summary>
        public void RemoveProcedureParametersRow(TProcedureParametersRow Row)
        {
            // Rows.Remove throws when Row is null or is not in this table's rows.
            this.Rows.Remove(Row);
        }

        /// <summary>
        /// Enumerates Rows in order. Each item must be cast to TProcedureParametersRow.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            // DataTable itself does not implement IEnumerable, but this public GetEnumerator lets
            // foreach run over the table. Writing foreach (TProcedureParametersRow r in table)
            // casts each item as it goes.
            IEnumerator Result = this.Rows.GetEnumerator();
            return Result;
        }

        public void AddProcedureParametersRow(TProcedureParametersRow Row)
        {
            // Rows.Add throws if the row is already in a table or was created by another table.
            // Pass only a detached row from NewProcedureParametersRow.
            this.Rows.Add(Row);
        }
        
        /// <summary>
        /// The argument order follows the column order. The value types carry no DBNull, so every
        /// int and bool column of a row added this way is set.
        /// </summary>
        public void AddProcedureParametersRow(string CatalogName, string SchemaName, string ProcedureName, string ParameterName, string ParameterMode, string TypeName, int Precision, int Scale, int Ordinal, bool IsNullable, int DbxDataType, bool IsFixedLength, bool IsUnicode, bool IsLong, bool IsUnsigned)
        {
            // The row stays detached while all fifteen values are written and is added only at the
            // end. If any setter throws, the row never reaches the table, so this call never
            // leaves a partly filled row there.
            TProcedureParametersRow rowProcedureParametersRow = this.NewProcedureParametersRow();
            rowProcedureParametersRow.CatalogName = CatalogName;
            rowProcedureParametersRow.SchemaName = SchemaName;
            rowProcedureParametersRow.ProcedureName = ProcedureName;
            rowProcedureParametersRow.ParameterName = ParameterName;
            rowProcedureParametersRow.ParameterMode = ParameterMode;
            rowProcedureParametersRow.TypeName = TypeName;
            rowProcedureParametersRow.Precision = Precision;
            rowProcedureParametersRow.Scale = Scale;
            rowProcedureParametersRow.Ordinal = Ordinal;
            rowProcedureParametersRow.IsNullable = IsNullable;
            rowProcedureParametersRow.DbxDataType = DbxDataType;
            rowProcedureParametersRow.IsFixedLength = IsFixedLength;
            rowProcedureParametersRow.IsUnicode = IsUnicode;
            rowProcedureParametersRow.IsLong = IsLong;
            rowProcedureParametersRow.IsUnsigned = IsUnsigned;
            this.AddProcedureParametersRow(rowProcedureParametersRow);
        }

        /// <summary>
        /// Returns the typed class, so Clone and other DataTable copies stay typed.
        /// </summary>
        protected override DataTable CreateInstance()
        {
            // This returns a new instance whose constructor has already run InitClass. DataTable
            // calls this when it makes a copy, and the result must be of this class for the casts
            // in Clone to hold.
            DataTable Result = new TProcedureParametersTable();
            return Result;
        }

        /// <summary>
        /// Every row created for this table is a TProcedureParametersRow, which the "as" casts rely
        /// on.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
        {
            DataRow Result = new TProcedureParametersRow(Builder);
            return Result;
        }

        protected override Type GetRowType()
        {
            // This names the same class that NewRowFromBuilder builds, so the two must be changed
            // together.
            Type Result = typeof(TProcedureParametersRow);
            return Result;
        }

        /// <summary>
        /// An index outside 0..Count-1 throws from Rows.
        /// </summary>
        protected TProcedureParametersRow GetItem(int Index)
        {
            // Rows holds only rows built by NewRowFromBuilder, so for any index in range the as
            // cast returns the row rather than null.
            TProcedureParametersRow Result = this.Rows[Index] as TProcedureParametersRow;
            return Result;
        }

        protected int GetCount()
        {
            // This counts every row in Rows, including rows marked deleted whose changes are not
            // yet accepted.
            int Result = this.Rows.Count;
            return Result;
        }

        /// <summary>
        /// The names used here must stay identical to those in InitVariables. The column types
        /// fixed here decide which values the row setters accept.
        /// </summary>
        internal void InitClass()
        {
            // Columns are added in the same order as the arguments of the long
            // AddProcedureParametersRow overload. CatalogName gets ordinal 0 and IsUnsigned gets
            // ordinal 14.
            this.FColumnCatalogName = new DataColumn("CatalogName", typeof(string));
            // The caption is loaded from a resource by key and is for display only. Rows and
            // InitVariables find the column by ColumnName, never by Caption.
            this.FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SCatalogName");
            this.Columns.Add(this.FColumnCatalogName);
            this.FColumnSchemaName = new DataColumn("SchemaName", typeof(string));
            this.FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SSchemaName");
            this.Columns.Add(this.FColumnSchemaName);
            this.FColumnProcedureName = new DataColumn("ProcedureName", typeof(string));
            this.FColumnProcedureName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SProcedureName");
            this.Columns.Add(this.FColumnProcedureName);
            this.FColumnParameterName = new DataColumn("ParameterName", typeof(string));
            this.FColumnParameterName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SParameterName");
            this.Columns.Add(this.FColumnParameterName);
            this.FColumnParameterMode = new DataColumn("ParameterMode", typeof(string));
            this.FColumnParameterMode.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SParameterMode");
            this.Columns.Add(this.FColumnParameterMode);
            this.FColumnTypeName = new DataColumn("TypeName", typeof(string));
            this.FColumnTypeName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:STypeName");
            this.Columns.Add(this.FColumnTypeName);
            // Precision is the first value-type column. From here on, the int and bool columns
            // hold DBNull until they are set, because no DefaultValue is given.
            this.FColumnPrecision = new DataColumn("Precision", typeof(int));
            this.FColumnPrecision.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SPrecision");
            this.Columns.Add(this.FColumnPrecision);
            this.FColumnScale = new DataColumn("Scale", typeof(int));
            this.FColumnScale.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SScale");
            this.Columns.Add(this.FColumnScale);
            // Ordinal is a plain int column with no unique constraint and no auto-increment. Every
            // ordinal must therefore come from the caller.
            this.FColumnOrdinal = new DataColumn("Ordinal", typeof(int));
            this.FColumnOrdinal.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SOrdinal");
            this.Columns.Add(this.FColumnOrdinal);
            // This is the first of the five bool columns. Each holds DBNull, true or false, and
            // the row getters throw only on DBNull.
            this.FColumnIsNullable = new DataColumn("IsNullable", typeof(bool));
            this.FColumnIsNullable.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SIsNullable");
            this.Columns.Add(this.FColumnIsNullable);
            this.FColumnDbxDataType = new DataColumn("DbxDataType", typeof(int));
            this.FColumnDbxDataType.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SDbxDataType");
            this.Columns.Add(this.FColumnDbxDataType);
            this.FColumnIsFixedLength = new DataColumn("IsFixedLength", typeof(bool));
            this.FColumnIsFixedLength.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SIsFixedLength");
            this.Columns.Add(this.FColumnIsFixedLength);
            this.FColumnIsUnicode = new DataColumn("IsUnicode", typeof(bool));
            this.FColumnIsUnicode.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SIsUnicode");
            this.Columns.Add(this.FColumnIsUnicode);
            this.FColumnIsLong = new DataColumn("IsLong", typeof(bool));
            this.FColumnIsLong.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SIsLong");
            this.Columns.Add(this.FColumnIsLong);
            this.FColumnIsUnsigned = new DataColumn("IsUnsigned", typeof(bool));
            this.FColumnIsUnsigned.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SIsUnsigned");
            // Columns.Add rejects a second column whose name is already present, so each name here
            // can be used only once.
            this.Columns.Add(this.FColumnIsUnsigned);
        }

        /// <summary>
        /// A column missing by name leaves its field null, and the row accessors for that column
        /// would then throw.
        /// </summary>
        internal void InitVariables()
        {
            // InitVariables changes only the fields and adds no columns. It must therefore run on
            // a table that already holds the columns, as the copy in Clone does.
            this.FColumnCatalogName = this.Columns["CatalogName"];
            this.FColumnSchemaName = this.Columns["SchemaName"];
            this.FColumnProcedureName = this.Columns["ProcedureName"];
            this.FColumnParameterName = this.Columns["ParameterName"];
            this.FColumnParameterMode = this.Columns["ParameterMode"];
            this.FColumnTypeName = this.Columns["TypeName"];
            this.FColumnPrecision = this.Columns["Precision"];
            this.FColumnScale = this.Columns["Scale"];
            this.FColumnOrdinal = this.Columns["Ordinal"];
            this.FColumnIsNullable = this.Columns["IsNullable"];
            this.FColumnDbxDataType = this.Columns["DbxDataType"];
            this.FColumnIsFixedLength = this.Columns["IsFixedLength"];
            this.FColumnIsUnicode = this.Columns["IsUnicode"];
            this.FColumnIsLong = this.Columns["IsLong"];
            this.FColumnIsUnsigned = this.Columns["IsUnsigned"];
        }

        [Browsable(false)]
        public System.Data.DataColumn CatalogNameColumn
        {
            get
            {
                // This returns the cached field, not a fresh lookup, so it is current only after
                // InitClass or InitVariables has set it. The same holds for every *Column property
                // below.
                System.Data.DataColumn Result = this.FColumnCatalogName;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn SchemaNameColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnSchemaName;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn ProcedureNameColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnProcedureName;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn ParameterNameColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnParameterName;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn ParameterModeColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnParameterMode;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn TypeNameColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnTypeName;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn PrecisionColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnPrecision;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn ScaleColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnScale;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn OrdinalColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnOrdinal;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn IsNullableColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnIsNullable;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn DbxDataTypeColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnDbxDataType;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn IsFixedLengthColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnIsFixedLength;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn IsUnicodeColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnIsUnicode;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn IsLongColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnIsLong;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn IsUnsignedColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnIsUnsigned;
                return Result;
            }
        }


        /// <summary>
        /// Count and the typed indexer let callers loop with for (i = 0; i &lt; table.Count; i++)
        /// without casting each row.
        /// </summary>
        [Browsable(false)]
        public int Count
        {
            get
            {
                int Result = this.GetCount();
                return Result;
            }
        }

        [Browsable(false)]
        public TProcedureParametersRow this[int Index]
        {
            get
            {
                // The typed indexer has no setter, so rows enter only through
                // AddProcedureParametersRow or the base DataTable methods.
                TProcedureParametersRow TProcedureParametersRow1 = this.GetItem(Index);
                return TProcedureParametersRow1;
            }
        }

        /// <summary>
        /// Runs the ADOTypedTableStorage unit's class constructor before any member of this table
        /// is used.
        /// </summary>
        static TProcedureParametersTable()
        {
            // This table and TProcedureSourcesRow make the same call, so the storage type is
            // initialized whichever of them is touched first.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
        }
    }
}
