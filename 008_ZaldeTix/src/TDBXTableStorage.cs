/*
 * Declares the abstract table storage, a row storage that adds a row cursor and row editing.
 * Callers move with BeforeFirst and Next, add rows with NewRow followed by InsertRow, and read or
 * write columns through the inherited per-ordinal accessors. Its public properties are thin
 * wrappers over protected abstract methods, so each subclass supplies their values.
 */
namespace ZaldeTix {
    using Elrevia.Delphi;
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTableStorage")]
    public abstract class TDBXTableStorage : TDBXDefaultRowStorage {
        public abstract void BeforeFirst();
        public abstract bool Next();
        public abstract void NewRow();
        public abstract void InsertRow();
        public abstract void CopyFrom([System.Runtime.InteropServices.In] TDBXTableStorage Source);
        public abstract void Close();
        public abstract void Clear();
        public abstract void DeleteRow();
        public abstract bool FindStringKey([System.Runtime.InteropServices.In] int Ordinal, [System.Runtime.InteropServices.In] string Value);
        public abstract void AcceptChanges();
        public abstract TDBXTableStorage GetCurrentRows([System.Runtime.InteropServices.In] string OrderByColumnName);
        /// <summary>
        /// Turns the row storage's SetColumns back into an abstract member, so every concrete table
        /// storage must provide its own rather than inherit the throwing one.
        /// </summary>
        protected internal abstract override void SetColumns([System.Runtime.InteropServices.In] TDBXColumnDescriptor[] Columns);
        protected internal abstract object GetStorage();
        protected internal abstract object GetCommand();
        protected internal abstract void SetHiddenColumn([System.Runtime.InteropServices.In] string ColumnName);
        protected internal abstract TDBXTableStorage GetDeletedRows();
        protected internal abstract TDBXTableStorage GetInsertedRows();
        protected internal abstract TDBXTableStorage GetModifiedRows();
        
        /// <summary>
        /// Browsable(false) keeps these properties out of design-time property grids; each getter
        /// calls its protected method anew on every read, with no caching.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public object Storage {
            get {
                object result = GetStorage();
                return result;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public object Command {
            get {
                object result = GetCommand();
                return result;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public string HiddenColumn {
            // HiddenColumn has only a setter, which forwards the column name to SetHiddenColumn;
            // the value cannot be read back through this property.
            [param: System.Runtime.InteropServices.In]
            set {
                SetHiddenColumn(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TDBXTableStorage DeletedRows {
            get {
                TDBXTableStorage result = GetDeletedRows();
                return result;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TDBXTableStorage InsertedRows {
            get {
                TDBXTableStorage result = GetInsertedRows();
                return result;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TDBXTableStorage ModifiedRows {
            get {
                TDBXTableStorage result = GetModifiedRows();
                return result;
            }
        }
        
        static TDBXTableStorage() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTableStorage).TypeHandle);
        }
        
        public TDBXTableStorage() {
        }
    }
}
