using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
	/// <summary>
	/// A metadata collection: the rows of a query's cursor under the collection's own name and
	/// columns. The readers give one per collection (Tables, Columns, Indexes ...) and their
	/// cursors derive from it. Written from its callers: no file held it.
	/// </summary>
	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public class TDBXCustomMetaDataTable : TDBXTable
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
		protected internal override TDBXWritableValue GetWritableValue([In] int Ordinal) { return FCursor[Ordinal]; }
		protected internal override TDBXValueType[] GetColumns() { return FColumns; }
		protected internal override void SetColumns([In] TDBXValueType[] Columns) { FColumns = Columns; }
		protected internal override void SetDBXTableName([In] string Name) { FMetaDataCollectionName = Name; }
		protected internal override string GetDBXTableName() { return FMetaDataCollectionName; }
		protected internal override TDBXTableRow GetOriginalRow() { return null; }
	}
}
