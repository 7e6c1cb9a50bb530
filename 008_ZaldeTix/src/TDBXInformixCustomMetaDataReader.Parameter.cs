/*
 * Holds one procedure parameter as ParseProcedure and ParseType fill it: name, type name, mode
 * text, matched type description, ordinal, precision and scale.
 */
using System.Runtime.CompilerServices;
using ZaldeTix.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ZaldeTix;

namespace ZaldeTix
{
	public partial class TDBXInformixCustomMetaDataReader
	{
		public class TDBXInformixParameter
		{
			public string FName;

			public string FTypeName;

			public string FMode;

			public TDBXDataTypeDescription FDataType;

			public int FOrdinal;

			public int FPrecision;

			public int FScale;

			public bool FPrecisionParsed;
		}
	}
}
