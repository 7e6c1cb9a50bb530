/*
 * Creates a long Unicode character column with type code 26 and a fixed precision of 80000;
 * FixedLength is not set here.
 */
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXUnicodeLongColumn : TDBXMetaDataColumn
	{
		public TDBXUnicodeLongColumn(string Name) : base()
		{
			__ctor(Name);
		}
		void __ctor(string Name)
		{
			MetaDataColumnType = 26;
			Long = true;
			UnicodeChar = true;
			ColumnName = Name;
			Precision = 80000;
		}
	}
}
