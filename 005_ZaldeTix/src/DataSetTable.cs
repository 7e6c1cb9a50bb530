/*
 * Adapts ADO.NET DataTable and DataRow metadata to the DBX table model, translating between
 * DataColumn CLR types and integer DBX data-type codes in both directions. TDBXADOTable keeps two
 * static, lazily built maps from CLR types to type codes and byte sizes, shared by all instances
 * and filled under a lock on first lookup. TDBXDataRowTable exposes a single DataRow as a one-row
 * cursor, and CreateOriginalRow wraps the same DataRow in such a cursor that reads its Original
 * version when one exists. Both classes force the DBXADOReaders unit's class constructor to run
 * before they are used.
 */
namespace ZaldeTix {
    using System;
    using System.Data;
    using System.Collections;
    using System.ComponentModel;
    
    
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXADOReaders")]
    public abstract partial class TDBXADOTable : TDBXRowTable {
        
        /// <summary>
        /// Static map from CLR Type to DBX data-type code, created together with FSizeMap by
        /// InitTypeMap and null until the first ToColumnType or ToColumnSize call.
        /// </summary>
        internal static System.Collections.Hashtable FTypeMap;
        
        /// <summary>
        /// Static map from CLR Type to its size in bytes, with 0 for the variable-length string,
        /// char[] and byte[] entries; it is always built in the same locked block as FTypeMap.
        /// </summary>
        internal static System.Collections.Hashtable FSizeMap;
        
        /// <summary>
        ///Gets the zero-based column ordinal given the case-insensitive name of the column.
        ///</summary>
        ///<remarks>
        ///returns -1 if none.
        ///</remarks>
        public override int GetOrdinal(
                    [System.Runtime.InteropServices.In]
                    string ColumnName) {
            // Scans the columns in order and returns the first index whose Name compares equal
            // under CompareStr, so with duplicate names the earliest wins; a null Columns array is
            // treated as zero columns and yields -1.
            TDBXValueType[] LColumns = this.Columns;
            int LCount = (LColumns != null) ? LColumns.Length : 0;
            for (int LIndex = 0; LIndex < LCount; LIndex++) {
                if ((Elrevia.Delphi.Units.System.CompareStr(LColumns[LIndex].Name, ColumnName) == 0)) {
                    return LIndex;
                }
            }
            return -1;
        }
        
        /// <summary>
        ///Converts the specified System Type to an integer representing its type.
        ///</summary>
        public int ToColumnType(
                    [System.Runtime.InteropServices.In]
                    Type DataType) {
            int LResult;
            // The maps are built on first use, so every lookup goes through InitTypeMap; for
            // example typeof(int) yields 6 and typeof(decimal) yields 8.
            InitTypeMap();
            if (FTypeMap.ContainsKey(DataType)) {
                LResult = ((int)(FTypeMap[DataType]));
            }
            else {
                // Any type not registered in InitTypeMap, such as Guid, throws rather than
                // returning a default code.
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUnexpectedMetaDataType"));
            }
            return LResult;
        }
        
        /// <summary>
        ///Converts the specified System.Type to an integer representing its size.
        ///</summary>
        public int ToColumnSize(
                    [System.Runtime.InteropServices.In]
                    Type DataType) {
            int LResult;
            // Same lookup as ToColumnType but against FSizeMap: typeof(long) gives 8,
            // typeof(short) gives 2, and typeof(string) gives 0 because it has no fixed size.
            InitTypeMap();
            if (FSizeMap.ContainsKey(DataType)) {
                LResult = ((int)(FSizeMap[DataType]));
            }
            else {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUnexpectedMetaDataType"));
            }
            return LResult;
        }
        
        /// <summary>
        /// Produces one TDBXValueType per DataColumn at the same ordinal, so the indexes match
        /// DataTable column positions; the first column whose type CreateValueType rejects aborts
        /// the whole conversion with an exception.
        /// </summary>
        internal static TDBXValueType[] ColumnsToValueTypes(DataColumnCollection Columns) {
            TDBXValueType[] LValueTypes = new TDBXValueType[Columns.Count];
            for (int LIndex = 0; LIndex < Columns.Count; LIndex++) {
                LValueTypes[LIndex] = TDBXADOTable.CreateValueType(Columns[LIndex]);
            }
            return LValueTypes;
        }
        
        internal static System.Data.DataColumn CreateDataColumn(TDBXValueType ValueType) {
            System.Data.DataColumn LColumn;
            System.Type LDataType = null;
            // Maps a DBX type code back to a CLR type for the new DataColumn; for example code 7
            // becomes double and code 26 becomes string, and these scalar codes agree with the
            // ones CreateValueType and InitTypeMap assign.
            switch (ValueType.DataType) {
                case 7: {
                    LDataType = typeof(double);
                    break;
                }
                case 27: {
                    LDataType = typeof(float);
                    break;
                }
                case 4: {
                    LDataType = typeof(bool);
                    break;
                }
                case 29: {
                    LDataType = typeof(byte);
                    break;
                }
                case 28: {
                    LDataType = typeof(sbyte);
                    break;
                }
                case 5: {
                    LDataType = typeof(short);
                    break;
                }
                case 6: {
                    LDataType = typeof(int);
                    break;
                }
                case 18: {
                    LDataType = typeof(long);
                    break;
                }
                case 26: {
                    LDataType = typeof(string);
                    break;
                }
                case 2: {
                    LDataType = typeof(System.DateTime);
                    break;
                }
                case 9: {
                    LDataType = typeof(object);
                    break;
                }
                case 8: {
                    LDataType = typeof(decimal);
                    break;
                }
                case 12: {
                    LDataType = typeof(ushort);
                    break;
                }
                case 13: {
                    LDataType = typeof(uint);
                    break;
                }
                case 19: {
                    LDataType = typeof(ulong);
                    break;
                }
                // Codes with no case here, including 31, which InitTypeMap assigns to char[],
                // raise the unexpected-metadata error instead of producing a column.
                default: {
                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUnexpectedMetaDataType"));
                }
            }
            // The column name comes from ValueType.Name and the caption from DisplayName, which is
            // the reverse of the assignment in CreateValueType.
            LColumn = new System.Data.DataColumn(ValueType.Name, LDataType);
            LColumn.Caption = ValueType.DisplayName;
            return LColumn;
        }
        
        internal static TDBXValueType CreateValueType(System.Data.DataColumn Column) {
            TDBXValueType LValueType;
            LValueType = new TDBXValueType();
            // Switches on TypeCode rather than Type, so every type whose TypeCode is Object,
            // including byte[], Guid and other non-primitive types, collapses to code 9; passing
            // that code to CreateDataColumn therefore yields a column typed object, not the
            // original type.
            switch (System.Type.GetTypeCode(Column.DataType)) {
                case System.TypeCode.Double: {
                    LValueType.DataType = 7;
                    break;
                }
                case System.TypeCode.Single: {
                    LValueType.DataType = 27;
                    break;
                }
                case System.TypeCode.Boolean: {
                    LValueType.DataType = 4;
                    break;
                }
                case System.TypeCode.Byte: {
                    LValueType.DataType = 29;
                    break;
                }
                case System.TypeCode.SByte: {
                    LValueType.DataType = 28;
                    break;
                }
                case System.TypeCode.Int16: {
                    LValueType.DataType = 5;
                    break;
                }
                case System.TypeCode.Int32: {
                    LValueType.DataType = 6;
                    break;
                }
                case System.TypeCode.Int64: {
                    LValueType.DataType = 18;
                    break;
                }
                case System.TypeCode.String: {
                    LValueType.DataType = 26;
                    break;
                }
                case System.TypeCode.DateTime: {
                    LValueType.DataType = 2;
                    break;
                }
                case System.TypeCode.Object: {
                    LValueType.DataType = 9;
                    break;
                }
                case System.TypeCode.Decimal: {
                    LValueType.DataType = 8;
                    break;
                }
                case System.TypeCode.UInt16: {
                    LValueType.DataType = 12;
                    break;
                }
                case System.TypeCode.UInt32: {
                    LValueType.DataType = 13;
                    break;
                }
                case System.TypeCode.UInt64: {
                    LValueType.DataType = 19;
                    break;
                }
                // TypeCode values with no case, such as Char, DBNull and Empty, throw the
                // unexpected-metadata error.
                default: {
                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUnexpectedMetaDataType"));
                }
            }
            LValueType.Name = Column.ColumnName;
            LValueType.DisplayName = Column.Caption;
            return LValueType;
        }
        
        internal void InitTypeMap() {
            // Locks on the class's Type object so that concurrent first calls cannot both populate
            // the static maps; Hashtable.Add would throw on a duplicate key if two threads filled
            // them.
            System.Threading.Monitor.Enter(typeof(TDBXADOTable));
            try {
                // Only FTypeMap is tested because both maps are created and filled inside this one
                // locked block, so FSizeMap is non-null whenever FTypeMap is.
                if ((FTypeMap == null)) {
                    FTypeMap = new System.Collections.Hashtable();
                    FSizeMap = new System.Collections.Hashtable();
                    FTypeMap.Add(typeof(byte), 29);
                    FSizeMap.Add(typeof(byte), 1);
                    FTypeMap.Add(typeof(sbyte), 28);
                    FSizeMap.Add(typeof(sbyte), 1);
                    FTypeMap.Add(typeof(short), 5);
                    FSizeMap.Add(typeof(short), 2);
                    FTypeMap.Add(typeof(int), 6);
                    FSizeMap.Add(typeof(int), 4);
                    FTypeMap.Add(typeof(long), 18);
                    FSizeMap.Add(typeof(long), 8);
                    FTypeMap.Add(typeof(string), 26);
                    FSizeMap.Add(typeof(string), 0);
                    FTypeMap.Add(typeof(char[]), 31);
                    FSizeMap.Add(typeof(char[]), 0);
                    FTypeMap.Add(typeof(bool), 4);
                    FSizeMap.Add(typeof(bool), 1);
                    FTypeMap.Add(typeof(decimal), 8);
                    FSizeMap.Add(typeof(decimal), 16);
                    FTypeMap.Add(typeof(byte[]), 9);
                    FSizeMap.Add(typeof(byte[]), 0);
                    FTypeMap.Add(typeof(System.DateTime), 2);
                    FSizeMap.Add(typeof(System.DateTime), 8);
                    FTypeMap.Add(typeof(ushort), 12);
                    FSizeMap.Add(typeof(ushort), 2);
                    FTypeMap.Add(typeof(uint), 13);
                    FSizeMap.Add(typeof(uint), 4);
                    FTypeMap.Add(typeof(ulong), 19);
                    FSizeMap.Add(typeof(ulong), 8);
                    FTypeMap.Add(typeof(double), 7);
                    FSizeMap.Add(typeof(double), 8);
                    FTypeMap.Add(typeof(float), 27);
                    FSizeMap.Add(typeof(float), 4);
                }
            }
            finally {
                // Released in finally so that the lock is not held if a map insertion throws.
                System.Threading.Monitor.Exit(typeof(TDBXADOTable));
            }
        }
        
        /// <summary>
        /// Returns a read-only view of the row's pre-edit values for change tracking.
        /// </summary>
        internal TDBXTableRow CreateOriginalRow(System.Data.DataRow Row) {
            TDBXTableRow LResult;
            DataRowVersion LVersion;
            // Tests the Added flag bit: a newly added row has no original values, so the result is
            // null instead of a table.
            if (((Row.RowState & System.Data.DataRowState.Added) 
                        != 0)) {
                LResult = null;
                return LResult;
            }
            // Modified and unchanged rows read their Original version; a row without one falls
            // back to Current, so callers still get a cursor over the present values.
            if (Row.HasVersion(System.Data.DataRowVersion.Original)) {
                LVersion = System.Data.DataRowVersion.Original;
            }
            else {
                LVersion = System.Data.DataRowVersion.Current;
            }
            // The new table wraps the same DataRow instance and only selects which version is
            // read; it does not copy the row.
            LResult = new TDBXDataRowTable(this, Row, LVersion);
            return LResult;
        }
        
        static TDBXADOTable() {
            // Running the DBXADOReaders class constructor first guarantees that its static
            // initialisation has completed before any TDBXADOTable member executes.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXADOReaders).TypeHandle);
        }
        
        public TDBXADOTable([System.Runtime.InteropServices.In]
                    TDBXContext DbxContext, [System.Runtime.InteropServices.In]
                    TDBXRow Row) : 
                base(DbxContext, Row) {
        }
    }
    
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXADOReaders")]
    public partial class TDBXDataRowTable : TDBXADOTable {
        
        /// <summary>
        /// Column descriptions returned by GetColumns, so they drive GetOrdinal and all metadata
        /// queries on this table.
        /// </summary>
        internal TDBXValueType[] FValueTypes;
        
        internal TDBXDataRowRow FDataRowRow;
        
        internal System.Data.DataRow FRow;
        
        /// <summary>
        /// False while the single row is current and true once Next has moved past it; it starts
        /// false, so InBounds reports true even before First is called.
        /// </summary>
        internal bool FAtEnd;
        
        /// <summary>
        /// Holds only what SetDBXTableName stores; nothing here derives it from the DataRow's
        /// table.
        /// </summary>
        internal string FTableName;
        
        protected internal override object GetStorage() {
            // The storage handed to callers is the FRow kept by FDataRowRow, not this table's own
            // FRow field.
            return FDataRowRow.FRow;
        }
        
        protected internal override TDBXValueType[] GetColumns() {
            return FValueTypes;
        }
        
        protected internal override TDBXTableRow GetOriginalRow() {
            // Builds the original-values view from this table's FRow, so it follows the Added,
            // Original and Current rules of CreateOriginalRow.
            return this.CreateOriginalRow(FRow);
        }
        
        protected internal override void SetDBXTableName(
                    [System.Runtime.InteropServices.In]
                    string DBXTableName) {
            FTableName = DBXTableName;
        }
        
        protected internal override string GetDBXTableName() {
            string LResult;
            LResult = FTableName;
            return LResult;
        }
        
        /// <summary>
        ///Traverse to the first row in the cursor.
        ///</summary>
        public override bool First() {
            bool LResult;
            // Resets the cursor onto the single row and notifies the base class of the navigation;
            // it always returns true because the row always exists.
            base.RowNavigated();
            FAtEnd = false;
            LResult = true;
            return LResult;
        }
        
        /// <summary>
        ///Moves to the next row in the cursor.
        ///</summary>
        public override bool Next() {
            bool LResult;
            // Trace after First: the first Next sets FAtEnd and returns true, InBounds then
            // reports false, and every later Next returns false without further change, so the row
            // is readable only between First and the first Next.
            if (FAtEnd) {
                LResult = false;
            }
            else {
                FAtEnd = true;
                LResult = true;
            }
            return LResult;
        }
        
        public override bool InBounds() {
            bool LResult;
            // The cursor is in bounds exactly while FAtEnd is false, which is before the first
            // Next and after any First.
            LResult = (!FAtEnd);
            return LResult;
        }
        
        static TDBXDataRowTable() {
            // As in TDBXADOTable, this forces the DBXADOReaders unit's static setup to run before
            // this class is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXADOReaders).TypeHandle);
        }
        
        public TDBXDataRowTable([System.Runtime.InteropServices.In]
                    TDBXContext DbxContext, [System.Runtime.InteropServices.In]
                    TDBXRow Row) : 
                base(DbxContext, Row) {
        }
    }
}
