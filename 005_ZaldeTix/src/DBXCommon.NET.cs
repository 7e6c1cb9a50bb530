/*
 * Defines a packed trace record, an abstract contract for converting date, time, timestamp, offset
 * timestamp and BCD values to and from strings, and a date value that caches an integer day number
 * taken from a backing row. TDBXDateValue reloads its date and null flag from the row whenever the
 * row's Generation differs from the cached one. It sends writes back through the row's ValueSet
 * notification. Its string conversions go through the default formatter, so AsString on a date
 * depends on a TDBXFormatter implementation. Each type's static constructor forces the DBXCommon
 * unit class's static constructor to run first, so unit-level setup happens before any of these
 * types is used.
 */
namespace ZaldeTix
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using System.Diagnostics;
    
    
    /// <summary> TDBXTraceInfo = record</summary>
    [Elrevia.Delphi.TUnitNameAttribute( "ZaldeTix.DBXCommon")]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
    public struct TDBXTraceInfo
    {
        
        internal String FTraceMessage;
        
        internal int FTraceFlag;
        
        internal int FTraceLevel;
        
        internal String FCustomCategory;
        
        /// <summary> property TDBXTraceInfo.Message : string read FTraceMessage write FTraceMessage;</summary>
        public String Message
        {
            get
            {
                System.String result;
                result = FTraceMessage;
                return result;
            }
            set
            {
                FTraceMessage = value;
            }
        }
        
        /// <summary> property TDBXTraceInfo.TraceFlag : integer read FTraceFlag write FTraceFlag;</summary>
        public int TraceFlag
        {
            get
            {
                int result;
                result = FTraceFlag;
                return result;
            }
            set
            {
                FTraceFlag = value;
            }
        }
        
        /// <summary> property TDBXTraceInfo.TraceLevel : integer read FTraceLevel write FTraceLevel;</summary>
        public int TraceLevel
        {
            get
            {
                int result;
                result = FTraceLevel;
                return result;
            }
            set
            {
                FTraceLevel = value;
            }
        }
        
        /// <summary> property TDBXTraceInfo.CustomCategory : string read FCustomCategory write FCustomCategory;</summary>
        public String CustomCategory
        {
            get
            {
                System.String result;
                result = FCustomCategory;
                return result;
            }
            set
            {
                FCustomCategory = value;
            }
        }
        static TDBXTraceInfo()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
    }
    
    /// <summary> TDBXFormatter = class(TObject)</summary>
    [Elrevia.Delphi.TUnitNameAttribute( "ZaldeTix.DBXCommon")]
    public abstract class TDBXFormatter
    {
        /// <summary> constructor TDBXFormatter.Create</summary>
        public TDBXFormatter()
        {
            return;
        }
        
        /// <summary>
        /// Releasing the object is handed to TObjectHelper, as are all the class-inspection members
        /// that follow.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute( typeof(Elrevia.Delphi.ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static String ClassName( ClassReference Self)
        {
            return TObjectHelper.ClassName(((ClassReference)(Self)));
        }
        
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool ClassNameIs( ClassReference Self, [System.Runtime.InteropServices.InAttribute()] String Name)
        {
            return TObjectHelper.ClassNameIs(((ClassReference)(Self)), Name);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4)]
        [return: Elrevia.Delphi.TAliasTypeAttribute( typeof(Elrevia.Delphi.ClassReference))]
        public static ClassReference ClassParent( ClassReference Self)
        {
            return TObjectHelper.ClassParent(((ClassReference)(Self)));
        }
        
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static System.Type ClassInfo( ClassReference Self)
        {
            return TObjectHelper.ClassInfo(((ClassReference)(Self)));
        }
        
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool InheritsFrom( ClassReference Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static System.Reflection.MemberInfo MethodAddress( ClassReference Self, [System.Runtime.InteropServices.InAttribute()] String AName)
        {
            return TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static String MethodName( ClassReference Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
        }
        
        public Object FieldAddress([System.Runtime.InteropServices.InAttribute()] String AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Conversions come in pairs. Each to-string method reads from the value it is given. Each
        /// from-string method returns nothing and must store its parsed result into the value
        /// object passed to it, which is how TDBXDateValue.SetAsString gets its result.
        /// </summary>
        public abstract String DateToString(ZaldeTix.TDBXDateValue DBXDateValue);
        
        public abstract void StringToDate(String StringValue, ZaldeTix.TDBXDateValue DBXDateValue);
        
        public abstract String TimeToString(ZaldeTix.TDBXTimeValue DBXTimeValue);
        
        public abstract void StringToTime(String StringValue, ZaldeTix.TDBXTimeValue DBXTimeValue);
        
        public abstract String TimestampToString(ZaldeTix.TDBXTimeStampValue DBXTimestampValue);
        
        public abstract void StringToTimestamp(String StringValue, ZaldeTix.TDBXTimeStampValue DBXTimestampValue);
        
        public abstract String TimestampOffsetToString(ZaldeTix.TDBXTimeStampOffsetValue DBXTimestampOffsetValue);
        
        public abstract void StringToTimestampOffset(String StringValue, ZaldeTix.TDBXTimeStampOffsetValue DBXTimestampOffsetValue);
        
        public abstract String BcdToString(ZaldeTix.TDBXBcdValue DBXBcdValue);
        
        public abstract void StringToBcd(String StringValue, ZaldeTix.TDBXBcdValue DBXBcdValue);
        
        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        static TDBXFormatter()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
    }
    
    /// <summary> TDBXDateValue = class(TDBXWritableValue)</summary>
    [Elrevia.Delphi.TUnitNameAttribute( "ZaldeTix.DBXCommon")]
    public class TDBXDateValue : TDBXWritableValue
    {
        
        /// <summary>
        /// Cached date as a TTimeStamp-style day number. It is trusted only while FGeneration
        /// equals the row's Generation; otherwise the next read refetches it.
        /// </summary>
        internal int FDate;
        
        protected internal TDBXDateValue(ZaldeTix.TDBXValueType ValueType) : 
                base(ValueType)
        {
            return;
        }
        
        /// <summary>
        /// Pushes the cached day number into the owning row without refreshing it first and without
        /// looking at the null flag.
        /// </summary>
        internal override void SetRowValue()
        {
            FDbxRow.SetDate(this, FDate);
        }
        
        /// <summary>
        /// Copies into a different row and keeps nullness. GetDate refreshes a stale cache before
        /// the value is copied.
        /// </summary>
        internal override void CopyRowValue(ZaldeTix.TDBXRow Row)
        {
            if (IsNull())
            {
                Row.SetNull(this);
            }
            else
            {
                Row.SetDate(this, GetDate());
            }
        }
        
        /// <summary>
        /// The time of day is fixed at zero, so the result is always midnight of the stored day.
        /// For example, a day number d gives the TDateTime for the start of day d.
        /// </summary>
        protected internal override Elrevia.Delphi.TDateTime GetAsDateTime()
        {
            Elrevia.Delphi.TDateTime result;
            Elrevia.Vcl.SysUtils.TTimeStamp TempValue;
            TempValue.Time = 0;
            TempValue.Date = GetDate();
            result = Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(TempValue);
            return result;
        }
        
        protected internal override void SetAsDateTime([
                    System.Runtime.InteropServices.InAttribute()] Elrevia.Delphi.TDateTime Value)
        {
            // Only the Date part of the converted timestamp is kept, so any time of day is
            // dropped. A value set at 15:30 reads back from GetAsDateTime as midnight of the same
            // day.
            SetDate(Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(Value).Date);
        }
        
        public override bool IsNull()
        {
            bool result = false;
            // When there is a row and it has moved to a new generation, the date and null flag are
            // refetched together. Without a row, the cached fields are the only source.
            if (((FDbxRow != null) 
                        && (FGeneration != FDbxRow.Generation)))
            {
                FDbxRow.GetDate(this, ref FDate, ref FIsNull);
                FGeneration = FDbxRow.Generation;
            }
            // FIsNull is a LongBool, so any nonzero value counts as null.
            result = (((int)(FIsNull)) != 0);
            return result;
        }
        
        [return: ZaldeTix.TDBXDate()]
        public override int GetDate()
        {
            int result = 0;
            // This refresh matches the one in IsNull. Because GetDate on the row fills both FDate
            // and FIsNull, calling either method brings both fields up to date.
            if (((FDbxRow != null) 
                        && (FGeneration != FDbxRow.Generation)))
            {
                FDbxRow.GetDate(this, ref FDate, ref FIsNull);
                FGeneration = FDbxRow.Generation;
            }
            result = FDate;
            return result;
        }
        
        public override void SetDate([
                    System.Runtime.InteropServices.InAttribute()] [ZaldeTix.TDBXDate()] int Value)
        {
            // A write always clears the null flag and marks the value as pending for the row.
            FIsNull = ((LongBool)(0));
            FDate = Value;
            FSetPending = true;
            // Stamping the current generation before notifying stops the next GetDate or IsNull
            // from overwriting the value just written with the row's older data.
            if ((FDbxRow != null))
            {
                FGeneration = FDbxRow.Generation;
                FDbxRow.ValueSet(this);
            }
        }
        
        protected internal override String GetAsString()
        {
            System.String result;
            // The default formatter instance does the formatting, so the text layout depends on
            // that implementation.
            result = TDBXDefaultFormatter.GetDefaultDBXFormatter().DateToString(this);
            return result;
        }
        
        [return: ZaldeTix.TDBXDate()]
        protected internal override int GetAsDate()
        {
            int result = 0;
            result = GetDate();
            return result;
        }
        
        protected internal override Elrevia.Vcl.TSQLTimeStamp GetAsTimeStamp()
        {
            // Builds the same midnight timestamp as GetAsDateTime and converts it to an SQL
            // timestamp, so the hour, minute and second parts come out as zero.
            Elrevia.Vcl.TSQLTimeStamp result = new Elrevia.Vcl.TSQLTimeStamp();
            Elrevia.Vcl.SysUtils.TTimeStamp TempValue;
            TempValue.Time = 0;
            TempValue.Date = GetDate();
            result = Elrevia.Vcl.Units.SqlTimSt.DateTimeToSQLTimeStamp(Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(TempValue));
            return result;
        }
        
        protected internal override void SetAsString([
                    System.Runtime.InteropServices.InAttribute()] System.String Value)
        {
            // The formatter receives this instance and stores the parsed date into it. Nothing is
            // returned here.
            TDBXDefaultFormatter.GetDefaultDBXFormatter().StringToDate(Value, this);
        }
        
        protected internal override void SetAsDate([
                    System.Runtime.InteropServices.InAttribute()] [ZaldeTix.TDBXDate()] int Value)
        {
            SetDate(Value);
        }

        protected internal override void SetAsTimeStamp([
                    System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.TSQLTimeStamp Value)
        {
            // Converts the SQL timestamp to a TDateTime and then to a TTimeStamp, keeping only the
            // day number. Any hour, minute or fraction in the input is lost.
            SetDate(Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(Elrevia.Vcl.Units.SqlTimSt.SQLTimeStampToDateTime(Value)).
                      Date);
        }

        /// <summary>
        /// Copies from another value. A null source makes this value null; otherwise the source
        /// must be able to answer GetDate.
        /// </summary>
        public override void SetValue([System.Runtime.InteropServices.InAttribute()] ZaldeTix.TDBXValue Value)
        {
            if (Value.IsNull())
            {
                SetNull();
            }
            else
            {
                SetDate(Value.GetDate());
            }
        }

        /// <summary>
        /// Orders values by their AsDate day numbers. For example, if this value holds 10 and Other
        /// holds 12, the first test fails and 10 &lt; 12 gives -1; with 12 and 10 the result is 1,
        /// and equal days give 0.
        /// </summary>
        public override short Compare(ZaldeTix.TDBXValue Other)
        {
            short result = 0;
            if ((AsDate == Other.AsDate))
            {
                result = 0;
            }
            else
            {
                if ((AsDate < Other.AsDate))
                {
                    result = -1;
                }
                else
                {
                    result = 1;
                }
            }

            return result;
        }
        static TDBXDateValue()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
        }
    }
}
