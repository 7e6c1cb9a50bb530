/*
 * Creates a metadata column with the given name and the fixed type code 12, and marks it unsigned.
 */
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXUInt16Column : TDBXMetaDataColumn
	{
		public TDBXUInt16Column(string InName) : base()
		{
			__ctor(InName);
		}
		void __ctor(string InName)
		{
			MetaDataColumnType = 12;
			ColumnName = InName;
			Unsigned = true;
		}
	}
}
