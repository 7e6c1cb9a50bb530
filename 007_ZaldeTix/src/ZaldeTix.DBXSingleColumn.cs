/*
 * Creates a metadata column that carries the given name and the fixed type code 27; no other
 * column properties are set here.
 */
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXSingleColumn : TDBXMetaDataColumn
	{
		public TDBXSingleColumn(string InName) : base()
		{
			__ctor(InName);
		}
		void __ctor(string InName)
		{
			MetaDataColumnType = 27;
			ColumnName = InName;
		}
	}
}
