/*
 * Creates a metadata column with the given name and the fixed type code 29, and marks it unsigned.
 */
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXUInt8Column : TDBXMetaDataColumn
	{
		public TDBXUInt8Column(string InName) : base()
		{
			__ctor(InName);
		}
		void __ctor(string InName)
		{
			MetaDataColumnType = 29;
			ColumnName = InName;
			Unsigned = true;
		}
	}
}
