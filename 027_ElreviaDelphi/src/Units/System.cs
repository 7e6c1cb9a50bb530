using global::System;
using global::System.Collections;
using global::System.Globalization;
using global::System.IO;
using global::System.Reflection;
using global::System.Resources;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Text;
using global::System.Threading;

namespace Elrevia.Delphi.Units;

/// <summary>
/// The System unit: the state and routines of the Pascal runtime that compiled code calls
/// directly (class references, class helpers, strings and sets, resource strings, text files,
/// runtime errors, finalization). Several routines stand under more than one name because the
/// callers were compiled against different versions of the unit; each extra name forwards to one
/// implementation.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
public static partial class System
{
    // Mode values of a Text record; they match Text.fmInput/fmOutput and the device factory.
    private const ushort fmInput = 0xD7B1;
    private const ushort fmOutput = 0xD7B2;
    private const ushort fmInOut = 0xD7B3;

    public static Encoding AnsiEncoding;
    public static bool TraditionalClassNames;
    public static TVCLGetClassName VCLGetClassName;
    public static TVCLFreeNotify VCLFreeNotify;
    public static IProxySystemSupport ProxySystemSupport;
    public static Hashtable MethodMaps;

    /// <summary>
    /// The exception being handled, set by handlers while they run and cleared after.
    /// </summary>
    public static object CurrentException;

    /// <summary>
    /// Result of the last text-file operation: 0 for success, else a runtime error code that
    /// the next I/O check raises.
    /// </summary>
    public static int InOutRes;

    private static Hashtable ClassReferences = new Hashtable();
    private static Hashtable ClassDelegators = new Hashtable();
    private static ConditionalWeakTable<object, Hashtable> Helpers = new ConditionalWeakTable<object, Hashtable>();
    private static Hashtable ResourceManagers = new Hashtable();
    private static ArrayList Finalizations = new ArrayList();
    private static Thread FMainThread;
    private static global::System.Random RandomGenerator = new global::System.Random();

    static System()
    {
        AnsiEncoding = Encoding.Default;
        TraditionalClassNames = true;
        FMainThread = Thread.CurrentThread;
        // Finalization sections run when the process ends, the last registered first.
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => RunFinalization();
    }

    /// <summary>
    /// Called first by unit initializations; running it runs this unit's initialization.
    /// </summary>
    public static void b()
    {
    }

    // ----- Exceptions being handled (the names different compilers gave the same slot) -----

    public static object RaisedException { get => CurrentException; set => CurrentException = value; }
    public static object LastException { get => CurrentException; set => CurrentException = value; }
    public static object ExceptObject { get => CurrentException; set => CurrentException = value; }
    public static object LastExceptObject { get => CurrentException; set => CurrentException = value; }
    public static object RaiseObject { get => CurrentException; set => CurrentException = value; }
    public static object SharedException { get => CurrentException; set => CurrentException = value; }
    public static object _ExceptAddr { get => CurrentException; set => CurrentException = value; }

    // ----- Class references -----

    /// <summary>
    /// The class reference of a type: the instance its nested class reference keeps in a static
    /// field when it has one (so the class's own Create overloads are reached), else a plain one.
    /// One reference per type is kept.
    /// </summary>
    public static ClassReference GetClassReference(RuntimeTypeHandle ATypeHandle)
    {
        ClassReference Result = (ClassReference)ClassReferences[ATypeHandle];
        if (Result != null)
            return Result;
        Type LType = Type.GetTypeFromHandle(ATypeHandle);
        foreach (Type LNested in LType.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!typeof(ClassReference).IsAssignableFrom(LNested) || LNested.ContainsGenericParameters)
                continue;
            RuntimeHelpers.RunClassConstructor(LNested.TypeHandle);
            foreach (FieldInfo LField in LNested.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ClassReference LRef = LField.FieldType == LNested ? LField.GetValue(null) as ClassReference : null;
                if (LRef != null && LRef.FInstanceTypeHandle.Equals(ATypeHandle))
                    Result = LRef;
            }
            if (Result != null)
                break;
        }
        if (Result == null)
            Result = new ClassReference(ATypeHandle);
        ClassReferences[ATypeHandle] = Result;
        return Result;
    }

    public static ClassReference GetClassReference(object AObject)
    {
        ClassReference Result = ClassOfObject(AObject);
        return Result;
    }

    /// <summary>
    /// The class of an object; a class reference held as an object is returned as it is.
    /// </summary>
    public static ClassReference ClassOfObject(object AObject)
    {
        if (AObject == null)
            return null;
        ClassReference Result = AObject as ClassReference;
        if (Result == null)
            Result = GetClassReference(AObject.GetType().TypeHandle);
        return Result;
    }

    /// <summary>
    /// The class of Self, read from its run-time type; TObjectHelper.ClassType builds on it.
    /// </summary>
    public static ClassReference PtrOf(object Self)
    {
        ClassReference Result = GetClassReference(Self.GetType().TypeHandle);
        return Result;
    }

    public static ClassReference ClassFromTypeHandle(RuntimeTypeHandle ATypeHandle) => GetClassReference(ATypeHandle);
    public static ClassReference ClassOfTypeHandle(RuntimeTypeHandle ATypeHandle) => GetClassReference(ATypeHandle);
    public static ClassReference ClassOfHandle(RuntimeTypeHandle ATypeHandle) => GetClassReference(ATypeHandle);
    public static ClassReference ClassFromHandle(RuntimeTypeHandle ATypeHandle) => GetClassReference(ATypeHandle);
    public static ClassReference ClassHandleToClass(RuntimeTypeHandle ATypeHandle) => GetClassReference(ATypeHandle);
    public static ClassReference ClassReferenceOf(RuntimeTypeHandle ATypeHandle) => GetClassReference(ATypeHandle);
    public static ClassReference ClassReferenceFromHandle(RuntimeTypeHandle ATypeHandle) => GetClassReference(ATypeHandle);
    public static ClassReference GetMetaFromHandle(RuntimeTypeHandle ATypeHandle) => GetClassReference(ATypeHandle);
    public static ClassReference GetTypeObject(RuntimeTypeHandle ATypeHandle) => GetClassReference(ATypeHandle);
    public static ClassReference GetClassRef(RuntimeTypeHandle ATypeHandle) => GetClassReference(ATypeHandle);
    public static ClassReference GetClassFromTypeHandle(RuntimeTypeHandle ATypeHandle) => GetClassReference(ATypeHandle);
    public static ClassReference GetClass(RuntimeTypeHandle ATypeHandle) => GetClassReference(ATypeHandle);
    public static ClassReference _A_TYPE_TO_CLASS(Type AType) => GetClassReference(AType.TypeHandle);

    public static ClassReference ClassOf(object AObject) => ClassOfObject(AObject);
    public static ClassReference GetClassOf(object AObject) => ClassOfObject(AObject);
    public static ClassReference GetMetaFromObject(object AObject) => ClassOfObject(AObject);
    public static ClassReference GetMetaClass(object AObject) => ClassOfObject(AObject);
    public static ClassReference AsTObject(object AObject) => ClassOfObject(AObject);
    public static ClassReference Assigned(object AObject) => ClassOfObject(AObject);
    public static ClassReference AsClass(object AObject) => ClassOfObject(AObject);
    public static ClassReference AsClassRef(object AObject) => ClassOfObject(AObject);
    public static ClassReference ToClassReference(object AObject) => ClassOfObject(AObject);
    public static ClassReference _A_OBJECT_TO_CLASS(object AObject) => ClassOfObject(AObject);

    /// <summary>
    /// Makes ADelegator (a TypeDelegator over a real type) the type that the real type's class
    /// reference reports, so ClassName and ClassInfo show the delegator's names; AClassRef, when
    /// given, becomes the real type's class reference.
    /// </summary>
    public static void SetClassDelegator(Type ADelegator, object AClassRef)
    {
        RuntimeTypeHandle LHandle = ADelegator.UnderlyingSystemType.TypeHandle;
        ClassDelegators[LHandle] = ADelegator;
        if (AClassRef is ClassReference)
            ClassReferences[LHandle] = AClassRef;
    }

    public static void SetClassDelegator(Type ADelegator)
    {
        SetClassDelegator(ADelegator, null);
    }

    public static void RemoveClassDelegator(Type AType)
    {
        ClassDelegators.Remove(AType.TypeHandle);
        ClassReferences.Remove(AType.TypeHandle);
    }

    /// <summary>
    /// The type a class reference reports: the delegator set for it, else the type itself.
    /// </summary>
    internal static Type DelegatedType(RuntimeTypeHandle ATypeHandle)
    {
        Type Result = (Type)ClassDelegators[ATypeHandle] ?? Type.GetTypeFromHandle(ATypeHandle);
        return Result;
    }

    // ----- Class helpers -----

    /// <summary>
    /// The helper of class AHelperType for AInstance: the instance itself when it already is
    /// one, else one helper per instance and helper class, kept while the instance lives, with
    /// FInstance pointing at the instance.
    /// </summary>
    public static object GetClassHelper(object AInstance, Type AHelperType)
    {
        if (AInstance == null || AHelperType.IsInstanceOfType(AInstance))
            return AInstance;
        Hashtable LHelpers = Helpers.GetOrCreateValue(AInstance);
        object Result;
        lock (LHelpers)
        {
            Result = LHelpers[AHelperType];
            if (Result == null)
            {
                Result = Activator.CreateInstance(AHelperType, true);
                TClassHelperBase LHelper = Result as TClassHelperBase;
                if (LHelper != null)
                    LHelper.FInstance = AInstance;
                LHelpers[AHelperType] = Result;
            }
        }
        return Result;
    }

    public static object GetHelperInstance(object AInstance, Type AHelperType) => GetClassHelper(AInstance, AHelperType);
    public static object GetHelperInterface(object AInstance, Type AHelperType) => GetClassHelper(AInstance, AHelperType);
    public static object GetHelperIntf(object AInstance, Type AHelperType) => GetClassHelper(AInstance, AHelperType);
    public static object GetHelper(object AInstance, Type AHelperType) => GetClassHelper(AInstance, AHelperType);
    public static object HelperOf(object AInstance, Type AHelperType) => GetClassHelper(AInstance, AHelperType);
    public static object As(object AInstance, Type AHelperType) => GetClassHelper(AInstance, AHelperType);
    public static object ExplicitCast(object AInstance, Type AHelperType) => GetClassHelper(AInstance, AHelperType);

    // ----- Messages -----

    /// <summary>
    /// The number a message is dispatched by: the Msg field or property of a message record,
    /// else the message converted to an integer.
    /// </summary>
    public static int GetMessageID(object AMessage)
    {
        Type LType = AMessage.GetType();
        object LValue = AMessage;
        FieldInfo LField = LType.GetField("Msg", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        PropertyInfo LProperty = LField == null ? LType.GetProperty("Msg", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
        if (LField != null)
            LValue = LField.GetValue(AMessage);
        else if (LProperty != null)
            LValue = LProperty.GetValue(AMessage, null);
        int Result = unchecked((int)Convert.ToInt64(LValue, NumberFormatInfo.InvariantInfo));
        return Result;
    }

    // ----- Strings -----

    /// <summary>
    /// Ordinal comparison; null counts as the empty string. Below, equal or above zero.
    /// </summary>
    public static int CompareStr(string S1, string S2)
    {
        int Result = string.CompareOrdinal(S1 ?? "", S2 ?? "");
        return Result;
    }

    public static int WStrCmp(string S1, string S2) => CompareStr(S1, S2);
    public static int LStrCmp(string S1, string S2) => CompareStr(S1, S2);
    public static int StrComp(string S1, string S2) => CompareStr(S1, S2);
    public static int _string_compare(string S1, string S2) => CompareStr(S1, S2);
    public static int CompareString(string S1, string S2) => CompareStr(S1, S2);
    public static int CompareStrings(string S1, string S2) => CompareStr(S1, S2);
    public static bool strEQU(string S1, string S2) => CompareStr(S1, S2) == 0;

    /// <summary>
    /// Ordinal comparison that ignores the case of letters.
    /// </summary>
    public static int CompareText(string S1, string S2)
    {
        int Result = string.Compare(S1 ?? "", S2 ?? "", StringComparison.OrdinalIgnoreCase);
        return Result;
    }

    /// <summary>
    /// Byte-wise comparison of two ANSI strings; null counts as empty.
    /// </summary>
    public static int __n25771004376e0fdcc7e13a4e(byte[] S1, byte[] S2)
    {
        int L1 = S1 != null ? S1.Length : 0;
        int L2 = S2 != null ? S2.Length : 0;
        for (int I = 0; I < L1 && I < L2; I++)
            if (S1[I] != S2[I])
                return S1[I] - S2[I];
        return L1 - L2;
    }

    /// <summary>
    /// 1-based position of Substr in S, 0 when it is not there or either is empty.
    /// </summary>
    public static int Pos(string Substr, string S)
    {
        if (string.IsNullOrEmpty(Substr) || string.IsNullOrEmpty(S))
            return 0;
        int Result = S.IndexOf(Substr, StringComparison.Ordinal) + 1;
        return Result;
    }

    /// <summary>
    /// Count characters of S from the 1-based Index; an index below 1 counts from 1, and what
    /// lies past the end is left out.
    /// </summary>
    public static string Copy(string S, int Index, int Count)
    {
        int L = S != null ? S.Length : 0;
        if (Index < 1)
            Index = 1;
        if (Count <= 0 || Index > L)
            return "";
        if (Count > L - Index + 1)
            Count = L - Index + 1;
        string Result = S.Substring(Index - 1, Count);
        return Result;
    }

    public static string LStrCopy(string S, int Index, int Count) => Copy(S, Index, Count);
    public static string strSubscript(string S, int Index, int Count) => Copy(S, Index, Count);

    /// <summary>
    /// Removes Count characters from the 1-based Index; an index outside S removes nothing.
    /// </summary>
    public static void Delete(ref string S, int Index, int Count)
    {
        int L = S != null ? S.Length : 0;
        if (Index < 1 || Index > L || Count <= 0)
            return;
        if (Count > L - Index + 1)
            Count = L - Index + 1;
        S = S.Remove(Index - 1, Count);
    }

    /// <summary>
    /// Inserts Source before the 1-based Index of S; past the end it is appended.
    /// </summary>
    public static void Insert(string Source, ref string S, int Index)
    {
        S = S ?? "";
        if (Index < 1)
            Index = 1;
        if (Index > S.Length + 1)
            Index = S.Length + 1;
        S = S.Insert(Index - 1, Source ?? "");
    }

    /// <summary>
    /// Sets the character at the 0-based Index of S.
    /// </summary>
    public static void SetStringChar(ref string S, int Index, char Ch)
    {
        StringBuilder LBuilder = new StringBuilder(S);
        LBuilder[Index] = Ch;
        S = LBuilder.ToString();
    }

    /// <summary>
    /// Upper case of a-z only; other characters come back unchanged.
    /// </summary>
    public static char UpCase(char Ch)
    {
        char Result = (Ch >= 'a' && Ch <= 'z') ? (char)(Ch - 32) : Ch;
        return Result;
    }

    public static string StringOfChar(char Ch, int Count)
    {
        string Result = Count > 0 ? new string(Ch, Count) : "";
        return Result;
    }

    public static string __n52585a4b315c98648166f32b(char Ch) => Ch.ToString();

    // ----- Conversions between strings and bytes -----

    public static byte[] StringToAnsiBytes(string S)
    {
        byte[] Result = AnsiEncoding.GetBytes(S ?? "");
        return Result;
    }

    public static string AnsiBytesToString(byte[] Bytes)
    {
        string Result = Bytes != null ? AnsiEncoding.GetString(Bytes) : "";
        return Result;
    }

    public static byte[] BytesOf(string S) => StringToAnsiBytes(S);
    public static string StringOf(byte[] Bytes) => AnsiBytesToString(Bytes);
    public static string __Assign(byte[] Bytes) => AnsiBytesToString(Bytes);
    public static byte[] __Assign(string S) => StringToAnsiBytes(S);
    public static byte[] WideBytesOf(string S) => Encoding.Unicode.GetBytes(S ?? "");
    public static string WideStringOf(byte[] Bytes) => Bytes != null ? Encoding.Unicode.GetString(Bytes) : "";
    public static byte[] PlatformBytesOf(string S) => WideBytesOf(S);
    public static string PlatformStringOf(byte[] Bytes) => WideStringOf(Bytes);

    /// <summary>
    /// A copy of an ANSI string's bytes, so the copy can be changed alone.
    /// </summary>
    public static byte[] __n413eda134c4adac57401114c(byte[] Bytes)
    {
        byte[] Result = Bytes != null ? (byte[])Bytes.Clone() : null;
        return Result;
    }

    /// <summary>
    /// Count bytes from the 1-based Index, clipped to the array like Copy on strings.
    /// </summary>
    public static byte[] CopyBytes(byte[] Bytes, int Index, int Count)
    {
        int L = Bytes != null ? Bytes.Length : 0;
        if (Index < 1)
            Index = 1;
        if (Count > L - Index + 1)
            Count = L - Index + 1;
        byte[] Result = new byte[Count > 0 ? Count : 0];
        if (Count > 0)
            Array.Copy(Bytes, Index - 1, Result, 0, Count);
        return Result;
    }

    public static void SetLength(ref byte[] Bytes, int NewLength)
    {
        Array.Resize(ref Bytes, NewLength);
    }

    /// <summary>
    /// Stores Source as a short string in Dest: length byte first, at most MaxLen bytes.
    /// </summary>
    public static void AssignShortString(ref byte[] Dest, int MaxLen, byte[] Source)
    {
        int L = Math.Min(Source != null ? Source.Length : 0, MaxLen);
        if (Dest == null || Dest.Length < L + 1)
            Array.Resize(ref Dest, L + 1);
        Dest[0] = (byte)L;
        if (L > 0)
            Array.Copy(Source, 0, Dest, 1, L);
    }

    public static void CopyShortString(ref byte[] Dest, byte[] Source)
    {
        int L = Source[0] + 1;
        if (Dest == null || Dest.Length < L)
            Array.Resize(ref Dest, L);
        Array.Copy(Source, Dest, L);
    }

    public static string ShortStringToString(byte[] Bytes)
    {
        string Result = (Bytes != null && Bytes.Length > 0) ? AnsiEncoding.GetString(Bytes, 1, Math.Min(Bytes[0], Bytes.Length - 1)) : "";
        return Result;
    }

    // ----- Numbers from strings (Val) -----

    /// <summary>
    /// Reads an integer as Val does: blanks before it, a sign, then decimal digits or $/0x and
    /// hexadecimal digits. Code is 0 when all of S was read, else the 1-based position of the
    /// first character that was not (also on overflow); the value read so far is returned.
    /// </summary>
    public static long ValInt64(string S, ref int Code, bool Unsigned, out ulong UResult)
    {
        S = S ?? "";
        int I = 0;
        while (I < S.Length && S[I] == ' ')
            I++;
        bool LNegative = false;
        if (I < S.Length && (S[I] == '+' || S[I] == '-'))
            LNegative = S[I++] == '-';
        int LBase = 10;
        if (I < S.Length && S[I] == '$')
        {
            LBase = 16;
            I++;
        }
        else if (I + 1 < S.Length && S[I] == '0' && (S[I + 1] == 'x' || S[I + 1] == 'X'))
        {
            LBase = 16;
            I += 2;
        }
        ulong LValue = 0;
        int LStart = I;
        for (; I < S.Length; I++)
        {
            int LDigit = Uri.IsHexDigit(S[I]) ? Convert.ToInt32(S[I].ToString(), 16) : 99;
            if (LDigit >= LBase)
                break;
            ulong LNext = unchecked(LValue * (ulong)LBase + (ulong)LDigit);
            if ((LNext - (ulong)LDigit) / (ulong)LBase != LValue)
                break;
            LValue = LNext;
        }
        Code = (I == S.Length && I > LStart) ? 0 : I + 1;
        if (!Unsigned && Code == 0 && LValue > (LNegative ? 9223372036854775808UL : 9223372036854775807UL))
            Code = S.Length;
        UResult = LNegative ? unchecked(0 - LValue) : LValue;
        long Result = unchecked((long)UResult);
        return Result;
    }

    public static int StrToInt(string S, ref int Code)
    {
        long LValue = ValInt64(S, ref Code, false, out ulong LUnsigned);
        if (Code == 0 && (LValue < int.MinValue || LValue > uint.MaxValue))
            Code = (S ?? "").Length;
        int Result = unchecked((int)LValue);
        return Result;
    }

    public static long StrToInt64(string S, ref int Code)
    {
        long Result = ValInt64(S, ref Code, false, out ulong LUnsigned);
        return Result;
    }

    public static ulong StrToUInt64(string S, ref int Code)
    {
        ValInt64(S, ref Code, true, out ulong Result);
        return Result;
    }

    /// <summary>
    /// Reads a real number as Val does, with '.' as the decimal point: Code as for integers.
    /// </summary>
    public static double __nc2c159e84b433db553fafc5e(string S, ref int Code)
    {
        S = S ?? "";
        int I = 0;
        while (I < S.Length && S[I] == ' ')
            I++;
        int LStart = I;
        if (I < S.Length && (S[I] == '+' || S[I] == '-'))
            I++;
        int LDigits = 0;
        while (I < S.Length && char.IsDigit(S[I])) { I++; LDigits++; }
        if (I < S.Length && S[I] == '.')
        {
            I++;
            while (I < S.Length && char.IsDigit(S[I])) { I++; LDigits++; }
        }
        if (LDigits > 0 && I < S.Length && (S[I] == 'e' || S[I] == 'E'))
        {
            int LMark = I++;
            if (I < S.Length && (S[I] == '+' || S[I] == '-'))
                I++;
            int LExponent = 0;
            while (I < S.Length && char.IsDigit(S[I])) { I++; LExponent++; }
            if (LExponent == 0)
                I = LMark;
        }
        double Result = 0;
        if (LDigits > 0)
            Result = double.Parse(S.Substring(LStart, I - LStart), NumberStyles.Float, NumberFormatInfo.InvariantInfo);
        Code = (LDigits > 0 && I == S.Length) ? 0 : I + 1;
        return Result;
    }

    // ----- Math -----

    public static double Sqrt(double X) => Math.Sqrt(X);
    public static double Sin(double X) => Math.Sin(X);
    public static double Cos(double X) => Math.Cos(X);
    public static double Ln(double X) => Math.Log(X);
    public static double Exp(double X) => Math.Exp(X);
    public static double ArcTan(double X) => Math.Atan(X);
    public static double Int(double X) => Math.Truncate(X);
    public static double Frac(double X) => X - Math.Truncate(X);

    /// <summary>
    /// Nearest integer; halves go to the even neighbour.
    /// </summary>
    public static long Round(double X) => (long)Math.Round(X);

    /// <summary>
    /// A random integer from 0 to ARange - 1.
    /// </summary>
    public static int Random(int ARange)
    {
        int Result = ARange > 0 ? RandomGenerator.Next(ARange) : 0;
        return Result;
    }

    /// <summary>
    /// A random number from 0 up to, not including, 1.
    /// </summary>
    public static double Random()
    {
        double Result = RandomGenerator.NextDouble();
        return Result;
    }

    // ----- Sets stored as bytes (bit n of the array is element n) -----

    public static void __ndb8827b9a3a58a4c9f8879b9(ref byte[] Dest, byte[] Source, int Size)
    {
        byte[] LResult = new byte[Size];
        if (Source != null)
            Array.Copy(Source, LResult, Math.Min(Size, Source.Length));
        Dest = LResult;
    }

    /// <summary>
    /// Include: adds Element to the set.
    /// </summary>
    public static void Include(ref byte[] ASet, byte Element, int Size)
    {
        if (ASet == null || ASet.Length < Size)
            Array.Resize(ref ASet, Size);
        ASet[Element >> 3] |= (byte)(1 << (Element & 7));
    }

    /// <summary>
    /// Exclude: removes Element from the set.
    /// </summary>
    public static void Exclude(ref byte[] ASet, byte Element, int Size)
    {
        if (ASet == null || ASet.Length < Size)
            Array.Resize(ref ASet, Size);
        ASet[Element >> 3] &= (byte)~(1 << (Element & 7));
    }

    /// <summary>
    /// Union: adds every element of Right to the set.
    /// </summary>
    public static void __nbe32fdd6695499eda9bd64ae(ref byte[] ASet, byte[] Right, int Size)
    {
        if (ASet == null || ASet.Length < Size)
            Array.Resize(ref ASet, Size);
        for (int I = 0; Right != null && I < Size && I < Right.Length; I++)
            ASet[I] |= Right[I];
    }

    /// <summary>
    /// Difference: removes every element of Right from the set.
    /// </summary>
    public static void __n49b18a375d8b7f209bd542fc(ref byte[] ASet, byte[] Right, int Size)
    {
        if (ASet == null || ASet.Length < Size)
            Array.Resize(ref ASet, Size);
        for (int I = 0; Right != null && I < Size && I < Right.Length; I++)
            ASet[I] &= (byte)~Right[I];
    }

    /// <summary>
    /// In: whether Element is in the set.
    /// </summary>
    public static bool __n46ad78fe9814556cf167f535(byte[] ASet, byte Element, int Size)
    {
        bool Result = ASet != null && (Element >> 3) < ASet.Length && (ASet[Element >> 3] & (1 << (Element & 7))) != 0;
        return Result;
    }

    /// <summary>
    /// Equality of two sets; missing bytes count as empty.
    /// </summary>
    public static bool __ndcfe6adab9b003a7cbd8a20c(byte[] Left, byte[] Right, int Size)
    {
        for (int I = 0; I < Size; I++)
            if ((Left != null && I < Left.Length ? Left[I] : 0) != (Right != null && I < Right.Length ? Right[I] : 0))
                return false;
        return true;
    }

    /// <summary>
    /// Moves a set held in bytes from one size and lowest element to another.
    /// </summary>
    public static byte[] __ndd0bc984e99de013e47bfd4b(byte[] ASet, int SourceSize, int SourceLow, int DestSize, int DestLow)
    {
        byte[] Result = new byte[DestSize];
        for (int LBit = 0; LBit < SourceSize * 8; LBit++)
        {
            if (ASet == null || (LBit >> 3) >= ASet.Length || (ASet[LBit >> 3] & (1 << (LBit & 7))) == 0)
                continue;
            int LDest = LBit + SourceLow - DestLow;
            if (LDest >= 0 && LDest < DestSize * 8)
                Result[LDest >> 3] |= (byte)(1 << (LDest & 7));
        }
        return Result;
    }

    /// <summary>
    /// Moves a set held in an integer from one size (bytes) and lowest element to another:
    /// elements outside the new range are dropped.
    /// </summary>
    public static ulong ConvertSet(ulong ASet, int SourceSize, int SourceLow, int DestSize, int DestLow)
    {
        int LShift = SourceLow - DestLow;
        ulong LValue = SourceSize < 8 ? ASet & ((1UL << (SourceSize * 8)) - 1) : ASet;
        LValue = LShift >= 0 ? LValue << LShift : LValue >> -LShift;
        ulong Result = DestSize < 8 ? LValue & ((1UL << (DestSize * 8)) - 1) : LValue;
        return Result;
    }

    // ----- Dynamic arrays -----

    /// <summary>
    /// Copy of a dynamic array: Count elements from the 0-based Index, clipped to the array.
    /// </summary>
    public static Array __n3a8482493ccbe8810db9bb43(Array Source, RuntimeTypeHandle AElementType, int Index, int Count)
    {
        int L = Source != null ? Source.Length : 0;
        if (Index < 0)
            Index = 0;
        if (Count > L - Index)
            Count = L - Index;
        Array Result = Array.CreateInstance(Type.GetTypeFromHandle(AElementType), Count > 0 ? Count : 0);
        if (Count > 0)
            Array.Copy(Source, Index, Result, 0, Count);
        return Result;
    }

    // ----- Resource strings -----

    /// <summary>
    /// The text of a resourcestring. AKey is "Unit:Name"; the text is read from the "Unit"
    /// resource table in the assembly of AUnitType. A table or name that is not there gives the
    /// name itself.
    /// </summary>
    public static string LoadResString(Type AUnitType, string AKey)
    {
        int P = AKey.IndexOf(':');
        string LTable = P >= 0 ? AKey.Substring(0, P) : AUnitType.Namespace;
        string LName = AKey.Substring(P + 1);
        string Result = null;
        ResourceManager LManager;
        lock (ResourceManagers)
        {
            LManager = (ResourceManager)ResourceManagers[LTable];
            if (LManager == null)
            {
                LManager = new ResourceManager(LTable, AUnitType.Assembly);
                ResourceManagers[LTable] = LManager;
            }
        }
        try
        {
            Result = LManager.GetString(LName);
        }
        catch (MissingManifestResourceException)
        {
        }
        return Result ?? LName;
    }

    public static string GetResourceString(Type AUnitType, string AKey) => LoadResString(AUnitType, AKey);
    public static string LoadResourceString(Type AUnitType, string AKey) => LoadResString(AUnitType, AKey);
    public static string LoadStr(Type AUnitType, string AKey) => LoadResString(AUnitType, AKey);
    public static string LoadStr_(Type AUnitType, string AKey) => LoadResString(AUnitType, AKey);
    public static string _A_LOADSTR(Type AUnitType, string AKey) => LoadResString(AUnitType, AKey);
    public static string _getres(Type AUnitType, string AKey) => LoadResString(AUnitType, AKey);
    public static string LoadResHack(Type AUnitType, string AKey) => LoadResString(AUnitType, AKey);
    public static string ResourceString(Type AUnitType, string AKey) => LoadResString(AUnitType, AKey);
    public static string StringTableGetString(Type AUnitType, string AKey) => LoadResString(AUnitType, AKey);
    public static string Format(Type AUnitType, string AKey) => LoadResString(AUnitType, AKey);
    public static object ConstantAsObject(Type AUnitType, string AKey) => LoadResString(AUnitType, AKey);

    // ----- Runtime errors -----

    /// <summary>
    /// Raises EAssertionFailed for a failed Assert, naming the source file and line.
    /// </summary>
    public static void Assert(string AMessage, string AFileName, int ALineNumber)
    {
        throw new EAssertionFailed(string.Format("{0} ({1}, line {2})", AMessage, AFileName, ALineNumber));
    }

    public static void _Assert(string AMessage, string AFileName, int ALineNumber) => Assert(AMessage, AFileName, ALineNumber);
    public static void AssertFailed(string AMessage, string AFileName, int ALineNumber) => Assert(AMessage, AFileName, ALineNumber);
    public static void AssertError(string AMessage, string AFileName, int ALineNumber) => Assert(AMessage, AFileName, ALineNumber);

    /// <summary>
    /// The exception of a failed range check, for the caller to raise.
    /// </summary>
    public static object CreateRangeError()
    {
        object Result = new ArgumentOutOfRangeException();
        return Result;
    }

    public static long Trunc(double X) => checked((long)Math.Truncate(X));
    public static Exception CastingOverflowError() => new OverflowException();
    public static void InvalidCastError(string AMessage) => throw new InvalidCastException(AMessage);

    /// <summary>
    /// The exception of a failed "as" cast of AObject to AType, for the caller to raise.
    /// </summary>
    public static object __n385418a7c98d26b0c656b3d4(object AObject, Type AType)
    {
        object Result = new InvalidCastException(string.Format("{0} cannot be cast to {1}",
            AObject != null ? AObject.GetType().FullName : "nil", AType.FullName));
        return Result;
    }

    public static void SetInOutRes(int AResult)
    {
        InOutRes = AResult;
    }

    /// <summary>
    /// The I/O check after a text-file call: a pending InOutRes is cleared and raised as its
    /// runtime error.
    /// </summary>
    public static void IOCheck()
    {
        int LCode = InOutRes;
        if (LCode == 0)
            return;
        InOutRes = 0;
        switch (LCode)
        {
            case 2: throw new EFileNotFound();
            case 3: throw new EInvalidFilename();
            case 4: throw new ETooManyOpenFiles();
            case 5: throw new EAccessDenied();
            case 100: throw new EEndOfFile();
            case 101: throw new EDiskFull();
            case 103:
            case 104: throw new EFileNotOpenForInput();
            case 105: throw new EFileNotOpenForOutput();
            case 106: throw new EInvalidInput();
            default: throw new ERuntimeError(string.Format("Runtime error {0}", LCode));
        }
    }

    public static int GetLastError() => Marshal.GetLastWin32Error();

    // ----- Text files -----

    /// <summary>
    /// Assign: binds the text file to a file name; it stays closed until Rewrite or Append.
    /// </summary>
    public static void Assign(ref Text T, string AFileName)
    {
        if (T == null)
            T = new Text();
        T.Filename = AFileName;
        // Mode 0 is what Text's read and write checks take for a file that is not open.
        T.Mode = 0;
        T.Factory = new StreamTextDeviceFactory();
    }

    /// <summary>
    /// Rewrite: creates or truncates the file and opens it for writing.
    /// </summary>
    public static void Rewrite(Text T) => OpenText(T, fmOutput);

    /// <summary>
    /// Append: opens the file for writing at its end.
    /// </summary>
    public static void Append(Text T) => OpenText(T, fmInOut);

    /// <summary>
    /// Close: flushes and closes the file.
    /// </summary>
    public static void Close(Text T)
    {
        if (T.Mode != fmInput && T.Mode != fmOutput && T.Mode != fmInOut)
        {
            SetInOutRes(103);
            return;
        }
        T.Flush();
        T.Factory.Close(T);
    }

    /// <summary>
    /// Opens the file through its device; a missing file, a bad name or a denied access becomes
    /// the matching InOutRes for the I/O check.
    /// </summary>
    private static void OpenText(Text T, ushort AMode)
    {
        if (T.Mode == fmInput || T.Mode == fmOutput || T.Mode == fmInOut)
            Close(T);
        try
        {
            SetInOutRes(T.Factory.Open(T, AMode));
        }
        catch (FileNotFoundException)
        {
            SetInOutRes(2);
        }
        catch (DirectoryNotFoundException)
        {
            SetInOutRes(3);
        }
        catch (ArgumentException)
        {
            SetInOutRes(3);
        }
        catch (UnauthorizedAccessException)
        {
            SetInOutRes(5);
        }
    }

    // ----- Directories and the program -----

    public static void ChDir(string ADirectory)
    {
        try
        {
            Directory.SetCurrentDirectory(ADirectory);
        }
        catch (IOException)
        {
            SetInOutRes(3);
        }
    }

    /// <summary>
    /// The current directory; Drive 0 is the current drive, the only one kept per process here.
    /// </summary>
    public static void GetDir(byte Drive, ref string ADirectory)
    {
        ADirectory = Directory.GetCurrentDirectory();
    }

    /// <summary>
    /// Command-line parameter Index; 0 is the program's path, past the last one is empty.
    /// </summary>
    public static string ParamStr(int Index)
    {
        string[] LArgs = Environment.GetCommandLineArgs();
        string Result = "";
        if (Index == 0)
            Result = (Assembly.GetEntryAssembly() != null) ? Assembly.GetEntryAssembly().Location : LArgs[0];
        else if (Index > 0 && Index < LArgs.Length)
            Result = LArgs[Index];
        return Result;
    }

    /// <summary>
    /// Whether the running code is a library loaded by a host rather than the program itself.
    /// </summary>
    public static bool IsLibrary()
    {
        bool Result = Assembly.GetEntryAssembly() == null || Assembly.GetEntryAssembly() != Assembly.GetCallingAssembly();
        return Result;
    }

    /// <summary>
    /// The thread that initialized this unit.
    /// </summary>
    public static Thread MainThread() => FMainThread;

    // ----- Finalization -----

    /// <summary>
    /// The finalization sections of units, added as the units initialize.
    /// </summary>
    public static event _FinalizeHandler Finalize
    {
        add { AddFinalization(value); }
        remove { lock (Finalizations) Finalizations.Remove(value); }
    }

    public static void AddFinalization(_FinalizeHandler AHandler)
    {
        lock (Finalizations)
            Finalizations.Add(AHandler);
    }

    public static void RegisterFinalization(_FinalizeHandler AHandler) => AddFinalization(AHandler);
    public static void AddFinalizer(_FinalizeHandler AHandler) => AddFinalization(AHandler);
    public static void FinalizationBroker(_FinalizeHandler AHandler) => AddFinalization(AHandler);
    public static void AddExitProc(_FinalizeHandler AHandler) => AddFinalization(AHandler);

    /// <summary>
    /// Runs the finalization sections once, the last added first.
    /// </summary>
    internal static void RunFinalization()
    {
        _FinalizeHandler[] LHandlers;
        lock (Finalizations)
        {
            LHandlers = (_FinalizeHandler[])Finalizations.ToArray(typeof(_FinalizeHandler));
            Finalizations.Clear();
        }
        for (int I = LHandlers.Length - 1; I >= 0; I--)
            LHandlers[I]();
    }
}
