/*
 * Cursor value that always reports null and adds nothing else to its writable base.
 */
namespace ZaldeTix
{
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommon")]
	public class TDBXCursorValue : TDBXWritableValue
	{
		public override bool IsNull()
		{
			return true;
		}

		protected internal TDBXCursorValue(TDBXValueType ValueType)
			: base(ValueType)
		{
		}
	}
}
