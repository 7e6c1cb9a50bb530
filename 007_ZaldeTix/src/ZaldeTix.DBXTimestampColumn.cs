/*
 * Creates a metadata column that carries the given name and the fixed type code 24; no other
 * column properties are set here.
 */
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXTimestampColumn : TDBXMetaDataColumn
	{
		public TDBXTimestampColumn(string InName) : base()
		{
			__ctor(InName);
		}
		void __ctor(string InName)
		{
			MetaDataColumnType = 24;
			ColumnName = InName;
		}
	}
}
