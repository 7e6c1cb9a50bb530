/*
 * Creates a metadata column with the given name and the fixed type code 19, and marks it unsigned.
 */
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXUInt64Column : TDBXMetaDataColumn
	{
		public TDBXUInt64Column(string InName) : base()
		{
			__ctor(InName);
		}
		void __ctor(string InName)
		{
			MetaDataColumnType = 19;
			ColumnName = InName;
			Unsigned = true;
		}
	}
}
