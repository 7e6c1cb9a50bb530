/*
 * Holds a wide string column value, reloading it from the bound row only when the row's generation
 * differs from the one last seen. A null read from the row leaves FWideString as an empty string
 * while FIsNull records the null. SetWideString clears the null flag, stamps the current
 * generation so the new value is not reloaded over, and tells the row through ValueSet.
 */
using ZaldeTix;
using Elrevia.Delphi;
namespace ZaldeTix
{
  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
  public class TDBXStringValue : ZaldeTix.TDBXWideStringValue
  {
    internal override void SetRowValue()
    {
      FDbxRow.SetWideChars(this, FWideString);
    }

    internal override void CopyRowValue(ZaldeTix.TDBXRow Row)
    {
      // Goes through IsNull so a stale value is refreshed before deciding between SetNull and
      // SetWideChars.
      if (IsNull())
      {
        Row.SetNull(this);
      }
      else
      {
        Row.SetWideChars(this, GetWideString());
      }
    }

    public TDBXStringValue(ZaldeTix.TDBXValueType ValueType) : base(ValueType)
    {
    }

    [Elrevia.Delphi.TIdentifierAttribute("Destroy")]
    public override void Dispose()
    {
      if (!Disposed_)
      {
        base.Dispose();
        Disposed_ = true;
      }
    }

    public override bool IsNull()
    {
      bool Result = new bool();
      if (FDbxRow != null && FGeneration != FDbxRow.Generation)
      {
        FDbxRow.GetWideString((ZaldeTix.TDBXWideStringValue)(this), ref FWideString, ref FIsNull);
        if ((int)FIsNull != 0)
        {
          // Keeps the cached string non-null even when the column is null.
          FWideString = "";
        }
        FGeneration = FDbxRow.Generation;
      }
      Result = (int)FIsNull != 0;
      return Result;
    }

    public override string GetWideString()
    {
      string Result = new string('\0', 0);
      if (FDbxRow != null && FGeneration != FDbxRow.Generation)
      {
        FDbxRow.GetWideString((ZaldeTix.TDBXWideStringValue)(this), ref FWideString, ref FIsNull);
        if ((int)FIsNull != 0)
        {
          FWideString = "";
        }
        FGeneration = FDbxRow.Generation;
      }
      Result = FWideString;
      return Result;
    }

    public override void SetWideString([System.Runtime.InteropServices.In]string Value)
    {
      FIsNull = (Elrevia.Delphi.LongBool)0;
      FWideString = Value;
      FSetPending = true;
      if (FDbxRow != null)
      {
        // Taking the row's generation here stops the next IsNull or GetWideString from replacing
        // the value just set.
        FGeneration = FDbxRow.Generation;
        FDbxRow.ValueSet(this);
      }
    }
    static TDBXStringValue()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
    }
  }
}
