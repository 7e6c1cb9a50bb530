// The value of a wide string column or parameter whose row reads and writes its characters
// (the remote client's rows make it for WideString and WideMemo). Written: no file holds it;
// it is a wide string value as TDBXAnsiCharsValue is an ANSI string value.
using Elrevia.Delphi;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXCommon")]
    public class TDBXWideCharsValue : TDBXWideStringValue
    {
        public TDBXWideCharsValue(TDBXValueType ValueType) : base(ValueType)
        {
        }
    }
}
