using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
    /// <summary>
    /// Table with a single current row.
    /// </summary>
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommonTable")]
    public abstract partial class TDBXRowTable: TDBXTable
    {
        /// <summary>
        /// Row holding the data being worked on
        /// </summary>
        protected internal TDBXRow FRow;

        /// <summary>
        /// Creates a Table in the specified context on the given row.
        /// </summary>
        public TDBXRowTable([System.Runtime.InteropServices.In] TDBXContext DbxContext, [System.Runtime.InteropServices.In] TDBXRow Row)
            : base(DbxContext)
        {
            FRow = Row;
            if (Row != null) { Row.NewRowGeneration(); }
        }
        /// <summary>
        /// Frees the Row before invoking the inherited Dispose.
        /// </summary>
        [Elrevia.Delphi.TIdentifier("Destroy")]
        public override void Dispose()
        {
            if (!Disposed_)
            {
                // FreeAndNil runs through an object local, so FRow ends up null and a second
                // Dispose cannot free the row again.
                object RowObject = FRow; SysUtils.FreeAndNil(ref RowObject); FRow = RowObject as TDBXRow;
                base.Dispose();
                // The flag is set only after the base Dispose has run, and it makes later calls do
                // nothing.
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Moving to another row starts a new row generation, so values built for the previous row
        /// are not read as current.
        /// </summary>
        protected internal virtual void RowNavigated()
        {
            if (FRow != null) { FRow.NewRowGeneration(); }
        }
        /// <summary>
        /// Creates the values for the current columns and row
        /// </summary>
        protected internal virtual void CreateValues()
        {
            TDBXWritableValue[] list = CreateValues(FDBXContext, Columns, FRow);
            // A null list is passed on with a count of 0 rather than being read for its length.
            SetValues(list, (list == null) ? 0: list.Length);
        }
        /// <summary>
        /// Creates an array of TDBXWritableValues representing the columns in LocalColumns.
        /// Uses Context and Row to create this.
        /// </summary>
        internal static TDBXWritableValue[] CreateValues([System.Runtime.InteropServices.In] TDBXContext Context, [System.Runtime.InteropServices.In] TDBXValueType[] LocalColumns, [System.Runtime.InteropServices.In] TDBXRow Row)
        {
            // A null column array gives zero columns and an empty, non-null value array.
            int ColumnCount = (LocalColumns != null) ? LocalColumns.Length: 0;
            TDBXWritableValue[] NewList = new TDBXWritableValue[ColumnCount];
            TDBXWritableValue Column = default(TDBXWritableValue);
            for (int counter = 0; counter < ColumnCount; counter++)
            {
                // A null column type leaves a null slot at the same index, so every value keeps
                // its column's position.
                if (LocalColumns[counter] != null)
                {
                    Column = TDBXValue.CreateValue(Context, LocalColumns[counter], Row, false);
                    // The ordinal is overwritten with the array index, so it matches the value's
                    // slot even if the type carried another one.
                    Column.ValueType.Ordinal = counter;
                    NewList[counter] = Column;
                }
            }
            // A fresh generation is started after all values exist, so they are bound to the
            // current row state.
            if (Row != null)
            {
                Row.NewRowGeneration();
            }
            return NewList;
        }
        static TDBXRowTable()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommonTable).TypeHandle);
        }
    }

    /// <summary>
    ///  A table with a single row of values.
	/// </summary>
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommonTable")]
    public class TDBXSingleValueRow: TDBXCustomValueRow
    {
        /// <summary>
        ///  Creates an empty instance of this class. Does not assign a Context or Row.
		/// </summary>
        public TDBXSingleValueRow()
            : base(null, null) { }
        /// <summary>
        /// Sets the type list, based upon the passed array of value types. Also creates the Value list
        /// </summary>
        protected internal override void SetColumns([System.Runtime.InteropServices.In] TDBXValueType[] ValueTypes)
        {
            base.SetColumns(ValueTypes);
            // Values are rebuilt whenever the columns change, so the value list always matches the
            // current column types.
            CreateValues();
        }
        static TDBXSingleValueRow()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommonTable).TypeHandle);
        }
    }
}
