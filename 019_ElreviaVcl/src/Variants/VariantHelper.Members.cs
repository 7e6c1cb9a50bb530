namespace Elrevia.Vcl.Variants
{
    using Elrevia.Delphi;
    using Currency = Elrevia.Delphi.System.Currency;
    using System;
    using System.Globalization;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// The members of VariantHelper that its other files call and that no file declares: the
    /// custom type registry, the boxing conversions to a variant, the conversions of a variant to
    /// each simple type, the comparisons, the error variants and the invalid-operation errors.
    /// </summary>
    public partial class VariantHelper
    {
        /// <summary>
        /// Null is its own value: converting Null to another type raises a cast error.
        /// </summary>
        public static bool NullStrictConvert = true;

        /// <summary>
        /// What VarToStr gives for Null.
        /// </summary>
        public static string NullAsStringValue = "";

        /// <summary>
        /// The custom types registered: qv[0..qu], their codes are the index plus 256.
        /// </summary>
        private static int qu = -1;
        private static Type[] qv;
        private static readonly Sync qw = new Sync();

        private sealed class Sync : ReaderWriterLockSlim
        {
            public bool BeginWrite() { EnterWriteLock(); return true; }
            public void EndWrite() { ExitWriteLock(); }
            public void BeginRead() { EnterReadLock(); }
            public void EndRead() { ExitReadLock(); }
        }

        /// <summary>
        /// CompareValue of an empty or null left side: index 1 when the right side is the same.
        /// </summary>
        private static readonly TVariantRelationship[] EmptyNullRelationships = {
            TVariantRelationship.vrNotEqual, TVariantRelationship.vrEqual };

        private static string VarText(string AName)
        {
            return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:" + AName);
        }

        /// <summary>
        /// An error that is already a variant error goes on as it is; any other asks the caller
        /// to raise its own variant error in its place.
        /// </summary>
        private static bool a(Exception E, params int[] AVarTypes)
        {
            if (E is EVariantError)
                ExceptionDispatchInfo.Capture(E).Throw();
            return true;
        }

        public static void VarInvalidOpError([In] string AOperation, [In] int ALeftType, [In] int ARightType)
        {
            throw new EVariantInvalidOpError(Elrevia.Vcl.Units.SysUtils.Format(VarText("SVariantInvalidOpOn2"), new object[] { AOperation, VarTypeAsText(ALeftType), VarTypeAsText(ARightType) }));
        }

        public static void VarInvalidOpError([In] string AOperation, [In] int AVarType)
        {
            throw new EVariantInvalidOpError(Elrevia.Vcl.Units.SysUtils.Format(VarText("SVariantInvalidOpOn1"), new object[] { AOperation, VarTypeAsText(AVarType) }));
        }

        public static void VarInvalidInvokeError([In] string AMethod, [In] int ALeftType, [In] int ARightType)
        {
            throw new EVariantInvalidInvokeError(Elrevia.Vcl.Units.SysUtils.Format(VarText("SVariantInvalidInvoke"), new object[] { AMethod, VarTypeAsText(ALeftType), VarTypeAsText(ARightType) }));
        }

        public static void VarInvalidInvokeError([In] string AMethod, [In] int AVarType)
        {
            throw new EVariantInvalidInvokeError(Elrevia.Vcl.Units.SysUtils.Format(VarText("SVariantInvalidInvoke"), new object[] { AMethod, VarTypeAsText(AVarType) }));
        }

        public static void VarInvalidVarTypeError([In] int AVarType)
        {
            throw new EVariantInvalidVarTypeError(Elrevia.Vcl.Units.SysUtils.Format(VarText("SVariantInvalidVarType"), new object[] { AVarType }));
        }

        public static void VarInvalidArgError()
        {
            throw new EVariantInvalidArgError(VarText("SVarInvalid"));
        }

        /// <summary>
        /// The simple type class of a variant, through its type code; arrays and custom types are
        /// objects.
        /// </summary>
        private static TSimpleType a([In, Variant] object AValue, out int AVarType)
        {
            AVarType = VarType(AValue);
            return AVarType >= 0 && AVarType <= Unit.varLast ? Unit.VarTypeSimpleTypes[AVarType] : TSimpleType.stObj;
        }

        /// <summary>
        /// Calls the first of the named parameterless methods or property getters that the
        /// object has and that answers a bool.
        /// </summary>
        private static bool b(object AValue, string[] ANames, object[] AArgs, out bool AResult)
        {
            AResult = false;
            foreach (string Name in ANames)
            {
                System.Reflection.MethodInfo Method = AValue.GetType().GetMethod(Name, Type.EmptyTypes);
                if (Method != null && Method.ReturnType == typeof(bool))
                {
                    AResult = (bool)Method.Invoke(AValue, AArgs);
                    return true;
                }
            }
            return false;
        }

        // Boxing a value as a variant.
        [return: Variant] public static object op_Implicit(bool AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(char AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(sbyte AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(byte AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(short AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(ushort AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(int AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(uint AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(long AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(ulong AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(float AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(double AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(decimal AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(DateTime AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(string AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(Currency AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(TDateTime AValue) { return AValue; }
        [return: Variant] public static object op_Implicit(byte[] AValue) { return AValue; }

        /// <summary>
        /// A variant as a number: TDateTime and Currency through their own conversions, text and
        /// the rest through Convert in the current culture.
        /// </summary>
        private static object Numeric(object AValue)
        {
            if (AValue is TDateTime)
                return (double)(TDateTime)AValue;
            if (AValue is Currency)
                return (decimal)(Currency)AValue;
            return AValue;
        }

        /// <summary>
        /// A boolean as a variant number: true is -1, false 0.
        /// </summary>
        private static int BoolToInt(bool AValue) { return AValue ? -1 : 0; }

        // A variant as each simple type.
        private static bool AsBoolean(object AValue) { return AValue is string ? Elrevia.Vcl.Units.SysUtils.StrToBool((string)AValue) : global::System.Convert.ToBoolean(Numeric(AValue)); }
        private static char AsChar(object AValue) { return AValue is string && ((string)AValue).Length == 1 ? ((string)AValue)[0] : global::System.Convert.ToChar(Numeric(AValue)); }
        private static sbyte AsSByte(object AValue) { return global::System.Convert.ToSByte(Numeric(AValue), CultureInfo.CurrentCulture); }
        private static byte AsByte(object AValue) { return global::System.Convert.ToByte(Numeric(AValue), CultureInfo.CurrentCulture); }
        private static short AsInt16(object AValue) { return global::System.Convert.ToInt16(Numeric(AValue), CultureInfo.CurrentCulture); }
        private static ushort AsUInt16(object AValue) { return global::System.Convert.ToUInt16(Numeric(AValue), CultureInfo.CurrentCulture); }
        private static int AsInt32(object AValue) { return global::System.Convert.ToInt32(Numeric(AValue), CultureInfo.CurrentCulture); }
        private static uint AsUInt32(object AValue) { return global::System.Convert.ToUInt32(Numeric(AValue), CultureInfo.CurrentCulture); }
        private static long AsInt64(object AValue) { return global::System.Convert.ToInt64(Numeric(AValue), CultureInfo.CurrentCulture); }
        private static ulong AsUInt64(object AValue) { return global::System.Convert.ToUInt64(Numeric(AValue), CultureInfo.CurrentCulture); }
        private static float AsSingle(object AValue) { return global::System.Convert.ToSingle(Numeric(AValue), CultureInfo.CurrentCulture); }
        private static double AsDouble(object AValue) { return global::System.Convert.ToDouble(Numeric(AValue), CultureInfo.CurrentCulture); }
        private static decimal AsDecimal(object AValue) { return global::System.Convert.ToDecimal(Numeric(AValue), CultureInfo.CurrentCulture); }
        private static DateTime AsDateTime(object AValue) { return AValue is TDateTime ? (DateTime)(TDateTime)AValue : global::System.Convert.ToDateTime(AValue, CultureInfo.CurrentCulture); }
        private static string AsString(object AValue) { return global::System.Convert.ToString(AValue, CultureInfo.CurrentCulture); }
        private static Currency AsCurrency(object AValue) { return (Currency)AsDecimal(AValue); }
        private static TDateTime AsTDateTime(object AValue) { return AValue is string ? TDateTime.Parse((string)AValue) : AValue is DateTime ? (TDateTime)(DateTime)AValue : (TDateTime)AsDouble(AValue); }

        /// <summary>
        /// Any other type: the value converts itself, or is made from it.
        /// </summary>
        private static object a(object AValue, Type ASystemType)
        {
            return global::System.Convert.ChangeType(AValue, ASystemType, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The second try of a failed conversion: from the value's text.
        /// </summary>
        private static object c(object AValue, Type ASystemType)
        {
            return CopyAsSystemType(AsString(AValue), ASystemType, false);
        }

        /// <summary>
        /// Numbers (booleans, dates and currency among them) compare by value, text with text
        /// ordinally, anything else through IComparable; -2 when they can't be compared.
        /// </summary>
        private static int Compare(object ALeft, object ARight)
        {
            int LType, RType;
            TSimpleType L = a(ALeft, out LType), R = a(ARight, out RType);
            if (L == TSimpleType.stStr && R == TSimpleType.stStr)
                return Math.Sign(string.CompareOrdinal(ALeft.ToString(), ARight.ToString()));
            if (L != TSimpleType.stObj && R != TSimpleType.stObj && L > TSimpleType.stNul && R > TSimpleType.stNul)
                return AsDouble(ALeft).CompareTo(AsDouble(ARight));
            if (ALeft is IComparable && ALeft.GetType() == ARight?.GetType())
                return Math.Sign(((IComparable)ALeft).CompareTo(ARight));
            return Equals(ALeft, ARight) ? 0 : -2;
        }

        private delegate bool Relation(object ALeft, object ARight);

        /// <summary>
        /// A comparison starts at the step of its chain for the simple type both operands convert
        /// to (booleans as Int32, dates as Double, text as text); each step falls back to the next
        /// when an operand can't be read so. Empty, null and other objects go through Compare.
        /// </summary>
        private static bool Relate(object ALeft, object ARight, Relation AInt32, Relation AUInt32, Relation AInt64,
            Relation AUInt64, Relation ADecimal, Relation ADouble, Relation AText, Func<int, bool> AOther)
        {
            int LType, RType;
            switch (Unit.SimpleTypeConversions[(int)a(ALeft, out LType), (int)a(ARight, out RType)])
            {
                case TSimpleType.stBoo: case TSimpleType.stI32: return AInt32(ALeft, ARight);
                case TSimpleType.stU32: return AUInt32(ALeft, ARight);
                case TSimpleType.stI64: return AInt64(ALeft, ARight);
                case TSimpleType.stU64: return AUInt64(ALeft, ARight);
                case TSimpleType.stDec: return ADecimal(ALeft, ARight);
                case TSimpleType.stDtm: case TSimpleType.stDbl: return ADouble(ALeft, ARight);
                case TSimpleType.stStr: return AText(ALeft, ARight);
                default: return AOther(Compare(ALeft, ARight));
            }
        }

        public static bool op_Equality([In, Variant] object ALeft, [In, Variant] object ARight) { return Relate(ALeft, ARight, EqualInt32, EqualUInt32, EqualInt64, EqualUInt64, EqualDecimal, EqualDouble, EqualVariant, C => C == 0); }
        public static bool op_Inequality([In, Variant] object ALeft, [In, Variant] object ARight) { return Relate(ALeft, ARight, NotEqualInt32, NotEqualUInt32, NotEqualInt64, NotEqualUInt64, NotEqualDecimal, NotEqualDouble, NotEqualVariant, C => C != 0); }
        public static bool op_LessThan([In, Variant] object ALeft, [In, Variant] object ARight) { return Relate(ALeft, ARight, LessThanInt32, LessThanUInt32, LessThanInt64, LessThanUInt64, LessThanDecimal, LessThanDouble, LessThanVariant, C => C == -1); }
        public static bool op_GreaterThan([In, Variant] object ALeft, [In, Variant] object ARight) { return Relate(ALeft, ARight, _CmpGreater6, _CmpGreater3, _CmpGreater2, _CmpGreater3, _CmpGreater4, _CmpGreater1, CompareGreater, C => C == 1); }
        public static bool op_LessThanOrEqual([In, Variant] object ALeft, [In, Variant] object ARight) { return Relate(ALeft, ARight, _CmpLessEq6, _CmpLessEq3, _CmpLessEq2, _CmpLessEq3, _CmpLessEq4, _CmpLessEq1, CompareLessEq, C => C == -1 || C == 0); }
        public static bool op_GreaterThanOrEqual([In, Variant] object ALeft, [In, Variant] object ARight) { return Relate(ALeft, ARight, _CmpGreaterEq6, _CmpGreaterEq3, _CmpGreaterEq2, _CmpGreaterEq3, _CmpGreaterEq4, _CmpGreaterEq1, CompareGreaterEq, C => C >= 0); }

        public static void ArrayPutElement([In, Variant] object AValue, [In, Variant] object AData, [In] params int[] AIndices)
        {
            if (!IsArray(AValue))
                VarNotAnArrayError();
            else if (AValue is Array)
                ((Array)AValue).SetValue(AData, AIndices);
            else if (AIndices.Length == 1 && AValue is System.Collections.IList)
                ((System.Collections.IList)AValue)[AIndices[0]] = AData;
            else
                VarInvalidArgError();
        }

        // Error variants hold the exception; an error code is held as the exception it stands for.
        public static bool IsError([In, Variant] object AValue) { return AValue is Exception; }

        public static bool IsError([In, Variant] object AValue, out int AResult)
        {
            AResult = AValue is Exception ? Marshal.GetHRForException((Exception)AValue) : 0;
            return AValue is Exception;
        }

        public static bool IsError([In, Variant] object AValue, out Exception AException)
        {
            AException = AValue as Exception;
            return AException != null;
        }

        [return: Variant] public static object FromErrorCode([In] int AResult) { return Marshal.GetExceptionForHR(AResult) ?? new Exception(AResult.ToString()); }

        [return: Variant] public static object FromException([In] Exception AException) { return AException; }

        public static Exception ToException([In, Variant] object AValue)
        {
            if (!(AValue is Exception))
                VarInvalidArgError();
            return (Exception)AValue;
        }
    }
}
