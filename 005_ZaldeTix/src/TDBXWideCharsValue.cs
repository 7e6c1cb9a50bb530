// The value of a wide string column or parameter whose row reads and writes its characters
// (the remote client's rows make it for WideString and WideMemo). Written: no file holds it;
// it is to a wide string value what TDBXAnsiCharsValue is to an ANSI string value: it reads its
// characters through the row's GetWideChars when the row has moved on, and writes them through
// its SetWideChars.
using Elrevia.Delphi;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXCommon")]
    public class TDBXWideCharsValue : TDBXWideStringValue
    {
        /// <summary>Number of valid characters in FWideChars, which can be longer.</summary>
        internal int FCount;
        internal char[] FWideChars = new char[0];

        public TDBXWideCharsValue(TDBXValueType ValueType) : base(ValueType)
        {
        }

        /// <summary>Reads the row's characters once per row generation.</summary>
        internal void ReadRow()
        {
            if (FDbxRow != null && FGeneration != FDbxRow.Generation)
            {
                FDbxRow.GetWideChars(this, ref FWideChars, ref FCount, ref FIsNull);
                FGeneration = FDbxRow.Generation;
                FWideString = (int)FIsNull != 0 ? null : new string(FWideChars, 0, FCount);
            }
        }

        public override bool IsNull()
        {
            ReadRow();
            return (int)FIsNull != 0;
        }

        public override string GetWideString()
        {
            ReadRow();
            return FWideString;
        }

        public override void SetWideString(string Value)
        {
            FIsNull = (LongBool)0;
            FWideString = Value;
            FSetPending = true;
            if (FDbxRow != null)
            {
                FGeneration = FDbxRow.Generation;
                FDbxRow.ValueSet(this);
            }
        }

        internal override void SetRowValue()
        {
            FDbxRow.SetWideChars(this, FWideString);
        }

        internal override void CopyRowValue(TDBXRow Row)
        {
            if (IsNull())
                Row.SetNull(this);
            else
                Row.SetWideChars(this, GetWideString());
        }
    }
}
