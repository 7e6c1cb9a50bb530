/*
 * Creates a metadata column with the given name and the fixed type code 13, and marks it unsigned.
 */
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXUInt32Column : TDBXMetaDataColumn
	{
		public TDBXUInt32Column(string InName) : base()
		{
			__ctor(InName);
		}
		void __ctor(string InName)
		{
			MetaDataColumnType = 13;
			ColumnName = InName;
			Unsigned = true;
		}
	}
}
