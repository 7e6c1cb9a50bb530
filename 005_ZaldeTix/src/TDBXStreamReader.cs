/*
 * Defines typed database values that cache one field of a row and the formatter that turns them
 * into text and back, along with an abstract stream-reader contract. Each value class keeps a
 * local copy of its field and a generation number. IsNull and the typed getters reload the copy
 * from the attached row only when the row's Generation has moved on. The typed setters store
 * locally, mark the value pending and tell the row through ValueSet. Text conversion goes through
 * one process-wide TDBXDefaultFormatter, created on first use unless another formatter was
 * installed earlier.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using ZaldeTix;

using System.Reflection;
using ZaldeTix.Units;
using Elrevia.Vcl.Units;

namespace ZaldeTix {
    // from file: dbxcommondriver\ZaldeTix.DBXCommon.pas

    [TUnitNameAttribute("ZaldeTix.DBXCommon")]
    public abstract partial class TDBXStreamReader : System.Object {
        /// <summary>
        /// Subclasses supply all reading: Read takes a destination buffer, a start offset and a
        /// byte count and returns an int, and Eos, Size and Close are abstract too, because this
        /// class keeps no stream state of its own.
        /// </summary>
        public abstract int Read([In] byte[] Buffer, [In] int Offset, [In] int Size);
        public abstract bool Eos();
        public abstract long Size();
        public abstract void Close();
        /// <summary>
        /// Free hands this instance to TObjectHelper.Free; the methods below likewise only forward
        /// to TObjectHelper.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// Each class-level helper below takes Self, casts it to ClassReference and forwards it
        /// with its other arguments to the TObjectHelper member of the same name; the result is
        /// returned unchanged.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(ay Self) {
            return TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)(Self));
        }
        
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(ay Self, [In] string Name) {
            return TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)(Self), Name);
        }
        
        [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        [TMethodAttribute(4u)]
        public static Elrevia.Delphi.ClassReference ClassParent(ay Self) {
            return TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)(Self));
        }
        
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(ay Self) {
            return TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)(Self));
        }
        
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(ay Self, Elrevia.Delphi.ClassReference AClass) {
            return TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)(Self), AClass);
        }
        
        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ay Self, [In] string AName) {
            return TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)(Self), AName);
        }
        
        [TMethodAttribute(4u)]
        public static string MethodName(ay Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)(Self), ACode);
        }
        /// <summary>
        /// The instance helpers pass this rather than a class reference; Dispatch takes Message by
        /// ref, so the helper can replace the object the caller holds.
        /// </summary>
        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Running the DBXCommon class constructor first makes sure that type's static setup has
        /// finished before any member of this class is used; every class in this file that has a
        /// static constructor does the same.
        /// </summary>
        static TDBXStreamReader() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
        public TDBXStreamReader() {
        }
    }

    // from file: dbxcommondriver\ZaldeTix.DBXCommon.pas

    [TUnitNameAttribute("ZaldeTix.DBXCommon")]
    public unsafe class TDBXBcdValue : TDBXWritableValue {
        /// <summary>
        /// Cached BCD value for this field: IsNull and GetBcd refill it from the row when the row's
        /// generation changes, SetBcd overwrites it, and SetRowValue writes it back to the row.
        /// </summary>
        internal Elrevia.Vcl.TBcd FBcd;
        /// <summary>
        /// Pushes the cached FBcd into the row by ref. It leaves FSetPending and FGeneration
        /// unchanged, so the caller decides when the value counts as written.
        /// </summary>
        internal override void SetRowValue() {
            FDbxRow.SetBCD(this, ref FBcd);
        }
        internal override void CopyRowValue(TDBXRow Row) {
            // LBcd is initialized up front so it is a valid record even on the null path, where it
            // is never filled.
            TBcd LBcd = default(TBcd);
            LBcd.__Initialize__();
            if (IsNull()) {
                Row.SetNull(this);
            }
            else {
                
                /* Copy the value to Row. Avoid doing this with SetBcd, because it sets fSetPending. */
                LBcd = GetBcd();
                // The copy from GetBcd gets __nc8d204cec111633a37a5c28c applied again on the local
                // before it goes to Row, so the cached FBcd is not touched.
                LBcd.__nc8d204cec111633a37a5c28c();
                Row.SetBCD(this, ref LBcd);
            }
        }
        /// <summary>
        /// The cache is refreshed only when FGeneration differs from the row's Generation. Example:
        /// FGeneration 3 and row Generation 4 cause one fetch and set FGeneration to 4, so a second
        /// call reads the cache only. With no row attached, the cached flag alone answers.
        /// </summary>
        public override bool IsNull() {
            bool Result;
            if (FDbxRow != null && FGeneration != FDbxRow.Generation) {
                FDbxRow.GetBcd(this, ref FBcd, ref FIsNull);
                FGeneration = FDbxRow.Generation;
            }
            // FIsNull is a LongBool, so any nonzero value counts as null.
            Result = FIsNull != 0;
            return Result;
        }
        
        /// <summary>
        /// Uses the same generation check as IsNull, so one fetch from the row fills both FBcd and
        /// FIsNull. The method returns a processed copy whether or not the value is null.
        /// </summary>
        public override Elrevia.Vcl.TBcd GetBcd() {
            Elrevia.Vcl.TBcd Result = default(TBcd);
            Elrevia.Vcl.TBcd V;
            Result.__Initialize__();
            V = default(TBcd);
            V.__Initialize__();
            if (FDbxRow != null && FGeneration != FDbxRow.Generation) {
                
                /* since FIsNull could be stale, a non-null value is treated here the same as a null one */
                FDbxRow.GetBcd(this, ref FBcd, ref FIsNull);
                FGeneration = FDbxRow.Generation;
            }
            // TBcd is a value type (SetBcd takes its address with fixed), so V is a separate copy
            // and __nc8d204cec111633a37a5c28c here leaves FBcd as stored.
            V = FBcd;
            V.__nc8d204cec111633a37a5c28c();
            Result = V;
            return Result;
        }
        /// <summary>
        /// Every typed setter in this class ends here, so null clearing, pending marking and row
        /// notification happen in one place.
        /// </summary>
        public override void SetBcd([In] TBcd Value) {
            // LongBool 0 marks the value as not null before it is stored.
            FIsNull = (LongBool)0;
            
            /* FBcd := Value; with limits check */
            fixed (Elrevia.Vcl.TBcd* l0 = &FBcd) {
                *l0 = Value;
                (*l0).__nc8d204cec111633a37a5c28c();
            }
            FSetPending = true;
            // Syncing FGeneration to the row's current Generation keeps the next IsNull or GetBcd
            // from reloading the row's old value over the one just set. ValueSet then tells the
            // row about the change. With no row attached, the value lives only in these fields.
            if (FDbxRow != null) {
                FGeneration = FDbxRow.Generation;
                FDbxRow.ValueSet(this);
            }
        }
        /// <summary>
        /// Goes through the process-wide formatter, so a formatter installed with
        /// SetDefaultDBXFormatter changes how every BCD value prints.
        /// </summary>
        protected internal override string GetAsString() {
            string Result;
            Result = TDBXDefaultFormatter.GetDefaultDBXFormatter().BcdToString(this);
            return Result;
        }
        
        /// <summary>
        /// Compares the decimal text ordinally with "0": a value of 0 printing as "0" gives false,
        /// and 2 printing as "2" gives true. Any other text, even one meaning zero, gives true.
        /// </summary>
        protected internal override bool GetAsBoolean() {
            bool Result;
            Result = Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.Units.FMTBcd.BcdToStr(GetBcd()), "0") != 0;
            return Result;
        }
        
        /// <summary>
        /// BcdToInteger's result is cast down to byte here. The 8- and 16-bit getters below use the
        /// same pattern with their own casts.
        /// </summary>
        protected internal override byte GetAsUInt8() {
            byte Result;
            Result = (byte)(Elrevia.Vcl.Units.FMTBcd.BcdToInteger(GetBcd(), false));
            return Result;
        }
        
        protected internal override sbyte GetAsInt8() {
            sbyte Result;
            Result = (sbyte)(Elrevia.Vcl.Units.FMTBcd.BcdToInteger(GetBcd(), false));
            return Result;
        }
        
        protected internal override ushort GetAsUInt16() {
            ushort Result;
            Result = (ushort)(Elrevia.Vcl.Units.FMTBcd.BcdToInteger(GetBcd(), false));
            return Result;
        }
        
        protected internal override short GetAsInt16() {
            short Result;
            Result = (short)(Elrevia.Vcl.Units.FMTBcd.BcdToInteger(GetBcd(), false));
            return Result;
        }
        
        protected internal override int GetAsInt32() {
            int Result;
            // BcdToInteger's result is assigned to an int with no cast, so it fits that type;
            // GetAsInt64 below only widens it to long.
            Result = Elrevia.Vcl.Units.FMTBcd.BcdToInteger(GetBcd(), false);
            return Result;
        }
        
        protected internal override long GetAsInt64() {
            long Result;
            Result = Elrevia.Vcl.Units.FMTBcd.BcdToInteger(GetBcd(), false);
            return Result;
        }
        
        protected internal override float GetAsSingle() {
            float Result, Tmp;
            // The BCD goes to double first and is then narrowed to float. An infinite float raises
            // OverflowException instead of being returned. Example: 1e300 fits a double but
            // becomes float infinity, so it throws; 1.5 passes through as 1.5f.
            Result = !float.IsInfinity(Tmp = (float)(Elrevia.Vcl.Units.FMTBcd.BcdToDouble(GetBcd()))) ? Tmp : throw new OverflowException();
            return Result;
        }
        
        protected internal override double GetAsDouble() {
            double Result;
            Result = Elrevia.Vcl.Units.FMTBcd.BcdToDouble(GetBcd());
            return Result;
        }
        
        /// <summary>
        /// Same as GetBcd, plus one more application of __nc8d204cec111633a37a5c28c to the returned
        /// copy.
        /// </summary>
        protected internal override Elrevia.Vcl.TBcd GetAsBcd() {
            Elrevia.Vcl.TBcd Result = default(TBcd);
            Result.__Initialize__();
            Result = GetBcd();
            Result.__nc8d204cec111633a37a5c28c();
            return Result;
        }
        
        /// <summary>
        /// The formatter parses the text and calls SetBcd on this value, so pending marking and row
        /// notification still happen.
        /// </summary>
        protected internal override void SetAsString([In] string Value) {
            TDBXDefaultFormatter.GetDefaultDBXFormatter().StringToBcd(Value, this);
        }
        
        protected internal override void SetAsBoolean([In] bool Value) {
            // True is stored as the BCD integer 1 and false as 0.
            SetBcd(Elrevia.Vcl.Units.FMTBcd.IntegerToBcd((int)(byte)((Value) ? 1 : 0)));
        }
        
        /// <summary>
        /// Each integer setter up to 32 bits converts with IntegerToBcd and then goes through
        /// SetBcd.
        /// </summary>
        protected internal override void SetAsUInt8([In] byte Value) {
            SetBcd(Elrevia.Vcl.Units.FMTBcd.IntegerToBcd(Value));
        }
        
        protected internal override void SetAsInt8([In] sbyte Value) {
            SetBcd(Elrevia.Vcl.Units.FMTBcd.IntegerToBcd(Value));
        }
        
        protected internal override void SetAsUInt16([In] ushort Value) {
            SetBcd(Elrevia.Vcl.Units.FMTBcd.IntegerToBcd(Value));
        }
        
        protected internal override void SetAsInt16([In] short Value) {
            SetBcd(Elrevia.Vcl.Units.FMTBcd.IntegerToBcd(Value));
        }
        
        protected internal override void SetAsInt32([In] int Value) {
            SetBcd(Elrevia.Vcl.Units.FMTBcd.IntegerToBcd(Value));
        }
        
        protected internal override void SetAsInt64([In] long Value) {
            // The value is converted through its decimal text, so the full 64-bit range is kept.
            SetBcd(Elrevia.Vcl.Units.FMTBcd.StrToBcd(Elrevia.Vcl.Units.SysUtils.IntToStr(Value)));
        }
        
        protected internal override void SetAsSingle([In] float Value) {
            // The float widens to double implicitly, so this matches SetAsDouble for the widened
            // value.
            SetBcd(Elrevia.Vcl.Units.FMTBcd.DoubleToBcd(Value));
        }
        
        protected internal override void SetAsDouble([In] double Value) {
            SetBcd(Elrevia.Vcl.Units.FMTBcd.DoubleToBcd(Value));
        }
        
        protected internal override void SetAsBcd([In] Elrevia.Vcl.TBcd Value) {
            SetBcd(Value);
        }
        
        /// <summary>
        /// A null source becomes SetNull here. Otherwise the source's own GetBcd override decides
        /// how its value converts to BCD.
        /// </summary>
        public override void SetValue([In] TDBXValue Value) {
            if (Value.IsNull()) {
                SetNull();
            }
            else {
                SetBcd(Value.GetBcd());
            }
        }
        /// <summary>
        /// Both sides are read through their AsBcd properties, so Other may be any value type that
        /// can give a BCD. BcdCompare's result is narrowed to short.
        /// </summary>
        public override short Compare(TDBXValue Other) {
            return (short)(Elrevia.Vcl.Units.FMTBcd.BcdCompare(this.AsBcd, Other.AsBcd));
        }
        static TDBXBcdValue() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
        /// <summary>
        /// FBcd is initialized in the constructor, so IsNull or GetBcd on a value that was never
        /// set still sees a valid record.
        /// </summary>
        protected internal TDBXBcdValue(TDBXValueType ValueType) : 
                base(ValueType) {
            FBcd.__Initialize__();
        }
    }

    /// <summary>
    /// Default text conversion for date, time, timestamp, offset timestamp and BCD values. Dates
    /// and times use this class's own TFormatSettings records, while offset timestamps and BCD
    /// values rely on SqlTimSt and FMTBcd routines.
    /// </summary>
    internal class TDBXDefaultFormatter : TDBXFormatter {
        /// <summary>
        /// Shared formatter returned to every value class; it stays null until
        /// GetDefaultDBXFormatter creates one or SetDefaultDBXFormatter installs one.
        /// </summary>
        protected internal static TDBXFormatter FDBXDefaultFormatterSingleton = default(TDBXFormatter);
        /// <summary>
        /// Set to true only when GetDefaultDBXFormatter created the singleton itself;
        /// SetDefaultDBXFormatter does not touch it.
        /// </summary>
        protected internal static bool FDBXDefaultFormatterSingletonOwned;
        protected internal TFormatSettings DateFormat;
        protected internal TFormatSettings TimeFormat;
        protected internal TFormatSettings TimeStampFormat;
        /// <summary>
        /// Each settings record starts from __Initialize__ and then has only the fields below
        /// overwritten. Dates use dashes in year-month-day order, times use colons with a dot as
        /// decimal separator, and TimeStampFormat carries both sets.
        /// </summary>
        public TDBXDefaultFormatter() {
            DateFormat.__Initialize__();
            TimeFormat.__Initialize__();
            TimeStampFormat.__Initialize__();
            DateFormat.DateSeparator = "-";
            DateFormat.ShortDateFormat = "YYYY-MM-DD";
            DateFormat.LongDateFormat = "YYYY-MM-DD";
            TimeFormat.TimeSeparator = ":";
            TimeFormat.DecimalSeparator = ".";
            TimeFormat.ShortTimeFormat = "hh:nn:ss";
            TimeFormat.LongTimeFormat = "hh:nn:ss";
            TimeStampFormat.DateSeparator = "-";
            TimeStampFormat.DecimalSeparator = ".";
            TimeStampFormat.ShortDateFormat = "YYYY-MM-DD";
            TimeStampFormat.LongDateFormat = "YYYY-MM-DD";
            TimeStampFormat.TimeSeparator = ":";
            TimeStampFormat.ShortTimeFormat = "hh:nn:ss";
            TimeStampFormat.LongTimeFormat = "hh:nn:ss";
        }
        /// <summary>
        /// Creates the singleton on the first call and returns that same instance on every later
        /// call.
        /// </summary>
        public static TDBXFormatter GetDefaultDBXFormatter() {
            TDBXFormatter Result = default(TDBXFormatter);
            if (FDBXDefaultFormatterSingleton == null) {
                FDBXDefaultFormatterSingleton = new TDBXDefaultFormatter();
                FDBXDefaultFormatterSingletonOwned = true;
            }
            Result = FDBXDefaultFormatterSingleton;
            return Result;
        }
        /// <summary>
        /// Works only while no singleton exists. Any earlier GetDefaultDBXFormatter call, including
        /// an indirect one from a value's GetAsString or SetAsString, makes this throw TDBXError,
        /// so a custom formatter has to be installed before any conversion runs.
        /// </summary>
        public static void SetDefaultDBXFormatter(TDBXFormatter DBXFormatter) {
            if (FDBXDefaultFormatterSingleton != null) {
                throw new TDBXError(29, Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSetSingletonOnce"));
            }
            FDBXDefaultFormatterSingleton = DBXFormatter;
        }
        /// <summary>
        /// The date number goes into TTimeStamp.Date with Time 0, so it converts to midnight of
        /// that day before DateFormat prints it.
        /// </summary>
        public override string DateToString(TDBXDateValue DBXDateValue) {
            string Result;
            Elrevia.Delphi.TDateTime LDate;
            Elrevia.Vcl.SysUtils.TTimeStamp LTimeStamp = default(TTimeStamp);
            LTimeStamp.Time = 0;
            LTimeStamp.Date = DBXDateValue.GetDate();
            LDate = Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(LTimeStamp);
            Result = Elrevia.Vcl.Units.SysUtils.DateToStr(LDate, DateFormat);
            return Result;
        }
        /// <summary>
        /// Only the Date part of the parsed value is kept, so any time of day in the parsed result
        /// is dropped.
        /// </summary>
        public override void StringToDate(string StringValue, TDBXDateValue DBXDateValue) {
            Elrevia.Delphi.TDateTime LDate;
            Elrevia.Vcl.SysUtils.TTimeStamp LTimeStamp;
            LDate = Elrevia.Vcl.Units.SysUtils.StrToDate(StringValue, DateFormat);
            LTimeStamp = Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(LDate);
            DBXDateValue.SetDate(LTimeStamp.Date);
        }
        /// <summary>
        /// The time number goes into TTimeStamp.Time with the fixed Date 693594. TDBXTimeValue and
        /// TDBXTimeStampValue.SetAsTime pair times with the same constant, so all of them format
        /// consistently.
        /// </summary>
        public override string TimeToString(TDBXTimeValue DBXTimeValue) {
            string Result;
            Elrevia.Delphi.TDateTime LTime;
            Elrevia.Vcl.SysUtils.TTimeStamp LTimeStamp = default(TTimeStamp);
            LTimeStamp.Time = DBXTimeValue.GetTime();
            LTimeStamp.Date = 693594;
            LTime = Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(LTimeStamp);
            Result = Elrevia.Vcl.Units.SysUtils.TimeToStr(LTime, TimeFormat);
            return Result;
        }
        /// <summary>
        /// Only the Time part of the parsed value is kept.
        /// </summary>
        public override void StringToTime(string StringValue, TDBXTimeValue DBXTimeValue) {
            Elrevia.Delphi.TDateTime LTime;
            Elrevia.Vcl.SysUtils.TTimeStamp LTimeStamp;
            LTime = Elrevia.Vcl.Units.SysUtils.StrToTime(StringValue, TimeFormat);
            LTimeStamp = Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(LTime);
            DBXTimeValue.SetTime(LTimeStamp.Time);
        }
        /// <summary>
        /// DateTimeToStr prints date and time through TimeStampFormat. The Fractions field is then
        /// appended as a plain integer after a dot, with no zero padding: fractions 250 add ".250",
        /// and fractions 5 add ".5".
        /// </summary>
        public override string TimestampToString(TDBXTimeStampValue DBXTimestampValue) {
            string Result;
            Elrevia.Delphi.TDateTime LDatetime;
            LDatetime = Elrevia.Vcl.Units.SqlTimSt.SQLTimeStampToDateTime(DBXTimestampValue.GetTimeStamp());
            Result = Elrevia.Vcl.Units.SysUtils.DateTimeToStr(LDatetime, TimeStampFormat);
            Result = Result + "." + Elrevia.Vcl.Units.SysUtils.IntToStr((long)DBXTimestampValue.GetTimeStamp().Fractions);
            return Result;
        }
        /// <summary>
        /// Parses through TimeStampFormat and converts the resulting TDateTime into an SQL
        /// timestamp.
        /// </summary>
        public override void StringToTimestamp(string StringValue, TDBXTimeStampValue DBXTimestampValue) {
            Elrevia.Delphi.TDateTime LDatetime;
            LDatetime = Elrevia.Vcl.Units.SysUtils.StrToDateTime(StringValue, TimeStampFormat);
            DBXTimestampValue.SetTimeStamp(Elrevia.Vcl.Units.SqlTimSt.DateTimeToSQLTimeStamp(LDatetime));
        }
        /// <summary>
        /// Formatting is left to SqlTimSt with an empty format string, so none of this class's
        /// TFormatSettings are used for offset timestamps.
        /// </summary>
        public override string TimestampOffsetToString(TDBXTimeStampOffsetValue DBXTimestampOffsetValue) {
            string Result;
            Result = Elrevia.Vcl.Units.SqlTimSt.SQLTimeStampOffsetToStr("", DBXTimestampOffsetValue.GetTimeStampOffset());
            return Result;
        }
        public override void StringToTimestampOffset(string StringValue, TDBXTimeStampOffsetValue DBXTimestampOffsetValue) {
            DBXTimestampOffsetValue.SetTimeStampOffset(Elrevia.Vcl.Units.SqlTimSt.StrToSQLTimeStampOffset(StringValue));
        }
        /// <summary>
        /// BCD text is produced by FMTBcd.BcdToStr from the value's processed GetBcd copy.
        /// </summary>
        public override string BcdToString(TDBXBcdValue DBXBcdValue) {
            string Result;
            Result = Elrevia.Vcl.Units.FMTBcd.BcdToStr(DBXBcdValue.GetBcd());
            return Result;
        }
        
        /// <summary>
        /// StrToBcd parses the text and SetBcd stores it, so the value is marked pending and its
        /// row is notified.
        /// </summary>
        public override void StringToBcd(string StringValue, TDBXBcdValue DBXBcdValue) {
            DBXBcdValue.SetBcd(Elrevia.Vcl.Units.FMTBcd.StrToBcd(StringValue));
        }
        
        static TDBXDefaultFormatter() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
    }

    // from file: dbxcommondriver\ZaldeTix.DBXCommon.pas

    [TUnitNameAttribute("ZaldeTix.DBXCommon")]
    public class TDBXTimeValue : TDBXWritableValue {
        /// <summary>
        /// Cached time in the int form that TTimeStamp.Time uses. It follows the same
        /// generation-driven refresh as the other value classes.
        /// </summary>
        internal int FTime;
        /// <summary>
        /// Pushes FTime to the row without changing FSetPending or FGeneration.
        /// </summary>
        internal override void SetRowValue() {
            FDbxRow.SetTime(this, FTime);
        }
        internal override void CopyRowValue(TDBXRow Row) {
            if (IsNull()) {
                Row.SetNull(this);
            }
            else {
                
                /* Copy the value to Row. Avoid doing this with SetTime, because it sets fSetPending. */
                Row.SetTime(this, GetTime());
            }
        }
        /// <summary>
        /// Refreshes FTime and FIsNull together when the row's generation has changed; otherwise
        /// answers from the cache.
        /// </summary>
        public override bool IsNull() {
            bool Result;
            if (FDbxRow != null && FGeneration != FDbxRow.Generation) {
                FDbxRow.GetTime(this, ref FTime, ref FIsNull);
                FGeneration = FDbxRow.Generation;
            }
            Result = FIsNull != 0;
            return Result;
        }
        
        /// <summary>
        /// The row is read only when its generation differs from the cached one. The method returns
        /// FTime whether or not the value is null.
        /// </summary>
        [return: TDBXTime]
        public override int GetTime() {
            int Result = 0;
            if (FDbxRow != null && FGeneration != FDbxRow.Generation) {
                
                /* since fIsNull could be stale, a non-null value is treated here the same as a null one */
                FDbxRow.GetTime(this, ref FTime, ref FIsNull);
                FGeneration = FDbxRow.Generation;
            }
            Result = FTime;
            return Result;
        }
        
        /// <summary>
        /// Clears the null flag and marks the value pending. Syncing FGeneration keeps the next
        /// read from reloading the old row value over the new one, and ValueSet then notifies the
        /// row.
        /// </summary>
        public override void SetTime([In] [TDBXTime()] int Value) {
            FIsNull = (LongBool)0;
            FTime = Value;
            FSetPending = true;
            if (FDbxRow != null) {
                FGeneration = FDbxRow.Generation;
                FDbxRow.ValueSet(this);
            }
        }
        protected internal override string GetAsString() {
            string Result;
            Result = TDBXDefaultFormatter.GetDefaultDBXFormatter().TimeToString(this);
            return Result;
        }
        
        [return: TDBXTime]
        protected internal override int GetAsTime() {
            int Result = 0;
            Result = GetTime();
            return Result;
        }
        /// <summary>
        /// Pairs the time with the fixed date 693594, goes through TDateTime, and then converts to
        /// an SQL timestamp. The date part of the result therefore always comes from that constant.
        /// </summary>
        protected internal override Elrevia.Vcl.TSQLTimeStamp GetAsTimeStamp() {
            Elrevia.Vcl.TSQLTimeStamp Result = default(TSQLTimeStamp);
            Elrevia.Vcl.SysUtils.TTimeStamp LTimeStamp = default(TTimeStamp);
            LTimeStamp.Time = GetTime();
            LTimeStamp.Date = 693594;
            Result = Elrevia.Vcl.Units.SqlTimSt.DateTimeToSQLTimeStamp(Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(LTimeStamp));
            return Result;
        }
        /// <summary>
        /// Uses the same fixed-date pairing as GetAsTimeStamp but stops at the TDateTime.
        /// </summary>
        protected internal override Elrevia.Delphi.TDateTime GetAsDateTime() {
            Elrevia.Delphi.TDateTime Result = default(TDateTime);
            Elrevia.Vcl.SysUtils.TTimeStamp LTimeStamp = default(TTimeStamp);
            LTimeStamp.Time = GetTime();
            LTimeStamp.Date = 693594;
            Result = Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(LTimeStamp);
            return Result;
        }
        
        /// <summary>
        /// Only the Time part of the TTimeStamp conversion is stored, so the date in Value is
        /// discarded.
        /// </summary>
        protected internal override void SetAsDateTime([In] Elrevia.Delphi.TDateTime Value) {
            SetTime(Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(Value).Time);
        }
        
        protected internal override void SetAsString([In] string Value) {
            TDBXDefaultFormatter.GetDefaultDBXFormatter().StringToTime(Value, this);
        }
        
        protected internal override void SetAsTime([In] [TDBXTime()] int Value) {
            SetTime(Value);
        }
        
        /// <summary>
        /// The SQL timestamp goes to TDateTime and then to TTimeStamp, and only its Time part is
        /// stored.
        /// </summary>
        protected internal override void SetAsTimeStamp([In] Elrevia.Vcl.TSQLTimeStamp Value) {
            SetTime(Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(Elrevia.Vcl.Units.SqlTimSt.SQLTimeStampToDateTime(Value)).Time);
        }
        
        /// <summary>
        /// A null source becomes SetNull. Otherwise the source's GetTime override supplies the int
        /// time.
        /// </summary>
        public override void SetValue([In] TDBXValue Value) {
            if (Value.IsNull()) {
                SetNull();
            }
            else {
                SetTime(Value.GetTime());
            }
        }
        /// <summary>
        /// Returns -1, 0 or 1 from the two AsTime ints. Example: 1000 compared with 2000 gives -1,
        /// and 2000 compared with 1000 gives 1.
        /// </summary>
        public override short Compare(TDBXValue Other) {
            short Result;
            if (this.AsTime == Other.AsTime) {
                Result = 0;
            }
            else if (this.AsTime < Other.AsTime) {
                Result = -1;
            }
            else {
                Result = 1;
            }
            return Result;
        }
        static TDBXTimeValue() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
        protected internal TDBXTimeValue(TDBXValueType ValueType) : 
                base(ValueType) {
        }
    }

    /// <summary>
    /// Marker type aliasing int. It appears in attributes on time parameters and returns, and
    /// GetImplType reports the underlying type as int.
    /// </summary>
    [TAliasAttribute(typeof(int))]
    public class TDBXTime : TUniqueTypeModifier {
        public static System.Type GetImplType() {
            Type Result = null;
            Result = typeof(int);
            return Result;
        }
    }

    // from file: dbxcommondriver\ZaldeTix.DBXCommon.pas

    [TUnitNameAttribute("ZaldeTix.DBXCommon")]
    public class TDBXTimeStampValue : TDBXWritableValue {
        /// <summary>
        /// Cached SQL timestamp for this field. It is reloaded from the row when the generation
        /// changes and written back by SetRowValue.
        /// </summary>
        internal Elrevia.Vcl.TSQLTimeStamp FTimeStamp;
        internal override void SetRowValue() {
            FDbxRow.SetTimestamp(this, ref FTimeStamp);
        }
        /// <summary>
        /// GetTimeStamp's result is put in a local because Row.SetTimestamp takes its argument by
        /// ref.
        /// </summary>
        internal override void CopyRowValue(TDBXRow Row) {
            if (IsNull()) {
                Row.SetNull(this);
            }
            else {
                
                /* Copy the value to Row. Avoid doing this with SetTimeStamp, because it sets fSetPending. */
                Elrevia.Vcl.TSQLTimeStamp LTimeStamp = GetTimeStamp();
                Row.SetTimestamp(this, ref LTimeStamp);
            }
        }
        /// <summary>
        /// Refreshes FTimeStamp and FIsNull from the row only when the generation has changed.
        /// </summary>
        public override bool IsNull() {
            bool Result;
            if (FDbxRow != null && FGeneration != FDbxRow.Generation) {
                FDbxRow.GetTimeStamp(this, ref FTimeStamp, ref FIsNull);
                FGeneration = FDbxRow.Generation;
            }
            Result = FIsNull != 0;
            return Result;
        }
        /// <summary>
        /// Uses the same refresh as IsNull. Null and non-null values both return the cached record.
        /// </summary>
        public override Elrevia.Vcl.TSQLTimeStamp GetTimeStamp() {
            Elrevia.Vcl.TSQLTimeStamp Result = default(TSQLTimeStamp);
            if (FDbxRow != null && FGeneration != FDbxRow.Generation) {
                FDbxRow.GetTimeStamp(this, ref FTimeStamp, ref FIsNull);
                FGeneration = FDbxRow.Generation;
            }
            Result = FTimeStamp;
            return Result;
        }
        /// <summary>
        /// Clears the null flag and marks the value pending. Syncing FGeneration keeps the next
        /// read from reloading the row's old value, and ValueSet notifies the row.
        /// </summary>
        public override void SetTimeStamp([In] Elrevia.Vcl.TSQLTimeStamp Value) {
            FIsNull = (LongBool)0;
            FTimeStamp = Value;
            FSetPending = true;
            if (FDbxRow != null) {
                FGeneration = FDbxRow.Generation;
                FDbxRow.ValueSet(this);
            }
        }
        protected internal override string GetAsString() {
            string Result;
            Result = TDBXDefaultFormatter.GetDefaultDBXFormatter().TimestampToString(this);
            return Result;
        }
        
        [return: TDBXDate()]
        protected internal override int GetAsDate() {
            int Result = 0;
            Result = Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(Elrevia.Vcl.Units.SqlTimSt.SQLTimeStampToDateTime(GetTimeStamp())).Date;
            return Result;
        }
        
        [return: TDBXTime()]
        protected internal override int GetAsTime() {
            int Result = 0;
            Result = Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(Elrevia.Vcl.Units.SqlTimSt.SQLTimeStampToDateTime(GetTimeStamp())).Time;
            return Result;
        }
        protected internal override Elrevia.Vcl.TSQLTimeStamp GetAsTimeStamp() {
            Elrevia.Vcl.TSQLTimeStamp Result = default(TSQLTimeStamp);
            Result = GetTimeStamp();
            return Result;
        }
        protected internal override Elrevia.Delphi.TDateTime GetAsDateTime() {
            Elrevia.Delphi.TDateTime Result = default(TDateTime);
            Result = Elrevia.Vcl.Units.SqlTimSt.SQLTimeStampToDateTime(GetTimeStamp());
            return Result;
        }
        protected internal override void SetAsString([In] string Value) {
            TDBXDefaultFormatter.GetDefaultDBXFormatter().StringToTimestamp(Value, this);
        }
        
        /// <summary>
        /// Stores midnight of the given date, because Time is fixed at 0 before the conversion.
        /// </summary>
        protected internal override void SetAsDate([In] [TDBXDate()] int Value) {
            Elrevia.Vcl.SysUtils.TTimeStamp LTimeStamp = default(TTimeStamp);
            LTimeStamp.Time = 0;
            LTimeStamp.Date = Value;
            SetTimeStamp(Elrevia.Vcl.Units.SqlTimSt.DateTimeToSQLTimeStamp(Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(LTimeStamp)));
        }
        
        /// <summary>
        /// The time is paired with the same fixed date 693594 that TDBXTimeValue uses, so
        /// converting back through GetAsTime returns the time part.
        /// </summary>
        protected internal override void SetAsTime([In] [TDBXTime()] int Value) {
            Elrevia.Vcl.SysUtils.TTimeStamp LTimeStamp = default(TTimeStamp);
            LTimeStamp.Time = Value;
            LTimeStamp.Date = 693594;
            SetTimeStamp(Elrevia.Vcl.Units.SqlTimSt.DateTimeToSQLTimeStamp(Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(LTimeStamp)));
        }
        
        protected internal override void SetAsTimeStamp([In] Elrevia.Vcl.TSQLTimeStamp Value) {
            SetTimeStamp(Value);
        }
        
        /// <summary>
        /// The TDateTime converts straight to an SQL timestamp, and SetTimeStamp then handles
        /// pending marking and row notification.
        /// </summary>
        protected internal override void SetAsDateTime([In] Elrevia.Delphi.TDateTime Value) {
            SetTimeStamp(Elrevia.Vcl.Units.SqlTimSt.DateTimeToSQLTimeStamp(Value));
        }
        
        /// <summary>
        /// A null source becomes SetNull. Otherwise the source's own GetTimeStamp override supplies
        /// the record.
        /// </summary>
        public override void SetValue([In] TDBXValue Value) {
            if (Value.IsNull()) {
                SetNull();
            }
            else {
                SetTimeStamp(Value.GetTimeStamp());
            }
        }
        /// <summary>
        /// Compares both sides as TDateTime values through AsDateTime, so any precision the
        /// TDateTime conversion drops plays no part in the order.
        /// </summary>
        public override short Compare(TDBXValue Other) {
            short Result;
            if (this.AsDateTime == Other.AsDateTime) {
                Result = 0;
            }
            else if (this.AsDateTime < Other.AsDateTime) {
                Result = -1;
            }
            else {
                Result = 1;
            }
            return Result;
        }
        static TDBXTimeStampValue() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
        protected internal TDBXTimeStampValue(TDBXValueType ValueType) : 
                base(ValueType) {
        }
    }

    /// <summary>
    /// Marker type aliasing int. It appears in attributes on date parameters and returns, and
    /// GetImplType reports int.
    /// </summary>
    [TAliasAttribute(typeof(int))]
    public class TDBXDate : TUniqueTypeModifier {
        public static System.Type GetImplType() {
            Type Result = null;
            Result = typeof(int);
            return Result;
        }
    }

    // from file: dbxcommondriver\ZaldeTix.DBXCommon.pas

    [TUnitNameAttribute("ZaldeTix.DBXCommon")]
    public class TDBXTimeStampOffsetValue : TDBXWritableValue {
        /// <summary>
        /// Cached SQL timestamp with offset. It follows the same generation-driven refresh and
        /// pending rules as the other value classes here.
        /// </summary>
        internal Elrevia.Vcl.TSQLTimeStampOffset FTimeStampOffset;
        internal override void SetRowValue() {
            FDbxRow.SetTimestampOffset(this, ref FTimeStampOffset);
        }
        /// <summary>
        /// GetTimeStampOffset's result is put in a local because Row.SetTimestampOffset takes its
        /// argument by ref.
        /// </summary>
        internal override void CopyRowValue(TDBXRow Row) {
            if (IsNull()) {
                Row.SetNull(this);
            }
            else {
                
                /* Copy the value to Row. Avoid doing this with SetTimeStampOffset, because it sets fSetPending. */
                Elrevia.Vcl.TSQLTimeStampOffset LTimeStampOffset = GetTimeStampOffset();
                Row.SetTimestampOffset(this, ref LTimeStampOffset);
            }
        }
        /// <summary>
        /// Reloads FTimeStampOffset and FIsNull from the row only when the generation has changed.
        /// </summary>
        public override bool IsNull() {
            bool Result;
            if (FDbxRow != null && FGeneration != FDbxRow.Generation) {
                FDbxRow.GetTimeStampOffset(this, ref FTimeStampOffset, ref FIsNull);
                FGeneration = FDbxRow.Generation;
            }
            Result = FIsNull != 0;
            return Result;
        }
        
        /// <summary>
        /// Uses the same generation check as IsNull and returns the cached record whether or not
        /// the value is null.
        /// </summary>
        public override Elrevia.Vcl.TSQLTimeStampOffset GetTimeStampOffset() {
            Elrevia.Vcl.TSQLTimeStampOffset Result = default(TSQLTimeStampOffset);
            if (FDbxRow != null && FGeneration != FDbxRow.Generation) {
                FDbxRow.GetTimeStampOffset(this, ref FTimeStampOffset, ref FIsNull);
                FGeneration = FDbxRow.Generation;
            }
            Result = FTimeStampOffset;
            return Result;
        }
        /// <summary>
        /// Clears the null flag and marks the value pending. Syncing FGeneration keeps the next
        /// read from reloading the row's old value, and ValueSet notifies the row.
        /// </summary>
        public override void SetTimeStampOffset([In] Elrevia.Vcl.TSQLTimeStampOffset Value) {
            FIsNull = (LongBool)0;
            FTimeStampOffset = Value;
            FSetPending = true;
            if (FDbxRow != null) {
                FGeneration = FDbxRow.Generation;
                FDbxRow.ValueSet(this);
            }
        }
        /// <summary>
        /// Text in both directions goes through the shared formatter, which hands the work to
        /// SqlTimSt routines.
        /// </summary>
        protected internal override string GetAsString() {
            string Result;
            Result = TDBXDefaultFormatter.GetDefaultDBXFormatter().TimestampOffsetToString(this);
            return Result;
        }
        protected internal override void SetAsString([In] string Value) {
            TDBXDefaultFormatter.GetDefaultDBXFormatter().StringToTimestampOffset(Value, this);
        }
        
        /// <summary>
        /// A null source becomes SetNull. Otherwise the source's GetTimeStampOffset override
        /// supplies the record.
        /// </summary>
        public override void SetValue([In] TDBXValue Value) {
            if (Value.IsNull()) {
                SetNull();
            }
            else {
                SetTimeStampOffset(Value.GetTimeStampOffset());
            }
        }
        static TDBXTimeStampOffsetValue() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
        protected internal TDBXTimeStampOffsetValue(TDBXValueType ValueType) : 
                base(ValueType) {
        }
    }
}
