/*
 * Presents a TDBXTable through the TDBXReader interface, so callers can step through its rows and
 * read column values by ordinal or by name. The constructor moves the table to its first row and
 * remembers whether that succeeded. The first Next then reports that row without moving, and later
 * calls advance the table. Values, value types and column counts are read directly from the
 * table's current row. Dispose frees the table, while DerivedClose only drops the reference.
 */
using System;
using System.Runtime;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;
using System.Runtime.CompilerServices;

namespace ZaldeTix
{
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommonTable")]
	public class TDBXTableReader : TDBXReader
	{
		
		internal TDBXTable FTable;
		
		internal bool FBeforeFirst;
		
		/// <summary>
		/// Delegates to the main constructor with a null context.
		/// </summary>
		public TDBXTableReader([System.Runtime.InteropServices.In] TDBXTable DbxTable) : this((TDBXContext)null, DbxTable)
		{
		}
		
		
		
		
		public TDBXTableReader([System.Runtime.InteropServices.In] TDBXContext Context, [System.Runtime.InteropServices.In] TDBXTable DbxTable) : base(Context, null, null)
		{
			
			FTable = DbxTable;
			// Records First's result so DerivedNext can report the first row once without calling
			// Next. For a two-row table, Next returns true on row one, then true on row two via
			// FTable.Next, then FTable.Next's result.
			FBeforeFirst = DbxTable.First();
			SetValues(DbxTable.Values);
		}
		
		
		[Elrevia.Delphi.TIdentifier("Destroy")]
		public override void Dispose()
		{
			
			TDBXWritableValue[] _TDBXWritableValues0 = default(TDBXWritableValue[]);
			
			// Guards so only the first Dispose call clears values and frees the table.
			if (! Disposed_ )
			{
				object TempObject0;
				
				TDBXWritableValue[] t__TDBXWritableValues0 = _TDBXWritableValues0;
				TDBXWritableValue[] tt__TDBXWritableValues0 = new TDBXWritableValue[0];
				TDBXWritableValue[] ttt__TDBXWritableValues0 = tt__TDBXWritableValues0;
				if (t__TDBXWritableValues0 != null)
				{
					int lt_TDBXWritableValues0;
					if ((lt_TDBXWritableValues0 = t__TDBXWritableValues0.Length) > 0)
					{
						lt_TDBXWritableValues0 = 0;
					}
					if (lt_TDBXWritableValues0 > 0)
					{
						System.Array.Copy(t__TDBXWritableValues0, ttt__TDBXWritableValues0, lt_TDBXWritableValues0);
					}
				}
				
				_TDBXWritableValues0 = tt__TDBXWritableValues0;
				// Clears the reader's value array before the table is freed.
				SetValues(_TDBXWritableValues0);
				TempObject0 = FTable;
				// Frees through a temporary object, and the result is cast back so FTable ends up
				// null.
				SysUtils.FreeAndNil(ref TempObject0);
				FTable = TempObject0 as TDBXTable;
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		protected internal override TDBXValue GetValue([System.Runtime.InteropServices.In] int Ordinal)
		{
			
			TDBXValue Result = default(TDBXValue);
			
				Result = FTable[Ordinal];
			
			
			
			return Result;
		}
		
		
		protected internal override TDBXValueType GetValueType([System.Runtime.InteropServices.In] int Ordinal)
		{
			
			TDBXValueType Result = default(TDBXValueType);
			
				Result = FTable.Columns[Ordinal];
			
			
			
			return Result;
		}
		
		
		protected internal override TDBXValue GetValueByName([System.Runtime.InteropServices.In] string Name)
		{
			
			TDBXValue Result = default(TDBXValue);
			
				Result = FTable[FTable.GetOrdinal(Name)];
			
			
			
			return Result;
		}
		
		
		protected internal override bool DerivedNext()
		{
			
			bool Result = default(bool);
			
				if (FBeforeFirst)
				{
					FBeforeFirst = false;
					Result = true;
				}
				else
				{
					Result = FTable.Next();
				}
			
			
			
			return Result;
		}
		
		
		public override bool Next()
		{
			
			bool Result = default(bool);
			
				Result = DerivedNext();
			
			
			
			return Result;
		}
		
		
		protected internal override void DerivedClose()
		{
			
				// Drops the reference without freeing the table, unlike Dispose.
				FTable = null;
			
		}
		
		
		protected internal override int GetColumnCount()
		{
			
			int Result = default(int);
			
				TDBXValueType[] LColumns;
				
				LColumns = FTable.Columns;
				// A null column array counts as zero columns.
				Result = (int) ( LColumns != null ? LColumns.Length : 0 );
			
			
			
			return Result;
		}
		
		
		protected internal override TDBXByteReader GetByteReader()
		{
			
			TDBXByteReader Result = default(TDBXByteReader);
			
			
			
			// Returns null, so this reader offers no byte reader.
			return Result;
		}

        static TDBXTableReader()
        {
            // Forces the DBXCommonTable unit's static constructor to run before this class is
            // used.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommonTable).TypeHandle);
        }
		
		
		/// <summary>
		/// Unlike the public constructors, sets no table and does not call First.
		/// </summary>
		protected internal TDBXTableReader(TDBXContext DBXContext, TDBXRow DbxRow, TDBXByteReader ByteReader)
            : base(DBXContext, DbxRow, ByteReader)
		{
		}
	}
}
