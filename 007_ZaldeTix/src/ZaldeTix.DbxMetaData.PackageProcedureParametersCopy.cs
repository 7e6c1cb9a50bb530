/*
 * Defines a strongly typed DataTable named PackageProcedureParameters with sixteen fixed columns
 * of string, int and Boolean type, describing parameters of procedures within packages. The
 * constructor builds the columns through InitClass inside BeginInit/EndInit. Each column's caption
 * is read by reflection from a public static string field of DBXMetaDataReader. New rows are
 * created through NewRowFromBuilder, so every row is a TPackageProcedureParametersRow, which lets
 * the indexer, GetItem and NewPackageProcedureParametersRow cast without checks. After Clone,
 * InitVariables runs to point the column fields at the copy's own columns.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using ZaldeTix.Units;
using Elrevia.Delphi;

namespace ZaldeTix
{
	/// <summary>TableStorage class for the PackageProcedureParameters table.</summary>
	[TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TPackageProcedureParametersTable : DataTable
	{
		/// <summary>
		/// Cached column references, filled by InitClass when the table is constructed and by
		/// InitVariables after Clone. The Column properties return these fields as they are, so
		/// they stay null until one of those two methods has run.
		/// </summary>
		internal DataColumn FColumnCatalogName;
		internal DataColumn FColumnSchemaName;
		internal DataColumn FColumnPackageName;
		internal DataColumn FColumnProcedureName;
		internal DataColumn FColumnParameterName;
		internal DataColumn FColumnParameterMode;
		internal DataColumn FColumnTypeName;
		internal DataColumn FColumnPrecision;
		internal DataColumn FColumnScale;
		internal DataColumn FColumnOrdinal;
		internal DataColumn FColumnIsNullable;
		internal DataColumn FColumnDbxDataType;
		internal DataColumn FColumnIsFixedLength;
		internal DataColumn FColumnIsUnicode;
		internal DataColumn FColumnIsLong;
		internal DataColumn FColumnIsUnsigned;

		/// <summary>Properties</summary>
		[Browsable(false)]
		public DataColumn CatalogNameColumn
		{
			// Each of these getters returns its cached field directly, with no lookup by name;
			// Browsable(false) keeps the columns out of design-time property grids.
			get
			{
				return FColumnCatalogName;
			}
		}

		[Browsable(false)]
		public DataColumn SchemaNameColumn
		{
			get
			{
				return FColumnSchemaName;
			}
		}

		[Browsable(false)]
		public DataColumn PackageNameColumn
		{
			get
			{
				return FColumnPackageName;
			}
		}

		[Browsable(false)]
		public DataColumn ProcedureNameColumn
		{
			get
			{
				return FColumnProcedureName;
			}
		}

		[Browsable(false)]
		public DataColumn ParameterNameColumn
		{
			get
			{
				return FColumnParameterName;
			}
		}

		[Browsable(false)]
		public DataColumn ParameterModeColumn
		{
			get
			{
				return FColumnParameterMode;
			}
		}

		[Browsable(false)]
		public DataColumn TypeNameColumn
		{
			get
			{
				return FColumnTypeName;
			}
		}

		[Browsable(false)]
		public DataColumn PrecisionColumn
		{
			get
			{
				return FColumnPrecision;
			}
		}

		[Browsable(false)]
		public DataColumn ScaleColumn
		{
			get
			{
				return FColumnScale;
			}
		}

		[Browsable(false)]
		public DataColumn OrdinalColumn
		{
			get
			{
				return FColumnOrdinal;
			}
		}

		[Browsable(false)]
		public DataColumn IsNullableColumn
		{
			get
			{
				return FColumnIsNullable;
			}
		}

		[Browsable(false)]
		public DataColumn DbxDataTypeColumn
		{
			get
			{
				return FColumnDbxDataType;
			}
		}

		[Browsable(false)]
		public DataColumn IsFixedLengthColumn
		{
			get
			{
				return FColumnIsFixedLength;
			}
		}

		[Browsable(false)]
		public DataColumn IsUnicodeColumn
		{
			get
			{
				return FColumnIsUnicode;
			}
		}

		[Browsable(false)]
		public DataColumn IsLongColumn
		{
			get
			{
				return FColumnIsLong;
			}
		}

		[Browsable(false)]
		public DataColumn IsUnsignedColumn
		{
			get
			{
				return FColumnIsUnsigned;
			}
		}

		[Browsable(false)]
		public int Count
		{
			// Same value as Rows.Count, which still includes rows marked Deleted whose changes
			// have not yet been accepted.
			get
			{
				return GetCount();
			}
		}
		
		[Browsable(false)]
		public TPackageProcedureParametersRow this[int Index]
		{
			// The cast holds for rows created by this table, since NewRowFromBuilder only builds
			// typed rows; an Index outside 0..Count-1 throws from the row collection.
			get
			{
				return (TPackageProcedureParametersRow)GetItem(Index);
			}
		}

        public TPackageProcedureParametersTable()
        {
            // BeginInit and EndInit bracket InitClass so that the column setup runs as one
            // initialization step.
            this.TableName = "PackageProcedureParameters";
            BeginInit();
            InitClass();
            EndInit();
		}

		/// <summary>Methods</summary>
		public override System.Data.DataTable Clone()
		{
			// base.Clone creates the copy through CreateInstance and then fills in its columns, so
			// the fields set by the copy's constructor may not refer to the columns it ends up
			// with; InitVariables looks them up again by name.
			TPackageProcedureParametersTable cln = (TPackageProcedureParametersTable)base.Clone();
			cln.InitVariables();
			return cln;
		}

		public TPackageProcedureParametersRow NewPackageProcedureParametersRow()
		{
			// NewRow returns a detached row built by NewRowFromBuilder, so the cast holds; the row
			// is not in Rows until it is passed to AddPackageProcedureParametersRow.
			return (TPackageProcedureParametersRow)this.NewRow();
		}

		public void RemovePackageProcedureParametersRow(TPackageProcedureParametersRow Row)
		{
			// Remove takes the row out of Rows at once instead of marking it Deleted, so no
			// pending deletion is left for later change tracking.
			Rows.Remove(Row);
		}

		public virtual IEnumerator GetEnumerator()
		{
			// Exposes the row collection's enumerator so foreach can run over the table itself;
			// items come back typed as object and need a cast.
			return Rows.GetEnumerator();
		}

		public void AddPackageProcedureParametersRow(TPackageProcedureParametersRow Row)
		{
			this.Rows.Add(Row);
		}

		public void AddPackageProcedureParametersRow(String CatalogName, String SchemaName, String PackageName, String ProcedureName, String ParameterName, String ParameterMode, String TypeName, int Precision, int Scale, int Ordinal, bool IsNullable, int DbxDataType, bool IsFixedLength, bool IsUnicode, bool IsLong, bool IsUnsigned)
		{
			// Builds a detached typed row, sets all sixteen values through the row's setters and
			// only then adds it, so this call never leaves a partly filled row in the table. The
			// int and bool arguments cannot be null, so those columns always get a value here; the
			// string arguments may be null.
			TPackageProcedureParametersRow rowPackageProcedureParametersRow = this.NewPackageProcedureParametersRow();
			rowPackageProcedureParametersRow.CatalogName = CatalogName;
			rowPackageProcedureParametersRow.SchemaName = SchemaName;
			rowPackageProcedureParametersRow.PackageName = PackageName;
			rowPackageProcedureParametersRow.ProcedureName = ProcedureName;
			rowPackageProcedureParametersRow.ParameterName = ParameterName;
			rowPackageProcedureParametersRow.ParameterMode = ParameterMode;
			rowPackageProcedureParametersRow.TypeName = TypeName;
			rowPackageProcedureParametersRow.Precision = Precision;
			rowPackageProcedureParametersRow.Scale = Scale;
			rowPackageProcedureParametersRow.Ordinal = Ordinal;
			rowPackageProcedureParametersRow.IsNullable = IsNullable;
			rowPackageProcedureParametersRow.DbxDataType = DbxDataType;
			rowPackageProcedureParametersRow.IsFixedLength = IsFixedLength;
			rowPackageProcedureParametersRow.IsUnicode = IsUnicode;
			rowPackageProcedureParametersRow.IsLong = IsLong;
			rowPackageProcedureParametersRow.IsUnsigned = IsUnsigned;
			this.AddPackageProcedureParametersRow(rowPackageProcedureParametersRow);
		}

		protected override System.Data.DataTable CreateInstance()
		{
			// Used by the base class, for example in Clone, to create an instance of this typed
			// class instead of a plain DataTable; the new instance already has its columns from
			// the constructor.
			return new TPackageProcedureParametersTable();
		}

		protected override System.Data.DataRow NewRowFromBuilder(DataRowBuilder Builder)
		{
			// Called by NewRow; returning the typed row here is what makes every row of this table
			// a TPackageProcedureParametersRow.
			return new TPackageProcedureParametersRow(Builder);
		}

		protected override Type GetRowType()
		{
			// Reports the row type to the base class, which uses it for example when it creates
			// arrays of rows.
			return typeof(TPackageProcedureParametersRow);
		}

		protected TPackageProcedureParametersRow GetItem(int Index)
		{
			return (TPackageProcedureParametersRow)Rows[Index];
		}

		protected int GetCount()
		{
			return Rows.Count;
		}

		internal void InitClass()
		{
			FColumnCatalogName = new DataColumn("CatalogName", typeof(String));
			// The caption is taken from the public static field of that name on DBXMetaDataReader.
			// If no such public static field exists, GetField returns null and this line throws a
			// NullReferenceException, which aborts construction. The same pattern repeats for
			// every column below, and each column name here must match the one looked up in
			// InitVariables.
			FColumnCatalogName.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SCatalogName").GetValue(null)));
			this.Columns.Add(FColumnCatalogName);
			FColumnSchemaName = new DataColumn("SchemaName", typeof(String));
			FColumnSchemaName.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SSchemaName").GetValue(null)));
			this.Columns.Add(FColumnSchemaName);
			FColumnPackageName = new DataColumn("PackageName", typeof(String));
			FColumnPackageName.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SPackageName").GetValue(null)));
			this.Columns.Add(FColumnPackageName);
			FColumnProcedureName = new DataColumn("ProcedureName", typeof(String));
			FColumnProcedureName.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SProcedureName").GetValue(null)));
			this.Columns.Add(FColumnProcedureName);
			FColumnParameterName = new DataColumn("ParameterName", typeof(String));
			FColumnParameterName.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SParameterName").GetValue(null)));
			this.Columns.Add(FColumnParameterName);
			FColumnParameterMode = new DataColumn("ParameterMode", typeof(String));
			FColumnParameterMode.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SParameterMode").GetValue(null)));
			this.Columns.Add(FColumnParameterMode);
			FColumnTypeName = new DataColumn("TypeName", typeof(String));
			FColumnTypeName.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("STypeName").GetValue(null)));
			this.Columns.Add(FColumnTypeName);
			// Precision, Scale, Ordinal and DbxDataType are int columns, the Is columns are
			// Boolean, and the rest are strings.
			FColumnPrecision = new DataColumn("Precision", typeof(int));
			FColumnPrecision.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SPrecision").GetValue(null)));
			this.Columns.Add(FColumnPrecision);
			FColumnScale = new DataColumn("Scale", typeof(int));
			FColumnScale.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SScale").GetValue(null)));
			this.Columns.Add(FColumnScale);
			FColumnOrdinal = new DataColumn("Ordinal", typeof(int));
			FColumnOrdinal.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SOrdinal").GetValue(null)));
			this.Columns.Add(FColumnOrdinal);
			FColumnIsNullable = new DataColumn("IsNullable", typeof(Boolean));
			FColumnIsNullable.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SIsNullable").GetValue(null)));
			this.Columns.Add(FColumnIsNullable);
			FColumnDbxDataType = new DataColumn("DbxDataType", typeof(int));
			FColumnDbxDataType.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SDbxDataType").GetValue(null)));
			this.Columns.Add(FColumnDbxDataType);
			FColumnIsFixedLength = new DataColumn("IsFixedLength", typeof(Boolean));
			FColumnIsFixedLength.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SIsFixedLength").GetValue(null)));
			this.Columns.Add(FColumnIsFixedLength);
			FColumnIsUnicode = new DataColumn("IsUnicode", typeof(Boolean));
			FColumnIsUnicode.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SIsUnicode").GetValue(null)));
			this.Columns.Add(FColumnIsUnicode);
			FColumnIsLong = new DataColumn("IsLong", typeof(Boolean));
			FColumnIsLong.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SIsLong").GetValue(null)));
			this.Columns.Add(FColumnIsLong);
			FColumnIsUnsigned = new DataColumn("IsUnsigned", typeof(Boolean));
			FColumnIsUnsigned.Caption = ((string)( typeof(ZaldeTix.Units.DBXMetaDataReader).GetField("SIsUnsigned").GetValue(null)));
			this.Columns.Add(FColumnIsUnsigned);
		}

		internal void InitVariables()
		{
			// Each lookup is by exact column name; a name missing from Columns yields null rather
			// than an exception, which leaves that field and its property null.
			FColumnCatalogName = Columns["CatalogName"];
			FColumnSchemaName = Columns["SchemaName"];
			FColumnPackageName = Columns["PackageName"];
			FColumnProcedureName = Columns["ProcedureName"];
			FColumnParameterName = Columns["ParameterName"];
			FColumnParameterMode = Columns["ParameterMode"];
			FColumnTypeName = Columns["TypeName"];
			FColumnPrecision = Columns["Precision"];
			FColumnScale = Columns["Scale"];
			FColumnOrdinal = Columns["Ordinal"];
			FColumnIsNullable = Columns["IsNullable"];
			FColumnDbxDataType = Columns["DbxDataType"];
			FColumnIsFixedLength = Columns["IsFixedLength"];
			FColumnIsUnicode = Columns["IsUnicode"];
			FColumnIsLong = Columns["IsLong"];
			FColumnIsUnsigned = Columns["IsUnsigned"];
		}

		static TPackageProcedureParametersTable()
		{
			// Forces the static constructor of ADOTypedTableStorage to run before this type is
			// first used, so its static setup is done before any table is built;
			// RunClassConstructor runs it at most once.
			RuntimeHelpers.RunClassConstructor(typeof(ADOTypedTableStorage).TypeHandle);
		}
	}
	
}
