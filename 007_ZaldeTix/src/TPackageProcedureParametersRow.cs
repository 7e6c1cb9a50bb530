// Moved out of ZaldeTix.DbxMetaData.PackageProcedureParametersCopy.cs, whose package procedure parameters table 005's ZaldeTix.DbxCommonDriver.PackageProcedures.cs holds too.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using ZaldeTix.Units;
using Elrevia.Delphi;

namespace ZaldeTix
{
	/// <summary>Row class for the PackageProcedureParameters table.</summary>
	[TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TPackageProcedureParametersRow : DataRow
	{
		/// <summary>
		/// This is set once in the constructor and stays the table that built the row, even after
		/// the row is detached or removed.
		/// </summary>
		internal TPackageProcedureParametersTable FTablePackageProcedureParameters;

		/// <summary>Methods</summary>
		public bool IsCatalogNameNull()
		{
			// Call this before the typed CatalogName getter whenever the column may be empty.
			return IsNull(FTablePackageProcedureParameters.CatalogNameColumn);
		}

		/// <summary>
		/// After this call IsCatalogNameNull returns true, and reading CatalogName throws until a
		/// string is written again. Every Set*Null method below clears only its own column and
		/// leaves the other columns as they were.
		/// </summary>
		public void SetCatalogNameNull()
		{
			this[FTablePackageProcedureParameters.CatalogNameColumn] = DBNull.Value;
		}

		public bool IsSchemaNameNull()
		{
			return IsNull(FTablePackageProcedureParameters.SchemaNameColumn);
		}

		public void SetSchemaNameNull()
		{
			this[FTablePackageProcedureParameters.SchemaNameColumn] = DBNull.Value;
		}

		/// <summary>
		/// PackageName is the one column these rows carry beyond those of TProcedureParametersRow.
		/// The other fifteen columns and their accessors match that class name for name, so code
		/// that handles both row types differs only here.
		/// </summary>
		public bool IsPackageNameNull()
		{
			return IsNull(FTablePackageProcedureParameters.PackageNameColumn);
		}

		public void SetPackageNameNull()
		{
			this[FTablePackageProcedureParameters.PackageNameColumn] = DBNull.Value;
		}

		/// <summary>
		/// Catalog, schema, package and procedure names each have their own null test, so a row may
		/// hold some of them and lack others. Test each one you read before reading it.
		/// </summary>
		public bool IsProcedureNameNull()
		{
			return IsNull(FTablePackageProcedureParameters.ProcedureNameColumn);
		}

		public void SetProcedureNameNull()
		{
			this[FTablePackageProcedureParameters.ProcedureNameColumn] = DBNull.Value;
		}

		public bool IsParameterNameNull()
		{
			return IsNull(FTablePackageProcedureParameters.ParameterNameColumn);
		}

		public void SetParameterNameNull()
		{
			this[FTablePackageProcedureParameters.ParameterNameColumn] = DBNull.Value;
		}

		/// <summary>
		/// ParameterMode is a free string column. Nothing here checks which text it holds, so an
		/// empty cell and some stored text are the only states this code tells apart.
		/// </summary>
		public bool IsParameterModeNull()
		{
			return IsNull(FTablePackageProcedureParameters.ParameterModeColumn);
		}

		public void SetParameterModeNull()
		{
			this[FTablePackageProcedureParameters.ParameterModeColumn] = DBNull.Value;
		}

		public bool IsTypeNameNull()
		{
			return IsNull(FTablePackageProcedureParameters.TypeNameColumn);
		}

		public void SetTypeNameNull()
		{
			this[FTablePackageProcedureParameters.TypeNameColumn] = DBNull.Value;
		}

		/// <summary>
		/// For the int and bool columns, this test is the only way to tell an empty cell from a
		/// stored value. A stored 0 gives false here, and only a DBNull cell gives true.
		/// </summary>
		public bool IsPrecisionNull()
		{
			return IsNull(FTablePackageProcedureParameters.PrecisionColumn);
		}

		public void SetPrecisionNull()
		{
			// This is the only way to clear a value-type column, because the int and bool setters
			// always store a value.
			this[FTablePackageProcedureParameters.PrecisionColumn] = DBNull.Value;
		}

		/// <summary>
		/// Scale and Precision are cleared and tested separately, so a row may have one set and the
		/// other empty.
		/// </summary>
		public bool IsScaleNull()
		{
			return IsNull(FTablePackageProcedureParameters.ScaleColumn);
		}

		public void SetScaleNull()
		{
			this[FTablePackageProcedureParameters.ScaleColumn] = DBNull.Value;
		}

		/// <summary>
		/// A loop that reads Ordinal over many rows should test this first. One row with an empty
		/// Ordinal makes the getter throw and stops the loop at that row.
		/// </summary>
		public bool IsOrdinalNull()
		{
			return IsNull(FTablePackageProcedureParameters.OrdinalColumn);
		}

		public void SetOrdinalNull()
		{
			this[FTablePackageProcedureParameters.OrdinalColumn] = DBNull.Value;
		}

		/// <summary>
		/// This asks whether the IsNullable flag is empty, not whether it is false. A stored false
		/// gives false here and only a DBNull cell gives true, so a caller needs both this and
		/// IsNullable to read all three states.
		/// </summary>
		public bool IsIsNullableNull()
		{
			return IsNull(FTablePackageProcedureParameters.IsNullableColumn);
		}

		public void SetIsNullableNull()
		{
			this[FTablePackageProcedureParameters.IsNullableColumn] = DBNull.Value;
		}

		/// <summary>
		/// An empty DbxDataType is a separate state from any stored number, 0 included. Test this
		/// before reading DbxDataType.
		/// </summary>
		public bool IsDbxDataTypeNull()
		{
			return IsNull(FTablePackageProcedureParameters.DbxDataTypeColumn);
		}

		public void SetDbxDataTypeNull()
		{
			this[FTablePackageProcedureParameters.DbxDataTypeColumn] = DBNull.Value;
		}

		public bool IsIsFixedLengthNull()
		{
			return IsNull(FTablePackageProcedureParameters.IsFixedLengthColumn);
		}

		public void SetIsFixedLengthNull()
		{
			this[FTablePackageProcedureParameters.IsFixedLengthColumn] = DBNull.Value;
		}

		public bool IsIsUnicodeNull()
		{
			return IsNull(FTablePackageProcedureParameters.IsUnicodeColumn);
		}

		public void SetIsUnicodeNull()
		{
			this[FTablePackageProcedureParameters.IsUnicodeColumn] = DBNull.Value;
		}

		public bool IsIsLongNull()
		{
			return IsNull(FTablePackageProcedureParameters.IsLongColumn);
		}

		public void SetIsLongNull()
		{
			this[FTablePackageProcedureParameters.IsLongColumn] = DBNull.Value;
		}

		public bool IsIsUnsignedNull()
		{
			return IsNull(FTablePackageProcedureParameters.IsUnsignedColumn);
		}

		public void SetIsUnsignedNull()
		{
			this[FTablePackageProcedureParameters.IsUnsignedColumn] = DBNull.Value;
		}

		protected internal string GetCatalogName()
		{
			// A column holding DBNull makes this cast throw InvalidCastException, so call
			// IsCatalogNameNull first when the value may be missing. The same rule applies to
			// every typed getter below.
			return ((string)( this[FTablePackageProcedureParameters.CatalogNameColumn]));
		}

		protected internal void SetCatalogName(string NewValue)
		{
			// A C# null passed in is stored as null, not as DBNull.
			this[FTablePackageProcedureParameters.CatalogNameColumn] = NewValue;
		}

		protected internal string GetSchemaName()
		{
			return ((string)( this[FTablePackageProcedureParameters.SchemaNameColumn]));
		}

		protected internal void SetSchemaName(string NewValue)
		{
			this[FTablePackageProcedureParameters.SchemaNameColumn] = NewValue;
		}

		protected internal string GetPackageName()
		{
			return ((string)( this[FTablePackageProcedureParameters.PackageNameColumn]));
		}

		protected internal void SetPackageName(string NewValue)
		{
			this[FTablePackageProcedureParameters.PackageNameColumn] = NewValue;
		}

		protected internal string GetProcedureName()
		{
			return ((string)( this[FTablePackageProcedureParameters.ProcedureNameColumn]));
		}

		protected internal void SetProcedureName(string NewValue)
		{
			this[FTablePackageProcedureParameters.ProcedureNameColumn] = NewValue;
		}

		protected internal string GetParameterName()
		{
			return ((string)( this[FTablePackageProcedureParameters.ParameterNameColumn]));
		}

		protected internal void SetParameterName(string NewValue)
		{
			this[FTablePackageProcedureParameters.ParameterNameColumn] = NewValue;
		}

		protected internal string GetParameterMode()
		{
			return ((string)( this[FTablePackageProcedureParameters.ParameterModeColumn]));
		}

		protected internal void SetParameterMode(string NewValue)
		{
			this[FTablePackageProcedureParameters.ParameterModeColumn] = NewValue;
		}

		protected internal string GetTypeName()
		{
			return ((string)( this[FTablePackageProcedureParameters.TypeNameColumn]));
		}

		protected internal void SetTypeName(string NewValue)
		{
			this[FTablePackageProcedureParameters.TypeNameColumn] = NewValue;
		}

		protected internal int GetPrecision()
		{
			// Integer and Boolean columns cannot hold a default in place of DBNull. A null
			// Precision or any null flag throws here instead of returning 0 or false.
			return ((int)(this[FTablePackageProcedureParameters.PrecisionColumn]));
		}

		/// <summary>
		/// The value is stored as given, and nothing here checks its sign or range. For example,
		/// after SetPrecision(10) GetPrecision returns 10 and IsPrecisionNull returns false.
		/// </summary>
		protected internal void SetPrecision(int NewValue)
		{
			this[FTablePackageProcedureParameters.PrecisionColumn] = NewValue;
		}

		protected internal int GetScale()
		{
			return ((int)(this[FTablePackageProcedureParameters.ScaleColumn]));
		}

		protected internal void SetScale(int NewValue)
		{
			this[FTablePackageProcedureParameters.ScaleColumn] = NewValue;
		}

		/// <summary>
		/// Only this row's cell is read. Nothing here compares it with the ordinals of other rows,
		/// so duplicates or gaps pass through unchanged.
		/// </summary>
		protected internal int GetOrdinal()
		{
			return ((int)(this[FTablePackageProcedureParameters.OrdinalColumn]));
		}

		protected internal void SetOrdinal(int NewValue)
		{
			this[FTablePackageProcedureParameters.OrdinalColumn] = NewValue;
		}

		/// <summary>
		/// Only a stored true or false comes back. An empty cell does not read as false; it throws,
		/// so IsIsNullableNull decides whether this may be called.
		/// </summary>
		protected internal bool GetIsNullable()
		{
			return ((bool)(this[FTablePackageProcedureParameters.IsNullableColumn]));
		}

		protected internal void SetIsNullable(bool NewValue)
		{
			this[FTablePackageProcedureParameters.IsNullableColumn] = NewValue;
		}

		/// <summary>
		/// The stored number is returned as it is. Nothing here maps it to a type or checks it
		/// against any set of known values.
		/// </summary>
		protected internal int GetDbxDataType()
		{
			return ((int)(this[FTablePackageProcedureParameters.DbxDataTypeColumn]));
		}

		protected internal void SetDbxDataType(int NewValue)
		{
			this[FTablePackageProcedureParameters.DbxDataTypeColumn] = NewValue;
		}

		protected internal bool GetIsFixedLength()
		{
			return ((bool)(this[FTablePackageProcedureParameters.IsFixedLengthColumn]));
		}

		protected internal void SetIsFixedLength(bool NewValue)
		{
			this[FTablePackageProcedureParameters.IsFixedLengthColumn] = NewValue;
		}

		protected internal bool GetIsUnicode()
		{
			return ((bool)(this[FTablePackageProcedureParameters.IsUnicodeColumn]));
		}

		protected internal void SetIsUnicode(bool NewValue)
		{
			this[FTablePackageProcedureParameters.IsUnicodeColumn] = NewValue;
		}

		protected internal bool GetIsLong()
		{
			return ((bool)(this[FTablePackageProcedureParameters.IsLongColumn]));
		}

		protected internal void SetIsLong(bool NewValue)
		{
			this[FTablePackageProcedureParameters.IsLongColumn] = NewValue;
		}

		protected internal bool GetIsUnsigned()
		{
			return ((bool)(this[FTablePackageProcedureParameters.IsUnsignedColumn]));
		}

		protected internal void SetIsUnsigned(bool NewValue)
		{
			this[FTablePackageProcedureParameters.IsUnsignedColumn] = NewValue;
		}

		/// <summary>Properties</summary>
		[Browsable(false)]
		public string CatalogName
		{
			// The property adds nothing to GetCatalogName, so it throws on an empty cell in the
			// same way. Every property below forwards to its own Get and Set pair in this manner.
			get
			{
				return GetCatalogName();
			}
			// Writing through the property and through SetCatalogName has the same effect, since
			// the setter only forwards the value.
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
				return GetSchemaName();
			}
			set
			{
				SetSchemaName(value);
			}
		}

		[Browsable(false)]
		public string PackageName
		{
			get
			{
				return GetPackageName();
			}
			set
			{
				SetPackageName(value);
			}
		}

		[Browsable(false)]
		public string ProcedureName
		{
			get
			{
				return GetProcedureName();
			}
			set
			{
				SetProcedureName(value);
			}
		}

		[Browsable(false)]
		public string ParameterName
		{
			get
			{
				return GetParameterName();
			}
			set
			{
				SetParameterName(value);
			}
		}

		[Browsable(false)]
		public string ParameterMode
		{
			get
			{
				return GetParameterMode();
			}
			set
			{
				SetParameterMode(value);
			}
		}

		[Browsable(false)]
		public string TypeName
		{
			get
			{
				return GetTypeName();
			}
			set
			{
				SetTypeName(value);
			}
		}

		/// <summary>
		/// If Precision has never been written and its column has no default, reading this throws
		/// because the cell holds DBNull. After Precision = 10 it returns 10, and after
		/// SetPrecisionNull it throws again.
		/// </summary>
		[Browsable(false)]
		public int Precision
		{
			get
			{
				return GetPrecision();
			}
			set
			{
				SetPrecision(value);
			}
		}

		[Browsable(false)]
		public int Scale
		{
			get
			{
				return GetScale();
			}
			set
			{
				SetScale(value);
			}
		}

		[Browsable(false)]
		public int Ordinal
		{
			get
			{
				return GetOrdinal();
			}
			set
			{
				SetOrdinal(value);
			}
		}

		/// <summary>
		/// IsNullable, IsFixedLength, IsUnicode, IsLong and IsUnsigned are the five bool
		/// properties. Each reads its flag by unboxing to bool, so each follows the same DBNull
		/// rule as GetIsNullable.
		/// </summary>
		[Browsable(false)]
		public bool IsNullable
		{
			get
			{
				return GetIsNullable();
			}
			set
			{
				SetIsNullable(value);
			}
		}

		[Browsable(false)]
		public int DbxDataType
		{
			get
			{
				return GetDbxDataType();
			}
			set
			{
				SetDbxDataType(value);
			}
		}

		[Browsable(false)]
		public bool IsFixedLength
		{
			get
			{
				return GetIsFixedLength();
			}
			set
			{
				SetIsFixedLength(value);
			}
		}

		[Browsable(false)]
		public bool IsUnicode
		{
			get
			{
				return GetIsUnicode();
			}
			set
			{
				SetIsUnicode(value);
			}
		}

		[Browsable(false)]
		public bool IsLong
		{
			get
			{
				return GetIsLong();
			}
			set
			{
				SetIsLong(value);
			}
		}

		[Browsable(false)]
		public bool IsUnsigned
		{
			get
			{
				return GetIsUnsigned();
			}
			set
			{
				SetIsUnsigned(value);
			}
		}

		public TPackageProcedureParametersRow(DataRowBuilder Builder): base(Builder)
		{
			// The owning table is cached once here so every accessor reaches its columns without a
			// cast. The cast succeeds only when the builder comes from a
			// TPackageProcedureParametersTable.
			FTablePackageProcedureParameters = (TPackageProcedureParametersTable)Table;
		}

		static TPackageProcedureParametersRow()
		{
			// This forces the same storage static initialiser to run when a row type is touched
			// before any table exists.
			RuntimeHelpers.RunClassConstructor(typeof(ADOTypedTableStorage).TypeHandle);
		}

	}
}
