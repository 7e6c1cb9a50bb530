/*
 * Creates a fixed-length, non-long Unicode character column with type code 26, storing the given
 * name and the caller's precision.
 */
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXUnicodeCharColumn : TDBXMetaDataColumn
	{
		public TDBXUnicodeCharColumn(string Name, int InPrecision) : base()
		{
			__ctor(Name, InPrecision);
		}
		void __ctor(string Name, int InPrecision)
		{
			MetaDataColumnType = 26;
			Long = false;
			FixedLength = true;
			ColumnName = Name;
			UnicodeChar = true;
			Precision = InPrecision;
		}
	}
}
