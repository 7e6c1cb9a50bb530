/*
 * Supplies Delphi-style SysUtils support on .NET: a format-settings record, helper methods that
 * build and inspect exceptions from a class reference, two exception classes that forward their
 * class-level methods to those helpers, and an enumerator over the members of a 256-bit byte set.
 * Every exception factory funnels into CreateMsg, which uses reflection to find a constructor
 * taking one string. Help contexts are stored as decimal text in Exception.HelpLink and parsed
 * back when read. Each static constructor forces the Units.SysUtils class constructor to run
 * before the type is first used. TFormatSettings needs __Initialize__ before its name arrays are
 * filled or cloned.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ExceptionHelper = Elrevia.Vcl.SysUtils.ExceptionHelper;
using bu = Elrevia.Delphi.ClassReference;
using bv = Elrevia.Delphi.ClassReference;
using bw = Elrevia.Delphi.ClassReference;
namespace Elrevia.Vcl
{
    /// <summary>
    /// Uses sequential layout with byte packing. In a default-constructed value the four name
    /// arrays are null and every string field is null.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public struct TFormatSettings
    {
        public byte CurrencyFormat;
        public byte NegCurrFormat;
        public string ThousandSeparator;
        public string DecimalSeparator;
        public byte CurrencyDecimals;
        public string DateSeparator;
        public string TimeSeparator;
        public string ListSeparator;
        public string CurrencyString;
        public string ShortDateFormat;
        public string LongDateFormat;
        public string TimeAMString;
        public string TimePMString;
        public string ShortTimeFormat;
        public string LongTimeFormat;
        public string[] ShortMonthNames;
        public string[] LongMonthNames;
        public string[] ShortDayNames;
        public string[] LongDayNames;
        public ushort TwoDigitYearCenturyWindow;

        /// <summary>
        /// Allocates 12 month slots and 7 day slots. Without this call, writing a month name,
        /// reading one or calling CloneArrays fails with a NullReferenceException.
        /// </summary>
        public void __Initialize__()
        {
            ShortMonthNames = new string[12];
            LongMonthNames = new string[12];
            ShortDayNames = new string[7];
            LongDayNames = new string[7];
        }

        /// <summary>
        /// Assigning a struct copies only the array references, so two TFormatSettings values share
        /// the same name arrays. Calling this on the copy gives it its own arrays, so later edits
        /// to one value's names leave the other's alone. All four arrays must be non-null first.
        /// </summary>
        public void CloneArrays()
        {
            // Array unique
            this.ShortMonthNames = (string[]) (this.ShortMonthNames.Clone());
            this.LongMonthNames = (string[]) (this.LongMonthNames.Clone());
            this.ShortDayNames = (string[]) (this.ShortDayNames.Clone());
            this.LongDayNames = (string[]) (this.LongDayNames.Clone());
        }

        /// <summary>
        /// Makes sure the Units.SysUtils class constructor has run before this struct's statics are
        /// touched, so whatever that unit sets up already exists.
        /// </summary>
        static TFormatSettings()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.SysUtils).TypeHandle);
        }
    }

}

// ExceptionHelper stands in the namespace of its unit, where its callers name it.
namespace Elrevia.Vcl.SysUtils
{
    /// <summary>
    /// Acts as a class helper for Exception. Static members that take a ClassReference Self build a
    /// new exception of that class. Static members that take an Exception Self read or write that
    /// object. The instance methods apply the same operations to FInstance, cast with as, so a
    /// non-Exception instance is passed on as null.
    /// </summary>
    [CLSCompliant(false)]
    [TUnitName("Elrevia.Vcl.SysUtils")]
    [TClassHelper(typeof(Exception))]
    [ComVisible(false)]
    public class ExceptionHelper : TObjectHelper
    {
        /// <summary>
        /// Gets the Type behind Self through ClassInfo and looks for a public constructor whose
        /// only parameter is a string. When one exists, the exception is built through it with Msg.
        /// When none exists, a plain Exception carrying Msg is returned, whose type is then the
        /// base class rather than the requested one.
        /// </summary>
        [TMethod(36u)]
        public static Exception CreateMsg(ClassReference Self, [In] string Msg)
        {
            System.Reflection.ConstructorInfo m = null;
            object[] CtorArgs = null;
            Exception Result = default;
            m = ClassInfo(Self).GetConstructor(new Type[] {typeof(string)});
            if (m != null) 
            {
                CtorArgs = new object[]{Msg}; 
                // The as cast gives null when the constructed object is not an Exception.
                Result = m.Invoke(CtorArgs) as Exception;
            }
            else
            {
                Result = new Exception(Msg);
            }

            return Result;
        }

        /// <summary>
        /// Parses HelpLink as an integer through StrToIntDef, with 0 as the default argument. For
        /// example, a HelpLink of "42" gives 42.
        /// </summary>
        [TMethod(32u)]
        public static int GetHelpContext(Exception Self)
        {
            int Result = default;
            Result = Units.SysUtils.StrToIntDef(Self.HelpLink, 0);
            return Result;
        }

        /// <summary>
        /// Stores the context as its decimal text in HelpLink and replaces any link already there.
        /// For example, 42 becomes "42", which GetHelpContext turns back into 42.
        /// </summary>
        [TMethod(32u)]
        public static void SetHelpContext(Exception Self, int AHelpContext)
        {
            Self.HelpLink = global::System.Convert.ToString(AHelpContext);
        }

        /// <summary>
        /// Together with set_HelpContext, this SpecialName pair exposes HelpContext as a property
        /// pair. Both accessors route to GetHelpContext and SetHelpContext.
        /// </summary>
        [SpecialName]
        public static int get_HelpContext(Exception Self)
        {
            return GetHelpContext( Self);
        }

        [SpecialName]
        public static void set_HelpContext(Exception Self, int AHelpContext)
        {
            SetHelpContext( Self,  AHelpContext);
        }

        /// <summary>
        /// Formats Msg with Args through Units.SysUtils.Format before any exception exists. An
        /// error raised by Format is therefore thrown in place of the new exception.
        /// </summary>
        [TMethod(36u)]
        public static Exception CreateFmt(ClassReference Self, [In] string Msg, [In] params object[] Args)
        {
            Exception Result = default;
            Result = CreateMsg( Self,  Units.SysUtils.Format(Msg, Args));
            return Result;
        }

        /// <summary>
        /// Builds the exception first and only then writes the help context. The context therefore
        /// overwrites any HelpLink that the class constructor may have set.
        /// </summary>
        [TMethod(36u)]
        public static Exception CreateHelp(ClassReference Self, [In] string Msg, int AHelpContext)
        {
            Exception Result = default;
            Result = CreateMsg( Self,  Msg);
            set_HelpContext( Result,  AHelpContext);
            return Result;
        }

        /// <summary>
        /// Combines CreateFmt and CreateHelp: it formats, constructs through CreateMsg, then stores
        /// AHelpContext in HelpLink.
        /// </summary>
        [TMethod(36u)]
        public static Exception CreateFmtHelp(ClassReference Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            Exception Result = default;
            Result = CreateMsg( Self,  Units.SysUtils.Format(Msg, Args));
            set_HelpContext( Result,  AHelpContext);
            return Result;
        }

        /// <summary>
        /// Passes Msg straight through as the message text, so the result matches CreateMsg.
        /// </summary>
        [TMethod(36u)]
        public static Exception CreateRes(ClassReference Self, [In] string Msg)
        {
            Exception Result = default;
            Result = CreateMsg( Self,  Msg);
            return Result;
        }

        [TMethod(36u)]
        public static Exception CreateResFmt(ClassReference Self, [In] string Msg, [In] params object[] Args)
        {
            Exception Result = default;
            Result = CreateMsg( Self,  Units.SysUtils.Format(Msg, Args));
            return Result;
        }

        /// <summary>
        /// Returns -1 unless the runtime class of Self has a non-public instance property named
        /// HResult. When it has one, the property's value is read and converted with
        /// Convert.ToInt32.
        /// </summary>
        [TMethod(32u)]
        public static int HResult(Exception Self)
        {
            System.Reflection.PropertyInfo p = null;
            object o = null;
            int Result = -1;
            // The class comes from ClassOfObject(Self), so the lookup uses the exception's runtime
            // class rather than the static type Exception.
            p = ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Self)).GetProperty("HResult", System.Reflection.BindingFlags.Instance |System.Reflection.BindingFlags.NonPublic);
            if (p != null)
            {
                o = p.GetValue( Self, null);
                Result = global::System.Convert.ToInt32(o);
            }
            return Result;
        }

        /// <summary>
        /// The three instance methods below delegate to the static ones, passing FInstance as the
        /// Exception.
        /// </summary>
        [TMethod(129u)]
        public int GetInstanceHResult()
        {
            int Result = 0;
            Result = HResult(this.FInstance as Exception);
            return Result;
        }

        [TMethod(129u)]
        public void SetInstanceHelpContext(int AHelpContext)
        {
            SetHelpContext(this.FInstance as Exception,  AHelpContext);
        }

        [TMethod(129u)]
        public int GetInstanceHelpContext()
        {
            int Result = 0;
            Result = GetHelpContext(this.FInstance as Exception);
            return Result;
        }
    }

}

namespace Elrevia.Vcl.SysUtils
{
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public partial class EOSError : Exception
    {
        public uint ErrorCode;

        /// <summary>
        /// Each class-level factory passes its class reference on to ExceptionHelper. CreateMsg
        /// then builds an EOSError through the public string constructor declared below.
        /// </summary>
        [TMethod(4u)]
        public static Exception CreateFmt(bu Self, [In] string Msg, [In] params object[] Args)
        {
            Exception Result = default;
            Result = ExceptionHelper.CreateFmt( Self,  Msg,  Args);
            return Result;
        }

        [TMethod(4u)]
        public static Exception CreateHelp(bu Self, [In] string Msg, int AHelpContext)
        {
            Exception Result = default;
            Result = ExceptionHelper.CreateHelp( Self,  Msg,  AHelpContext);
            return Result;
        }

        [TMethod(4u)]
        public static Exception CreateFmtHelp(bu Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            Exception Result = default;
            Result = ExceptionHelper.CreateFmtHelp( Self,  Msg,  Args,  AHelpContext);
            return Result;
        }

        [TMethod(4u)]
        public static Exception CreateRes(bu Self, [In] string Msg)
        {
            Exception Result = default;
            Result = ExceptionHelper.CreateRes( Self,  Msg);
            return Result;
        }

        [TMethod(4u)]
        public static Exception CreateResFmt(bu Self, [In] string Msg, [In] params object[] Args)
        {
            Exception Result = default;
            Result = ExceptionHelper.CreateResFmt( Self,  Msg,  Args);
            return Result;
        }

        /// <summary>
        /// The instance and class-level members from here down each forward to the matching
        /// TObjectHelper method. They pass this or the class reference unchanged.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free( this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference Result = default;
            Result = TObjectHelper.ClassType( this);
            return Result;
        }

        [TMethod(4u)]
        public static string ClassName(bu Self)
        {
            return TObjectHelper.ClassName( Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(bu Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs( Self,  Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(bu Self)
        {
            return TObjectHelper.ClassParent( Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(bu Self)
        {
            return TObjectHelper.ClassInfo( Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(bu Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom( Self,  AClass);
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(bu Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress( Self,  AName);
        }

        [TMethod(4u)]
        public static string MethodName(bu Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName( Self,  ACode);
        }

        public object FieldAddress([In] string AName)
        {
            object Result = default;
            Result = TObjectHelper.FieldAddress( this,  AName);
            return Result;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch( this, ref Message);
        }

        /// <summary>
        /// Runs the Units.SysUtils class constructor before EOSError is first used, the same as the
        /// other types here.
        /// </summary>
        static EOSError()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.SysUtils).TypeHandle);
        }

        /// <summary>
        /// These three constructors map onto the Exception constructors. The string overload is the
        /// one the reflection lookup in CreateMsg finds.
        /// </summary>
        public EOSError()
        {
        }

        public EOSError(string message) : base(message)
        {
        }

        public EOSError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    [TUnitName("Elrevia.Vcl.SysUtils")]
    public partial class EAbort : Exception
    {
        /// <summary>
        /// Follows the same forwarding pattern as EOSError: factories go through ExceptionHelper,
        /// and class and instance members go through TObjectHelper.
        /// </summary>
        [TMethod(4u)]
        public static Exception CreateFmt(bv Self, [In] string Msg, [In] params object[] Args)
        {
            Exception Result = default;
            Result = ExceptionHelper.CreateFmt( Self,  Msg,  Args);
            return Result;
        }

        [TMethod(4u)]
        public static Exception CreateHelp(bv Self, [In] string Msg, int AHelpContext)
        {
            Exception Result = default;
            Result = ExceptionHelper.CreateHelp( Self,  Msg,  AHelpContext);
            return Result;
        }

        [TMethod(4u)]
        public static Exception CreateFmtHelp(bv Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            Exception Result = default;
            Result = ExceptionHelper.CreateFmtHelp( Self,  Msg,  Args,  AHelpContext);
            return Result;
        }

        [TMethod(4u)]
        public static Exception CreateRes(bv Self, [In] string Msg)
        {
            Exception Result = default;
            Result = ExceptionHelper.CreateRes( Self,  Msg);
            return Result;
        }

        [TMethod(4u)]
        public static Exception CreateResFmt(bv Self, [In] string Msg, [In] params object[] Args)
        {
            Exception Result = default;
            Result = ExceptionHelper.CreateResFmt( Self,  Msg,  Args);
            return Result;
        }

        public void Free()
        {
            TObjectHelper.Free( this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference Result = default;
            Result = TObjectHelper.ClassType( this);
            return Result;
        }

        [TMethod(4u)]
        public static string ClassName(bv Self)
        {
            return TObjectHelper.ClassName( Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(bv Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs( Self,  Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(bv Self)
        {
            return TObjectHelper.ClassParent( Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(bv Self)
        {
            return TObjectHelper.ClassInfo( Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(bv Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom( Self,  AClass);
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(bv Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress( Self,  AName);
        }

        [TMethod(4u)]
        public static string MethodName(bv Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName( Self,  ACode);
        }

        public object FieldAddress([In] string AName)
        {
            object Result = default;
            Result = TObjectHelper.FieldAddress( this,  AName);
            return Result;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch( this, ref Message);
        }

        static EAbort()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.SysUtils).TypeHandle);
        }

        public EAbort()
        {
        }

        public EAbort(string message) : base(message)
        {
        }

        public EAbort(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
namespace Elrevia.Vcl
{
    /// <summary>
    /// Declares no members of its own. Its attributes tie the type to a byte-array representation
    /// whose set elements are AnsiChar.
    /// </summary>
    [TAlias(typeof(byte[]))]
    [TSetElementType(typeof(AnsiChar))]
    public class TAnsiCharSet : TUniqueTypeModifier
    {
        public TAnsiCharSet() : base()
        {
        }
    }

    [TUnitName("Elrevia.Vcl.SysUtils")]
    public partial class TLeadBytesEnumerator
    {
        /// <summary>
        /// Starts at -1, so the first MoveNext examines position 0. After enumeration ends it holds
        /// 256.
        /// </summary>
        internal int FIndex;
        /// <summary>
        /// Holds a 256-bit membership map in which position i is bit i mod 8 of byte i div 8. For
        /// example, 65 is bit 1 of byte 8.
        /// </summary>
        internal byte[] FCharSet;

        public TLeadBytesEnumerator(byte[] ACharSet)
        {
            FIndex = -1;
            // The 32 here matches the 32 bytes MoveNext reads, at indexes 0 to 31, for positions 0
            // to 255.
            Elrevia.Delphi.Units.System.__ndb8827b9a3a58a4c9f8879b9(ref FCharSet,  ACharSet,  32);
        }

        /// <summary>
        /// Converts the current position to its byte value. It is meaningful only after a MoveNext
        /// call that returned true.
        /// </summary>
        public AnsiChar GetCurrent()
        {
            AnsiChar Result = default;
            Result = (AnsiChar) (byte) FIndex;
            return Result;
        }

        /// <summary>
        /// Moves one position forward and then skips positions whose bit is clear. For example,
        /// with only bits 65 and 200 set, three calls return true at 65, true at 200, then false at
        /// 256.
        /// </summary>
        public bool MoveNext()
        {
            bool Result = default;
            FIndex++;
            // The bound test comes first, so the byte index never goes past 31.
            while (FIndex < 256 && (FCharSet[FIndex / 8] & (1 << (FIndex % 8))) == 0) 
                FIndex++;
            Result = FIndex < 256;
            return Result;
        }

        /// <summary>
        /// Together with MoveNext, this lets the enumerator drive a foreach loop over the set's
        /// members in ascending order.
        /// </summary>
        [Browsable(false)]
        public AnsiChar Current
        {
            get
            {
                return GetCurrent();
            }
        }

        /// <summary>
        /// These methods forward to TObjectHelper with this or the class reference, as in the
        /// exception classes.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free( this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference Result = default;
            Result = TObjectHelper.ClassType( this);
            return Result;
        }

        [TMethod(4u)]
        public static string ClassName(bw Self)
        {
            return TObjectHelper.ClassName( Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(bw Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs( Self,  Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(bw Self)
        {
            return TObjectHelper.ClassParent( Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(bw Self)
        {
            return TObjectHelper.ClassInfo( Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(bw Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom( Self,  AClass);
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(bw Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress( Self,  AName);
        }

        [TMethod(4u)]
        public static string MethodName(bw Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName( Self,  ACode);
        }

        public object FieldAddress([In] string AName)
        {
            object Result = default;
            Result = TObjectHelper.FieldAddress( this,  AName);
            return Result;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch( this, ref Message);
        }

        /// <summary>
        /// Runs the Units.SysUtils class constructor before the enumerator is first used.
        /// </summary>
        static TLeadBytesEnumerator()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.SysUtils).TypeHandle);
        }
    }
}
