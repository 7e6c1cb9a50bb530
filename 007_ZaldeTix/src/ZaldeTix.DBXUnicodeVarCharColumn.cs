/*
 * Creates a non-long, variable-length Unicode character column with type code 26, storing the
 * given name and the caller's precision.
 */
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXUnicodeVarCharColumn : TDBXMetaDataColumn
	{
		public TDBXUnicodeVarCharColumn(string InName, int InPrecision) : base()
		{
			__ctor(InName, InPrecision);
		}
		void __ctor(string InName, int InPrecision)
		{
			MetaDataColumnType = 26;
			Long = false;
			FixedLength = false;
			ColumnName = InName;
			UnicodeChar = true;
			Precision = InPrecision;
		}
	}
}
