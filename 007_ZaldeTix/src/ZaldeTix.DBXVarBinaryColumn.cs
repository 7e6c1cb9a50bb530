/*
 * Creates a metadata column with type code 15, storing the given name and precision; no Long,
 * FixedLength or Unicode flags are set.
 */
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXVarBinaryColumn : TDBXMetaDataColumn
	{
		public TDBXVarBinaryColumn(string InName, int InPrecision) : base()
		{
			__ctor(InName, InPrecision);
		}
		void __ctor(string InName, int InPrecision)
		{
			MetaDataColumnType = 15;
			ColumnName = InName;
			Precision = InPrecision;
		}
	}
}
