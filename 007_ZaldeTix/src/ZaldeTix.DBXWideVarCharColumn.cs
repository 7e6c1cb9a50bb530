/*
 * Creates a non-long, variable-length column with type code 26, storing the given name and
 * precision; unlike the Unicode variable-length column, UnicodeChar is left unset.
 */
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXWideVarCharColumn : TDBXMetaDataColumn
	{
		public TDBXWideVarCharColumn(string Name, int InPrecision) : base()
		{
			__ctor(Name, InPrecision);
		}
		void __ctor(string Name, int InPrecision)
		{
			MetaDataColumnType = 26;
			Long = false;
			FixedLength = false;
			ColumnName = Name;
			Precision = InPrecision;
		}
	}
}
