/*
 * Supplies a table storage whose working members are CopyFrom, which appends the remaining rows of
 * another table, and the Storage and Command getters, which return null. Cursor movement, row
 * creation and insertion, deletion, key search, change acceptance, column setup, hidden columns
 * and the changed-row views all throw the unsupported-operation exception. CopyFrom therefore
 * finishes for a source with rows only in a subclass that overrides NewRow, InsertRow and the
 * setters it reaches.
 */
namespace ZaldeTix {
    using Elrevia.Delphi;
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTableStorage")]
    public class TDBXDefaultTableStorage : TDBXTableStorage {
        /// <summary>
        /// Reads rows by calling Source.Next until it returns false. BeforeFirst is not called, so
        /// rows the Source cursor has already passed are not copied. For each row it opens a new
        /// row here, copies every column by equal ordinal through Source.CopyTo, which picks the
        /// setter from this table's column type, and then inserts the row.
        /// </summary>
        public override void CopyFrom([System.Runtime.InteropServices.In] TDBXTableStorage Source) {
            TDBXColumnDescriptor[] columns = Columns;
            // The column count comes from this table, not from Source, so Source needs at least as
            // many columns. A null column array copies no values but still calls NewRow and
            // InsertRow once per source row. Example: 2 columns here and 3 source rows give 3
            // NewRow and InsertRow pairs and 6 CopyTo calls.
            int columnCount = columns != null ? columns.Length : 0;
            while (Source.Next()) {
                NewRow();
                for (int ordinal = 0; ordinal < columnCount; ordinal++) {
                    Source.CopyTo(ordinal, this, ordinal);
                }
                InsertRow();
            }
        }
        
        /// <summary>
        /// BeforeFirst and Next both throw here, so a table of this class offers no cursor,
        /// including when it is passed as the Source of another table's CopyFrom.
        /// </summary>
        public override void BeforeFirst() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override bool Next() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override void NewRow() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override void InsertRow() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override void Close() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override void Clear() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override void DeleteRow() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override bool FindStringKey([System.Runtime.InteropServices.In] int Ordinal, [System.Runtime.InteropServices.In] string Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override void AcceptChanges() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override TDBXTableStorage GetCurrentRows([System.Runtime.InteropServices.In] string OrderByColumnName) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        protected internal override void SetColumns([System.Runtime.InteropServices.In] TDBXColumnDescriptor[] Columns) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// Returns null rather than throwing, so the Storage property reads as null for this class;
        /// GetCommand below does the same for Command.
        /// </summary>
        protected internal override object GetStorage() {
            object result = null;
            return result;
        }
        
        protected internal override object GetCommand() {
            object result = null;
            return result;
        }
        
        protected internal override void SetHiddenColumn([System.Runtime.InteropServices.In] string ColumnName) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        protected internal override TDBXTableStorage GetDeletedRows() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        protected internal override TDBXTableStorage GetInsertedRows() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        protected internal override TDBXTableStorage GetModifiedRows() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// Runs the same unit class constructor as the row storage; the runtime runs it only once,
        /// however many of these classes ask.
        /// </summary>
        static TDBXDefaultTableStorage() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTableStorage).TypeHandle);
        }
        
        public TDBXDefaultTableStorage() {
        }
    }
}
