/*
 * Creates a metadata column that carries the given name and the fixed type code 10; no other
 * column properties are set here.
 */
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXTimeColumn : TDBXMetaDataColumn
	{
		public TDBXTimeColumn(string InName) : base()
		{
			__ctor(InName);
		}
		void __ctor(string InName)
		{
			MetaDataColumnType = 10;
			ColumnName = InName;
		}
	}
}
