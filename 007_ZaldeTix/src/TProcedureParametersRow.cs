// Moved out of ZaldeTix.Units.ADOTypedTableStorage.cs, whose packages and package procedures tables 005's _ZaldeTix.DbxCommonDriver.cs and ZaldeTix.DbxCommonDriver.PackageProcedures.cs hold too.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Resources;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace ZaldeTix{
	/// <summary>
	/// Typed row for the procedure parameters table that has no package column. It holds the same
	/// fifteen columns that the table's InitClass creates, and every accessor goes through the
	/// table's column properties.
	/// </summary>
	[TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TProcedureParametersRow : DataRow
	{
		/// <summary>
		/// The row reads each column through this table's *Column properties on every access
		/// instead of caching the columns. After InitVariables rebinds the table's fields, the
		/// accessors therefore use the rebound columns.
		/// </summary>
		internal TProcedureParametersTable FTableProcedureParameters;

		public TProcedureParametersRow(DataRowBuilder Builder) : base(Builder)
		{
			// This field is null when the row's table is not a TProcedureParametersTable. Every
			// accessor then fails with a NullReferenceException, so rows of this type should only
			// come from that table's NewRowFromBuilder.
			FTableProcedureParameters = Table as TProcedureParametersTable;
		}

		public bool IsCatalogNameNull()
		{
			// IsNull is true only for a DBNull cell. A row fresh from NewProcedureParametersRow
			// gives true for every column, since InitClass sets no default values.
			var result = IsNull(FTableProcedureParameters.CatalogNameColumn);
			return result;
		}

		public void SetCatalogNameNull()
		{
			// Writing DBNull.Value is the only way these rows mark a column as empty. The typed
			// setters take only non-null value types or strings.
			this[FTableProcedureParameters.CatalogNameColumn] = DBNull.Value;
		}

		public bool IsSchemaNameNull()
		{
			var result = IsNull(FTableProcedureParameters.SchemaNameColumn);
			return result;
		}

		public void SetSchemaNameNull()
		{
			this[FTableProcedureParameters.SchemaNameColumn] = DBNull.Value;
		}

		/// <summary>
		/// Each of the three names that tie a parameter to its procedure can be empty on its own.
		/// Test each one a lookup reads before using it.
		/// </summary>
		public bool IsProcedureNameNull()
		{
			var result = IsNull(FTableProcedureParameters.ProcedureNameColumn);
			return result;
		}

		public void SetProcedureNameNull()
		{
			this[FTableProcedureParameters.ProcedureNameColumn] = DBNull.Value;
		}

		public bool IsParameterNameNull()
		{
			var result = IsNull(FTableProcedureParameters.ParameterNameColumn);
			return result;
		}

		public void SetParameterNameNull()
		{
			this[FTableProcedureParameters.ParameterNameColumn] = DBNull.Value;
		}

		/// <summary>
		/// ParameterMode is a free string column. This test and the stored text are the only states
		/// the row tells apart, and no set of allowed modes is checked here.
		/// </summary>
		public bool IsParameterModeNull()
		{
			var result = IsNull(FTableProcedureParameters.ParameterModeColumn);
			return result;
		}

		public void SetParameterModeNull()
		{
			this[FTableProcedureParameters.ParameterModeColumn] = DBNull.Value;
		}

		/// <summary>
		/// TypeName is held apart from DbxDataType: one is a string and the other an int, and
		/// either can be empty while the other is set.
		/// </summary>
		public bool IsTypeNameNull()
		{
			var result = IsNull(FTableProcedureParameters.TypeNameColumn);
			return result;
		}

		public void SetTypeNameNull()
		{
			this[FTableProcedureParameters.TypeNameColumn] = DBNull.Value;
		}

		/// <summary>
		/// A stored 0 and an empty cell differ. A stored 0 gives false here and reads back as 0,
		/// while an empty cell gives true and makes GetPrecision throw.
		/// </summary>
		public bool IsPrecisionNull()
		{
			var result = IsNull(FTableProcedureParameters.PrecisionColumn);
			return result;
		}

		public void SetPrecisionNull()
		{
			this[FTableProcedureParameters.PrecisionColumn] = DBNull.Value;
		}

		public bool IsScaleNull()
		{
			var result = IsNull(FTableProcedureParameters.ScaleColumn);
			return result;
		}

		public void SetScaleNull()
		{
			this[FTableProcedureParameters.ScaleColumn] = DBNull.Value;
		}

		public bool IsOrdinalNull()
		{
			var result = IsNull(FTableProcedureParameters.OrdinalColumn);
			return result;
		}

		public void SetOrdinalNull()
		{
			this[FTableProcedureParameters.OrdinalColumn] = DBNull.Value;
		}

		/// <summary>
		/// True only when the IsNullable flag itself is empty. A stored false gives false, so a
		/// caller needs both this test and GetIsNullable to tell all three states apart.
		/// </summary>
		public bool IsIsNullableNull()
		{
			var result = IsNull(FTableProcedureParameters.IsNullableColumn);
			return result;
		}

		public void SetIsNullableNull()
		{
			this[FTableProcedureParameters.IsNullableColumn] = DBNull.Value;
		}

		public bool IsDbxDataTypeNull()
		{
			var result = IsNull(FTableProcedureParameters.DbxDataTypeColumn);
			return result;
		}

		public void SetDbxDataTypeNull()
		{
			this[FTableProcedureParameters.DbxDataTypeColumn] = DBNull.Value;
		}

		public bool IsIsFixedLengthNull()
		{
			var result = IsNull(FTableProcedureParameters.IsFixedLengthColumn);
			return result;
		}

		public void SetIsFixedLengthNull()
		{
			this[FTableProcedureParameters.IsFixedLengthColumn] = DBNull.Value;
		}

		public bool IsIsUnicodeNull()
		{
			var result = IsNull(FTableProcedureParameters.IsUnicodeColumn);
			return result;
		}

		public void SetIsUnicodeNull()
		{
			this[FTableProcedureParameters.IsUnicodeColumn] = DBNull.Value;
		}

		/// <summary>
		/// Each of the four flags IsFixedLength, IsUnicode, IsLong and IsUnsigned has its own null
		/// test, so a row can hold some flags and leave others empty.
		/// </summary>
		public bool IsIsLongNull()
		{
			var result = IsNull(FTableProcedureParameters.IsLongColumn);
			return result;
		}

		public void SetIsLongNull()
		{
			this[FTableProcedureParameters.IsLongColumn] = DBNull.Value;
		}

		public bool IsIsUnsignedNull()
		{
			var result = IsNull(FTableProcedureParameters.IsUnsignedColumn);
			return result;
		}

		public void SetIsUnsignedNull()
		{
			this[FTableProcedureParameters.IsUnsignedColumn] = DBNull.Value;
		}

		/// <summary>
		/// Browsable(false) keeps these typed properties out of designer property grids. The same
		/// holds for every property marked this way.
		/// </summary>
		[Browsable(false)]
		public string CatalogName
		{
			// The getter forwards to GetCatalogName and keeps its DBNull rule, and the setter
			// forwards to SetCatalogName. Every typed property in this class is built the same
			// way.
			get
			{
				var result = GetCatalogName();
				return result;
			}
			set
			{
				SetCatalogName(value);
			}
		}

		protected internal string GetCatalogName()
		{
			// Casting DBNull to string throws InvalidCastException, so call IsCatalogNameNull
			// first when the column may be empty. The same rule holds for every typed getter in
			// these rows.
			var result = (string) this[FTableProcedureParameters.CatalogNameColumn];
			return result;
		}

		/// <summary>
		/// On a row already in the table whose changes were accepted, this write moves its RowState
		/// from Unchanged to Modified. On a detached row it only stores the value.
		/// </summary>
		protected internal void SetCatalogName(string NewValue)
		{
			this[FTableProcedureParameters.CatalogNameColumn] = NewValue;
		}

		[Browsable(false)]
		public string SchemaName
		{
			get
			{
				var result = GetSchemaName();
				return result;
			}
			set
			{
				SetSchemaName(value);
			}
		}

		protected internal string GetSchemaName()
		{
			var result = (string) this[FTableProcedureParameters.SchemaNameColumn];
			return result;
		}

		protected internal void SetSchemaName(string NewValue)
		{
			this[FTableProcedureParameters.SchemaNameColumn] = NewValue;
		}

		[Browsable(false)]
		public string ProcedureName
		{
			get
			{
				var result = GetProcedureName();
				return result;
			}
			set
			{
				SetProcedureName(value);
			}
		}

		protected internal string GetProcedureName()
		{
			var result = (string) this[FTableProcedureParameters.ProcedureNameColumn];
			return result;
		}

		/// <summary>
		/// A rename here changes only this row. Other parameter rows of the same procedure keep the
		/// old name, so a match by name would split them.
		/// </summary>
		protected internal void SetProcedureName(string NewValue)
		{
			this[FTableProcedureParameters.ProcedureNameColumn] = NewValue;
		}

		[Browsable(false)]
		public string ParameterName
		{
			get
			{
				var result = GetParameterName();
				return result;
			}
			set
			{
				SetParameterName(value);
			}
		}

		protected internal string GetParameterName()
		{
			var result = (string) this[FTableProcedureParameters.ParameterNameColumn];
			return result;
		}

		protected internal void SetParameterName(string NewValue)
		{
			this[FTableProcedureParameters.ParameterNameColumn] = NewValue;
		}

		[Browsable(false)]
		public string ParameterMode
		{
			get
			{
				var result = GetParameterMode();
				return result;
			}
			set
			{
				SetParameterMode(value);
			}
		}

		protected internal string GetParameterMode()
		{
			var result = (string) this[FTableProcedureParameters.ParameterModeColumn];
			return result;
		}

		protected internal void SetParameterMode(string NewValue)
		{
			this[FTableProcedureParameters.ParameterModeColumn] = NewValue;
		}

		[Browsable(false)]
		public string TypeName
		{
			get
			{
				var result = GetTypeName();
				return result;
			}
			set
			{
				SetTypeName(value);
			}
		}

		/// <summary>
		/// Strings are returned exactly as stored. Nothing here trims them or changes their case.
		/// </summary>
		protected internal string GetTypeName()
		{
			var result = (string) this[FTableProcedureParameters.TypeNameColumn];
			return result;
		}

		protected internal void SetTypeName(string NewValue)
		{
			this[FTableProcedureParameters.TypeNameColumn] = NewValue;
		}

		[Browsable(false)]
		public int Precision
		{
			get
			{
				var result = GetPrecision();
				return result;
			}
			set
			{
				SetPrecision(value);
			}
		}

		protected internal int GetPrecision()
		{
			// The value is unboxed as int. A DBNull value, or a value boxed as any other numeric
			// type, throws InvalidCastException, so check IsPrecisionNull first.
			var result = (int) this[FTableProcedureParameters.PrecisionColumn];
			return result;
		}

		/// <summary>
		/// Any int is stored as given, and nothing here checks its sign or range. After
		/// SetPrecision(18), GetPrecision returns 18 and IsPrecisionNull returns false.
		/// </summary>
		protected internal void SetPrecision(int NewValue)
		{
			this[FTableProcedureParameters.PrecisionColumn] = NewValue;
		}

		[Browsable(false)]
		public int Scale
		{
			get
			{
				var result = GetScale();
				return result;
			}
			set
			{
				SetScale(value);
			}
		}

		protected internal int GetScale()
		{
			var result = (int) this[FTableProcedureParameters.ScaleColumn];
			return result;
		}

		protected internal void SetScale(int NewValue)
		{
			this[FTableProcedureParameters.ScaleColumn] = NewValue;
		}

		[Browsable(false)]
		public int Ordinal
		{
			get
			{
				var result = GetOrdinal();
				return result;
			}
			set
			{
				SetOrdinal(value);
			}
		}

		/// <summary>
		/// Only this row's cell is read. Nothing here compares it with other rows, so duplicate or
		/// missing ordinals among a procedure's parameters pass through unchanged.
		/// </summary>
		protected internal int GetOrdinal()
		{
			var result = (int) this[FTableProcedureParameters.OrdinalColumn];
			return result;
		}

		protected internal void SetOrdinal(int NewValue)
		{
			// The table's InitClass adds no unique constraint, so two rows can be given the same
			// Ordinal without error.
			this[FTableProcedureParameters.OrdinalColumn] = NewValue;
		}

		[Browsable(false)]
		public bool IsNullable
		{
			get
			{
				var result = GetIsNullable();
				return result;
			}
			set
			{
				SetIsNullable(value);
			}
		}

		protected internal bool GetIsNullable()
		{
			// The value is unboxed as bool, which throws on DBNull. Check IsIsNullableNull before
			// reading.
			var result = (bool) this[FTableProcedureParameters.IsNullableColumn];
			return result;
		}

		/// <summary>
		/// This stores true or false. This setter cannot write DBNull, so to leave the flag empty,
		/// call SetIsNullableNull instead.
		/// </summary>
		protected internal void SetIsNullable(bool NewValue)
		{
			this[FTableProcedureParameters.IsNullableColumn] = NewValue;
		}

		[Browsable(false)]
		public int DbxDataType
		{
			get
			{
				var result = GetDbxDataType();
				return result;
			}
			set
			{
				SetDbxDataType(value);
			}
		}

		protected internal int GetDbxDataType()
		{
			// Unboxing DBNull here throws, so check IsDbxDataTypeNull before reading.
			var result = (int) this[FTableProcedureParameters.DbxDataTypeColumn];
			return result;
		}

		protected internal void SetDbxDataType(int NewValue)
		{
			// The number is stored as given. Nothing here maps it to a data type or checks it
			// against known values.
			this[FTableProcedureParameters.DbxDataTypeColumn] = NewValue;
		}

		[Browsable(false)]
		public bool IsFixedLength
		{
			get
			{
				var result = GetIsFixedLength();
				return result;
			}
			set
			{
				SetIsFixedLength(value);
			}
		}

		protected internal bool GetIsFixedLength()
		{
			var result = (bool) this[FTableProcedureParameters.IsFixedLengthColumn];
			return result;
		}

		protected internal void SetIsFixedLength(bool NewValue)
		{
			this[FTableProcedureParameters.IsFixedLengthColumn] = NewValue;
		}

		[Browsable(false)]
		public bool IsUnicode
		{
			get
			{
				var result = GetIsUnicode();
				return result;
			}
			set
			{
				SetIsUnicode(value);
			}
		}

		/// <summary>
		/// Like every bool getter here, this reads a stored true or false. An empty cell throws, so
		/// test IsIsUnicodeNull first.
		/// </summary>
		protected internal bool GetIsUnicode()
		{
			var result = (bool) this[FTableProcedureParameters.IsUnicodeColumn];
			return result;
		}

		protected internal void SetIsUnicode(bool NewValue)
		{
			this[FTableProcedureParameters.IsUnicodeColumn] = NewValue;
		}

		[Browsable(false)]
		public bool IsLong
		{
			get
			{
				var result = GetIsLong();
				return result;
			}
			set
			{
				SetIsLong(value);
			}
		}

		protected internal bool GetIsLong()
		{
			var result = (bool) this[FTableProcedureParameters.IsLongColumn];
			return result;
		}

		protected internal void SetIsLong(bool NewValue)
		{
			// This writes one flag only. The other flags and the row's other columns keep their
			// values.
			this[FTableProcedureParameters.IsLongColumn] = NewValue;
		}

		[Browsable(false)]
		public bool IsUnsigned
		{
			get
			{
				var result = GetIsUnsigned();
				return result;
			}
			set
			{
				SetIsUnsigned(value);
			}
		}

		protected internal bool GetIsUnsigned()
		{
			var result = (bool) this[FTableProcedureParameters.IsUnsignedColumn];
			return result;
		}

		protected internal void SetIsUnsigned(bool NewValue)
		{
			this[FTableProcedureParameters.IsUnsignedColumn] = NewValue;
		}
		/// <summary>
		/// Runs the unit's class constructor before this type is first used, so unit-level setup is
		/// always done ahead of any row.
		/// </summary>
		static TProcedureParametersRow()
		{
			// RunClassConstructor runs that type initializer at most once. If it has already run,
			// this call returns without doing anything.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
		}
	}

}
