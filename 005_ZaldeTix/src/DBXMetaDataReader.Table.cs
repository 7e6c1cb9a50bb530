using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

// The MySQL, Oracle, Firebird and ASA drivers' metadata readers and writers (091, 092, 089, 093) override the base reader's, writer's and
// this table's protected internal members, which keep their access across the assembly only for a friend.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("091_ZaldeTix")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("092_ZaldeTix")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("089_ZaldeTix")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("093_ZaldeTix")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("090_ZaldeTix")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("094_ZaldeTix")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("046_ZaldeTix")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("008_ZaldeTix")]

namespace ZaldeTix
{
	/// <summary>
	/// A metadata collection: the rows of a query's cursor under the collection's own name and
	/// columns. The readers give one per collection (Tables, Columns, Indexes ...) and their
	/// cursors derive from it. Written from its callers: no file held it.
	/// </summary>
	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXCustomMetaDataTable : TDBXTable
	{
		protected internal TDBXPlatformTypeNames FTypeNames;
		protected internal string FMetaDataCollectionName;
		protected internal TDBXValueType[] FColumns;
		protected internal TDBXTable FCursor;

		public TDBXCustomMetaDataTable([In] TDBXPlatformTypeNames TypeNames, [In] string MetaDataCollectionName, [In] TDBXValueType[] Columns, [In] TDBXTable Cursor) : base(null)
		{
			FTypeNames = TypeNames;
			FMetaDataCollectionName = MetaDataCollectionName;
			FColumns = Columns;
			FCursor = Cursor;
		}

		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				object LCursor = FCursor;
				SysUtils.FreeAndNil(ref LCursor);
				FCursor = null;
				TDBXCustomValueRow.FreeValueTypes(FColumns);
				FColumns = null;
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override bool InBounds() { return FCursor.InBounds(); }
		public override bool First() { return FCursor.First(); }
		public override bool Next() { return FCursor.Next(); }
		public override void Close() { if (FCursor != null) { FCursor.Close(); } }
		/// <summary>
		/// A collection's column that the query gives none of (a MySQL column's MaxInline ...) is null;
		/// a query's value of another type than the collection's column (a server's 64-bit count or
		/// position where the collection holds an int) is read as the column's type, as the older
		/// generation's cursor read its values (GetAsInt32, GetAsBoolean ...).
		/// </summary>
		protected internal override TDBXWritableValue GetWritableValue([In] int Ordinal)
		{
			if (FColumns == null || Ordinal >= FColumns.Length || Ordinal < FCursor.Columns.Length && FCursor.Columns[Ordinal].DataType == FColumns[Ordinal].DataType)
				return FCursor[Ordinal];
			if (FNullRow == null)
			{
				FNullRow = new TDBXSingleValueRow();
				FNullRow.Columns = CopyColumns();
			}
			TDBXWritableValue Value = FNullRow[Ordinal];
			if (Ordinal >= FCursor.Columns.Length || FCursor[Ordinal].IsNull())
			{
				Value.SetNull();
				return Value;
			}
			string Text = FCursor[Ordinal].AsString;
			bool Flag;
			long Number;
			if (bool.TryParse(Text, out Flag))
				Number = Flag ? 1 : 0;
			else
				long.TryParse(Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out Number);
			switch (FColumns[Ordinal].DataType)
			{
				case TDBXDataTypes.BooleanType: Value.SetBoolean(Number != 0); break;
				case TDBXDataTypes.Int16Type: Value.SetInt16((short)Number); break;
				case TDBXDataTypes.Int32Type: Value.SetInt32((int)Number); break;
				case TDBXDataTypes.Int64Type: Value.SetInt64(Number); break;
				default: Value.AsString = Text; break;
			}
			return Value;
		}
		private TDBXSingleValueRow FNullRow;
		/// <summary>A cursor's value as text, or Default where it is null (the Informix cursors').</summary>
		protected internal static string GetAsString(TDBXTable Cursor, int Ordinal, string Default) => Cursor[Ordinal].IsNull() ? Default : Cursor[Ordinal].AsString;
		protected internal override TDBXValueType[] GetColumns()
		{
			// Sizes are fixed on the first read of Columns, from the cursor's own columns (ported
			// from the older generation's table storage, as the dialects' cursors override
			// FindStringSize).
			if (!FColumnsSizeAdjusted)
			{
				AdjustColumnSize();
				FColumnsSizeAdjusted = true;
			}
			return FColumns;
		}

		/// <summary>
		/// The width of a source column as text: an ANSI size doubled, the longest text form of an
		/// integer or boolean.
		/// </summary>
		protected internal virtual int FindStringSize([In] int Ordinal, [In] TDBXValueType[] SourceColumns)
		{
			TDBXValueType Column = SourceColumns[Ordinal];
			switch (Column.DataType)
			{
				case TDBXDataTypes.WideStringType: return (int)Column.Size;
				case TDBXDataTypes.AnsiStringType: return 2 * (int)Column.Size;
				case TDBXDataTypes.Int16Type: return 6;
				case TDBXDataTypes.Int32Type: return 11;
				case TDBXDataTypes.Int64Type: return 20;
				case TDBXDataTypes.BooleanType: return 5;
				default: return 0;
			}
		}

		internal bool FColumnsSizeAdjusted;

		internal void AdjustColumnSize()
		{
			if (FCursor == null || FColumns == null)
				return;
			TDBXValueType[] SourceColumns = FCursor.Columns;
			for (int i = 0; i < FColumns.Length; i++)
			{
				switch (FColumns[i].DataType)
				{
					case TDBXDataTypes.WideStringType: FColumns[i].Size = FindStringSize(i, SourceColumns); break;
					case TDBXDataTypes.Int16Type: FColumns[i].Size = 2; break;
					case TDBXDataTypes.Int32Type: FColumns[i].Size = 4; break;
					case TDBXDataTypes.Int64Type: FColumns[i].Size = 8; break;
					case TDBXDataTypes.BooleanType: FColumns[i].Size = 2; break;
				}
			}
		}
		protected internal override void SetColumns([In] TDBXValueType[] Columns) { FColumns = Columns; }
		protected internal override void SetDBXTableName([In] string Name) { FMetaDataCollectionName = Name; }
		protected internal override string GetDBXTableName() { return FMetaDataCollectionName; }
		protected internal override TDBXTableRow GetOriginalRow() { return null; }
	}
}
