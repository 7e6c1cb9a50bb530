/*
 * Holds a database value of single-byte string type and converts between it and the other scalar
 * types by going through text. Each typed getter reads the bytes from GetAnsiString, decodes them
 * to a string and parses that, falling back to 0 for numbers. Each typed setter formats its
 * argument to text and stores it through SetAnsiString. Dates, times, timestamps and BCD numbers
 * go through the default DBX formatter, which works on value objects, so a short-lived temporary
 * value wraps each of those conversions. An optional overflow byte reader is owned by the
 * instance, handed out by GetStreamReader and freed when replaced or disposed.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
namespace ZaldeTix {


[TUnitName("ZaldeTix.DBXCommon")]public class TDBXAnsiStringValue : TDBXWritableValue
{
	
	internal AnsiString FString;
	
	/// <summary>
	/// Reader over overflow bytes that this value owns: SetOverflowBytes and Dispose free it, and
	/// GetStreamReader returns it, which may be null when none has been set.
	/// </summary>
	internal TDBXByteStreamReader FOverFlowBytes;
	
	/// <summary>
	/// Takes ownership of the given reader after freeing the one held before, so the caller must
	/// not free the reader it passes in.
	/// </summary>
	internal void SetOverflowBytes([In]TDBXByteStreamReader OverFlowBytes)
	{
		// FreeAndNil works on an object reference, so the field goes through a local and is read
		// back, leaving it null before the new reader is stored.
		object FreedObject = FOverFlowBytes;
		SysUtils.FreeAndNil(ref FreedObject);
		FOverFlowBytes = FreedObject as TDBXByteStreamReader;
		FOverFlowBytes = OverFlowBytes;
	}
	
	internal override TDBXStreamReader GetStreamReader()
	{
		// The reader is still freed by this object's Dispose or by the next SetOverflowBytes call,
		// so callers must not keep it past either.
		TDBXStreamReader result = FOverFlowBytes;
		return result;
	}
	
	internal override void UpdateType()
	{
		base.UpdateType();
	}
	
	#region Constructors

	/// <summary>
	/// The value type goes straight to the base class, and no overflow reader is set here.
	/// </summary>
	protected internal TDBXAnsiStringValue(TDBXValueType ValueType) : base(ValueType) {
	}

	#endregion
	
	[TIdentifier("Destroy")]public override void Dispose()
	{
		// Disposed_ makes repeated calls do nothing, so the overflow reader is not freed a second
		// time.
		if (!Disposed_)
		{
			// The owned reader is released before the base class tears down its own state.
			object FreedObject = FOverFlowBytes;
			SysUtils.FreeAndNil(ref FreedObject);
			FOverFlowBytes = FreedObject as TDBXByteStreamReader;
			base.Dispose();
			Disposed_ = true;
		}
	}
	
	public override bool IsNull()
	{
		// InvalidOperation runs first, and false is returned only if that call comes back
		// normally.
		InvalidOperation();
		bool result = false;
		return result;
	}
	
	public override AnsiString GetAnsiString()
	{
		// The base form yields an AnsiString whose Data is null. Every GetAs conversion below
		// reads through this virtual method, so a derived class that overrides it supplies the
		// text they parse.
		AnsiString result = default(AnsiString);
		result.Data = null;
		return result;
	}
	
	public override void SetAnsiString([In]AnsiString Value)
	{
		base.SetAnsiString(Value);
	}
	
	protected internal override string GetAsString()
	{
		// The bytes are decoded with AnsiBytesToString, and the numeric and date getters below
		// parse the same decoded text.
		string result = Elrevia.Delphi.Units.System.AnsiBytesToString(GetAnsiString().Data);
		return result;
	}
	
	protected internal override bool GetAsBoolean()
	{
		// The result is true only when the helper call on the stored bytes and the fixed byte
		// array returns 0, and false for any other return.
		bool result = (Elrevia.Delphi.Units.System.__n25771004376e0fdcc7e13a4e(GetAnsiString().Data, new byte[] {0x54, 0x72, 0x75, 0x65})==0);
		return result;
	}
	
	protected internal override byte GetAsUInt8()
	{
		// Text that StrToIntDef cannot parse gives 0. A parsed value outside the byte range is
		// narrowed by the cast, so in an unchecked context "300" becomes 44 (300 - 256).
		byte result = (byte)(SysUtils.StrToIntDef(Elrevia.Delphi.Units.System.AnsiBytesToString(GetAnsiString().Data), 0));
		return result;
	}
	
	protected internal override sbyte GetAsInt8()
	{
		sbyte result = (sbyte)(SysUtils.StrToIntDef(Elrevia.Delphi.Units.System.AnsiBytesToString(GetAnsiString().Data), 0));
		return result;
	}
	
	protected internal override ushort GetAsUInt16()
	{
		ushort result = (ushort)(SysUtils.StrToIntDef(Elrevia.Delphi.Units.System.AnsiBytesToString(GetAnsiString().Data), 0));
		return result;
	}
	
	protected internal override short GetAsInt16()
	{
		short result = (short)(SysUtils.StrToIntDef(Elrevia.Delphi.Units.System.AnsiBytesToString(GetAnsiString().Data), 0));
		return result;
	}
	
	protected internal override int GetAsInt32()
	{
		// No cast is needed here. StrToIntDef's default of 0 covers empty or non-numeric text such
		// as "abc".
		int result = SysUtils.StrToIntDef(Elrevia.Delphi.Units.System.AnsiBytesToString(GetAnsiString().Data), 0);
		return result;
	}
	
	protected internal override long GetAsInt64()
	{
		// The 64-bit parse is used so values beyond the Int32 range, such as "5000000000", are
		// kept whole.
		long result = SysUtils.StrToInt64Def(Elrevia.Delphi.Units.System.AnsiBytesToString(GetAnsiString().Data), 0);
		return result;
	}
	
	protected internal override float GetAsSingle()
	{
		float result;
		// Parsing is done in double precision, with 0 for unparsable text, and then narrowed to
		// float.
		float SingleValue = (float)SysUtils.StrToFloatDef(Elrevia.Delphi.Units.System.AnsiBytesToString(GetAnsiString().Data), 0);
		// A double beyond float range, such as 1e39, becomes infinity after the cast and raises
		// OverflowException instead of being returned.
		result = ((System.Single.IsInfinity(SingleValue) || System.Single.IsNaN(SingleValue)) ? throw new System.OverflowException() : SingleValue);
		return result;
	}
	
	protected internal override double GetAsDouble()
	{
		double result = SysUtils.StrToFloatDef(Elrevia.Delphi.Units.System.AnsiBytesToString(GetAnsiString().Data), 0);
		return result;
	}
	
	protected internal override TBcd GetAsBcd()
	{
		TBcd result = default(TBcd);
		result.__Initialize__();
		// The formatter parses into value objects, so a temporary BCD value with no value type
		// receives the result and is freed before returning. The date, time and timestamp getters
		// below follow the same steps.
		TDBXBcdValue TemporaryDBXValue = new TDBXBcdValue(null);
		ZaldeTix.Units.DBXCommon.GetDefaultDBXFormatter().StringToBcd(Elrevia.Delphi.Units.System.AnsiBytesToString(GetAnsiString().Data), TemporaryDBXValue);
		result = TemporaryDBXValue.GetBcd();
		result.__nc8d204cec111633a37a5c28c();
		object FreedObject = TemporaryDBXValue;
		SysUtils.FreeAndNil(ref FreedObject);
		TemporaryDBXValue = FreedObject as TDBXBcdValue;
		return result;
	}
	
	[return: TDBXDate]protected internal override int GetAsDate()
	{
		int result;
		TDBXDateValue TemporaryDBXValue = new TDBXDateValue(null);
		ZaldeTix.Units.DBXCommon.GetDefaultDBXFormatter().StringToDate(Elrevia.Delphi.Units.System.AnsiBytesToString(GetAnsiString().Data), TemporaryDBXValue);
		result = TemporaryDBXValue.GetDate();
		object FreedObject = TemporaryDBXValue;
		SysUtils.FreeAndNil(ref FreedObject);
		TemporaryDBXValue = FreedObject as TDBXDateValue;
		return result;
	}
	
	[return: TDBXTime]protected internal override int GetAsTime()
	{
		int result;
		TDBXTimeValue TemporaryDBXValue = new TDBXTimeValue(null);
		ZaldeTix.Units.DBXCommon.GetDefaultDBXFormatter().StringToTime(Elrevia.Delphi.Units.System.AnsiBytesToString(GetAnsiString().Data), TemporaryDBXValue);
		result = TemporaryDBXValue.GetTime();
		object FreedObject = TemporaryDBXValue;
		SysUtils.FreeAndNil(ref FreedObject);
		TemporaryDBXValue = FreedObject as TDBXTimeValue;
		return result;
	}
	
	protected internal override TSQLTimeStamp GetAsTimeStamp()
	{
		TSQLTimeStamp result;
		TDBXTimeStampValue TemporaryDBXValue = new TDBXTimeStampValue(null);
		ZaldeTix.Units.DBXCommon.GetDefaultDBXFormatter().StringToTimestamp(Elrevia.Delphi.Units.System.AnsiBytesToString(GetAnsiString().Data), TemporaryDBXValue);
		result = TemporaryDBXValue.GetTimeStamp();
		object FreedObject = TemporaryDBXValue;
		SysUtils.FreeAndNil(ref FreedObject);
		TemporaryDBXValue = FreedObject as TDBXTimeStampValue;
		return result;
	}
	
	protected internal override void SetAsString([In]string Value)
	{
		AnsiString AnsiValue;
		// Each setter encodes its text with StringToAnsiBytes and stores it through SetAnsiString,
		// so an override of SetAnsiString sees every typed write.
		AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(Value);
		SetAnsiString(AnsiValue);
	}
	
	protected internal override void SetAsBoolean([In]bool Value)
	{
		AnsiString AnsiValue;
		AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(SysUtils.BoolToStr(Value, true));
		SetAnsiString(AnsiValue);
	}
	
	protected internal override void SetAsUInt8([In]byte Value)
	{
		AnsiString AnsiValue;
		// The byte is widened to int for IntToStr, so 200 is stored as the text "200".
		AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(SysUtils.IntToStr((int)Value));
		SetAnsiString(AnsiValue);
	}
	
	protected internal override void SetAsInt8([In]sbyte Value)
	{
		AnsiString AnsiValue;
		AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(SysUtils.IntToStr((int)Value));
		SetAnsiString(AnsiValue);
	}
	
	protected internal override void SetAsUInt16([In]ushort Value)
	{
		AnsiString AnsiValue;
		AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(SysUtils.IntToStr((int)Value));
		SetAnsiString(AnsiValue);
	}
	
	protected internal override void SetAsInt16([In]short Value)
	{
		AnsiString AnsiValue;
		AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(SysUtils.IntToStr((int)Value));
		SetAnsiString(AnsiValue);
	}
	
	protected internal override void SetAsInt32([In]int Value)
	{
		AnsiString AnsiValue;
		AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(SysUtils.IntToStr(Value));
		SetAnsiString(AnsiValue);
	}
	
	protected internal override void SetAsInt64([In]long Value)
	{
		AnsiString AnsiValue;
		// The long overload of IntToStr keeps digits beyond the Int32 range, such as 5000000000.
		AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(SysUtils.IntToStr(Value));
		SetAnsiString(AnsiValue);
	}
	
	protected internal override void SetAsSingle([In]float Value)
	{
		AnsiString AnsiValue;
		AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(SysUtils.FloatToStr((double)Value));
		SetAnsiString(AnsiValue);
	}
	
	protected internal override void SetAsDouble([In]double Value)
	{
		AnsiString AnsiValue;
		AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(SysUtils.FloatToStr(Value));
		SetAnsiString(AnsiValue);
	}
	
	protected internal override void SetAsBcd([In]TBcd Value)
	{
		// The formatter converts from value objects, so the BCD is wrapped in a temporary value,
		// formatted, stored and then freed. The date, time and timestamp setters below repeat
		// these steps with their own value types.
		TDBXBcdValue TemporaryDBXValue = new TDBXBcdValue(null);
		TemporaryDBXValue.SetBcd(Value);
		AnsiString AnsiValue;
		AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(ZaldeTix.Units.DBXCommon.GetDefaultDBXFormatter().BcdToString(TemporaryDBXValue));
		SetAnsiString(AnsiValue);
		object FreedObject = TemporaryDBXValue;
		SysUtils.FreeAndNil(ref FreedObject);
		TemporaryDBXValue = FreedObject as TDBXBcdValue;
	}
	
	protected internal override void SetAsDate([In][TDBXDate]int Value)
	{
		TDBXDateValue TemporaryDBXValue = new TDBXDateValue(null);
		TemporaryDBXValue.SetDate(Value);
		AnsiString AnsiValue;
		AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(ZaldeTix.Units.DBXCommon.GetDefaultDBXFormatter().DateToString(TemporaryDBXValue));
		SetAnsiString(AnsiValue);
		object FreedObject = TemporaryDBXValue;
		SysUtils.FreeAndNil(ref FreedObject);
		TemporaryDBXValue = FreedObject as TDBXDateValue;
	}
	
	protected internal override void SetAsTime([In][TDBXTime]int Value)
	{
		TDBXTimeValue TemporaryDBXValue = new TDBXTimeValue(null);
		TemporaryDBXValue.SetTime(Value);
		AnsiString AnsiValue;
		AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(ZaldeTix.Units.DBXCommon.GetDefaultDBXFormatter().TimeToString(TemporaryDBXValue));
		SetAnsiString(AnsiValue);
		object FreedObject = TemporaryDBXValue;
		SysUtils.FreeAndNil(ref FreedObject);
		TemporaryDBXValue = FreedObject as TDBXTimeValue;
	}
	
	protected internal override void SetAsTimeStamp([In]TSQLTimeStamp Value)
	{
		TDBXTimeStampValue TemporaryDBXValue = new TDBXTimeStampValue(null);
		TemporaryDBXValue.SetTimeStamp(Value);
		AnsiString AnsiValue;
		AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(ZaldeTix.Units.DBXCommon.GetDefaultDBXFormatter().TimestampToString(TemporaryDBXValue));
		SetAnsiString(AnsiValue);
		object FreedObject = TemporaryDBXValue;
		SysUtils.FreeAndNil(ref FreedObject);
		TemporaryDBXValue = FreedObject as TDBXTimeStampValue;
	}
	
	public override void SetValue([In]TDBXValue Value)
	{
		// A null source is mirrored with SetNull instead of copying its string. Value itself must
		// not be null, since IsNull is called on it.
		if (Value.IsNull())
		{
			SetNull();
		}
		else
		{
			// The copy goes through the source's GetAnsiString and this object's virtual
			// SetAnsiString.
			SetAnsiString(Value.GetAnsiString());
		}
	}
	
	public override short Compare(TDBXValue Other)
	{
		// Both sides are compared by their AsString text with AnsiCompareText, and the int result
		// is narrowed to short.
		short result = (short)(SysUtils.AnsiCompareText(AsString, Other.AsString));
		return result;
	}

	static TDBXAnsiStringValue()
	{
		// Forces the DBXCommon unit type's static initializer to run before any member of this
		// class, so whatever that unit sets up statically is in place first.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
	}


}


}
