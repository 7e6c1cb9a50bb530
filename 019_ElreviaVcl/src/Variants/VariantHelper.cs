/*
 * Implements variant-style handling over plain .NET objects: a value's type code comes from its
 * runtime Type, types registered at run time get codes from 256 upward, and bit 8192 marks arrays.
 * Registration, lookup and both directions of the type/code mapping share the Type[] qv, filled up
 * to index qu. They touch it only between qw.BeginWrite/EndWrite or qw.BeginRead/EndRead.
 * Conversion, comparison, copying and array helpers build on VarType and VarTypeToSystemType.
 * Failures are raised through the throw helpers near the top, which load message text from
 * SysConst resources and format type names in through VarTypeAsText.
 */
namespace Elrevia.Vcl.Variants
{
    using Elrevia.Delphi;
    
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.SysConst;
    using Elrevia.Vcl.SysUtils;
    
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Reflection;
    
    public partial class VariantHelper : Elrevia.Delphi.TClassHelperBase
    {
        /// <summary>
        /// Throws EVariantTypeCastError with the SVariantTypeCastOn message, formatted with the
        /// source type's name; despite the void return type it never returns normally.
        /// </summary>
        public static void VarTypeCastError([In] int ASourceType)
        {
            throw EVariantError.CreateFmt(EVariantTypeCastError.MetaEVariantTypeCastError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SVariantTypeCastOn"), new object[] {
                    VarTypeAsText(ASourceType)
                });
        }
        
        /// <summary>
        /// Two-type form: the same exception class, but with the SVariantTypeCastTo message naming
        /// both the source and the destination type through VarTypeAsText.
        /// </summary>
        public static void VarTypeCastError([In] int ASourceType, [In] int ADestType)
        {
            throw EVariantError.CreateFmt(EVariantTypeCastError.MetaEVariantTypeCastError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SVariantTypeCastTo"), new object[] {
                    VarTypeAsText(ASourceType),
                    VarTypeAsText(ADestType)
                });
        }
        
        /// <summary>
        /// Reuses the SVariantTypeCastTo text with the destination fixed at code 1, but raises
        /// EVariantTypeNullCastError, so it differs from VarTypeCastError only in exception class.
        /// </summary>
        public static void VarTypeNullCastError([In] int ASourceType)
        {
            throw EVariantError.CreateFmt(EVariantTypeNullCastError.MetaEVariantTypeNullCastError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SVariantTypeCastTo"), new object[] {
                    VarTypeAsText(ASourceType),
                    VarTypeAsText(1)
                });
        }
        
        /// <summary>
        /// Single-type overflow error using the SVarTypeConvertOverflow1 text; CopyAsSystemType
        /// looks for this exception class to skip its second conversion attempt.
        /// </summary>
        public static void VarTypeCastOverflowError([In] int ASourceType)
        {
            throw EVariantError.CreateFmt(EVariantTypeCastOverflowError.MetaEVariantTypeCastOverflowError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SVarTypeConvertOverflow1"), new object[] {
                    VarTypeAsText(ASourceType)
                });
        }
        
        /// <summary>
        /// Two-type overflow error using SVarTypeConvertOverflow2, naming source and destination.
        /// </summary>
        public static void VarTypeCastOverflowError([In] int ASourceType, [In] int ADestType)
        {
            throw EVariantError.CreateFmt(EVariantTypeCastOverflowError.MetaEVariantTypeCastOverflowError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SVarTypeConvertOverflow2"), new object[] {
                    VarTypeAsText(ASourceType),
                    VarTypeAsText(ADestType)
                });
        }
        
        /// <summary>
        /// Builds the exception directly from the resource text, with no format arguments.
        /// </summary>
        public static void VarIsEmptyError()
        {
            throw new EVariantIsEmptyError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SVarIsEmpty"));
        }
        
        /// <summary>
        /// Shares the SVarInvalid message with VarIsAnArrayError; only the exception class tells
        /// the two apart.
        /// </summary>
        public static void VarNotAnArrayError()
        {
            throw new EVariantNotAnArrayError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SVarInvalid"));
        }
        
        /// <summary>
        /// Raised by VarTypeToSystemType when it is given an array code.
        /// </summary>
        public static void VarIsAnArrayError()
        {
            throw new EVariantIsAnArrayError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SVarInvalid"));
        }
        
        /// <summary>
        /// Raised by ArrayCreate when the bounds list has an odd number of entries.
        /// </summary>
        public static void VarArrayCreateIllegalBoundsError()
        {
            throw new EVariantArrayCreateError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SVariantArrayCreateErrorIllegalBounds"));
        }
        
        /// <summary>
        /// Formats the offending dimension number into the SVariantArrayInvalidDim message.
        /// </summary>
        public static void VarArrayInvalidDimError(int Dim)
        {
            throw EVariantError.CreateFmt(EVariantArrayInvalidDim.MetaEVariantArrayInvalidDim.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SVariantArrayInvalidDim"), new object[] {
                    Dim
                });
        }
        
        /// <summary>
        /// Raised by RegisterCustomVariantType when the next index would pass 3839.
        /// </summary>
        public static void VarTooManyCustomTypesError()
        {
            throw new EVariantTooManyCustomTypes(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SVarTypeTooManyCustomTypes"));
        }
        
        /// <summary>
        /// Raises the standard DivideByZeroException rather than an EVariantError class, with its
        /// message taken from SDivByZero.
        /// </summary>
        public static void VarDivideByZeroError()
        {
            throw new DivideByZeroException(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SDivByZero"));
        }
        
        /// <summary>
        /// Called from a catch path with the exception and both type codes. VarTypeCastError is
        /// thrown only when a(...) returns true; otherwise the method returns normally and the
        /// caller picks the result, as CopyAsSystemType does by returning Unassigned().
        /// </summary>
        public static void UnhandledConversionException(System.Exception E, [In] int OldType, [In] int NewType)
        {
            if (a(E, OldType, NewType))
            {
                VarTypeCastError(OldType, NewType);
            }
        }
        
        /// <summary>
        /// Binary form: the type codes of both operands are computed and passed to a(...), and
        /// VarInvalidOpError names the operation and both types when it returns true.
        /// </summary>
        public static void UnhandledOperationException(System.Exception E, [In] string AOperation, [In, Variant] object ALeft, [In, Variant] object ARight)
        {
            if (a(E, VarType(ALeft), VarType(ARight)))
            {
                VarInvalidOpError(AOperation, VarType(ALeft), VarType(ARight));
            }
        }
        
        /// <summary>
        /// Unary form of the same check, with a single type code.
        /// </summary>
        public static void UnhandledOperationException(System.Exception E, [In] string AOperation, [In, Variant] object AValue)
        {
            if (a(E, VarType(AValue)))
            {
                VarInvalidOpError(AOperation, VarType(AValue));
            }
        }
        
        /// <summary>
        /// Same pattern as the operation forms, but the error raised is VarInvalidInvokeError,
        /// naming the method.
        /// </summary>
        public static void UnhandledInvokeException(System.Exception E, [In] string AMethod, [In, Variant] object ALeft, [In, Variant] object ARight)
        {
            if (a(E, VarType(ALeft), VarType(ARight)))
            {
                VarInvalidInvokeError(AMethod, VarType(ALeft), VarType(ARight));
            }
        }
        
        /// <summary>
        /// Single-value form of the invoke check.
        /// </summary>
        public static void UnhandledInvokeException(System.Exception E, [In] string AMethod, [In, Variant] object AValue)
        {
            if (a(E, VarType(AValue)))
            {
                VarInvalidInvokeError(AMethod, VarType(AValue));
            }
        }
        
        /// <summary>
        /// Returns the code for ASystemType as its index in qv plus 256, registering it if absent.
        /// Registering the same Type twice returns the existing code: a type stored at index 2
        /// gives 258 both times. When qw.BeginWrite() returns false nothing is examined and -1 is
        /// returned.
        /// </summary>
        public static int RegisterCustomVariantType([In] Type ASystemType)
        {
            int Result;
            if (qw.BeginWrite())
            {
                try
                {
                    // Only exact Equals matches count here, so a subclass of a registered type
                    // gets its own slot, unlike VarType(Type), which also accepts assignable
                    // types.
                    for (int I = 0; I <= qu; I++)
                    {
                        if (qv[I].Equals(ASystemType))
                        {
                            return I + 256;
                        }
                    }
                    
                    // The new index is one past the last used one; the cap of 3839 keeps every
                    // custom code at or below 4095 (3839 + 256).
                    Result = qu + 1;
                    if (Result > 3839)
                    {
                        VarTooManyCustomTypesError();
                    }
                    
                    // Grows qv in blocks of 15, rounded up past the new index. With 15 slots full
                    // and Result = 15, the new length is (15 / 15 + 1) * 15 = 30. A null qv counts
                    // as length 0, so a first registration at index 0 allocates 15.
                    if (Result >= (qv != null ? qv.Length : 0))
                    {
                        Type[] NewTypes = new Type[(Result / 15 + 1) * 15];
                        if (qv != null)
                        {
                            Array.Copy(qv, NewTypes, Math.Min(qv.Length, NewTypes.Length));
                        }
                        qv = NewTypes;
                    }
                    
                    // The slot is written before qu moves, so index qu always holds a Type.
                    qv[Result] = ASystemType;
                    qu = Result;
                    Result = Result + 256;
                }
                finally
                {
                    // EndWrite runs here even when the duplicate loop returns early or
                    // VarTooManyCustomTypesError throws.
                    qw.EndWrite();
                }
            }
            else
            {
                Result = -1;
            }
            
            return Result;
        }
        
        /// <summary>
        /// Finds the first registered type whose class name compares equal to AClassName under
        /// CompareStr and builds an instance with its parameterless constructor. A matching type
        /// without such a constructor still ends the search, leaving ACustomVariant as
        /// Unassigned(). The result is true only when ACustomVariant is non-null afterwards.
        /// </summary>
        public static bool FindCustomVariantType([In] string AClassName, [Variant] out object ACustomVariant)
        {
            ACustomVariant = Unassigned();
            qw.BeginRead();
            try
            {
                for (int I = 0; I <= qu; I++)
                {
                    if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetClassReference(qv[I].TypeHandle)), AClassName) == 0)
                    {
                        ConstructorInfo Constructor = qv[I].GetConstructor(new Type[0]);
                        if (Constructor != null)
                        {
                            ACustomVariant = Constructor.Invoke(new object[0]);
                        }
                        break;
                    }
                }
            }
            finally
            {
                qw.EndRead();
            }
            
            return ACustomVariant != null;
        }
        
        /// <summary>
        /// Delegates to ObjectVarType, so a null value yields 0 and anything else is classified by
        /// its runtime Type.
        /// </summary>
        public static int VarType([In, Variant] object AValue)
        {
            return ObjectVarType(AValue);
        }
        
        /// <summary>
        /// Maps a Type to a code through VarTypeIndexMap, indexed by its TypeCode; a null Type
        /// gives 0. Only when the map yields 12 are finer checks tried, in this order: Currency,
        /// TDateTime, arrays, then registered custom types.
        /// </summary>
        public static int VarType([In] Type ASystemType)
        {
            if ((object)ASystemType == null)
                return 0;
            
            int Result = Unit.VarTypeIndexMap[(int)Type.GetTypeCode(ASystemType)];
            if (Result == 12)
            {
                if (ASystemType.Equals(typeof(Currency)))
                    Result = 6;
                else if (ASystemType.Equals(typeof(TDateTime)))
                    Result = 7;
                else if (ASystemType.IsArray)
                {
                    // Arrays default to 8204 (8192 | 12). A single-level array whose element type
                    // is not itself an array takes 8192 combined with the element's own code:
                    // int[] gives 8192 | VarType(typeof(int)), while int[][] stays 8204.
                    Result = 8204;
                    if (ASystemType.HasElementType && !ASystemType.GetElementType().IsArray)
                        Result = 8192 | VarType(ASystemType.GetElementType());
                }
                else
                {
                    qw.BeginRead();
                    try
                    {
                        // Two passes, so exact matches win over assignable ones: with a base class
                        // at index 0 and its subclass at index 1, the subclass still gets 257.
                        // Returning from inside try still runs EndRead.
                        for (int I = 0; I <= qu; I++)
                        {
                            if (qv[I].Equals(ASystemType))
                                return I + 256;
                        }
                        for (int I = 0; I <= qu; I++)
                        {
                            if (qv[I].IsAssignableFrom(ASystemType))
                                return I + 256;
                        }
                    }
                    finally
                    {
                        qw.EndRead();
                    }
                }
            }
            // A type that no check recognizes keeps the value from the map, so an unregistered
            // class yields 12.
            return Result;
        }

        /// <summary>
        /// Null is the one input answered without looking at a Type.
        /// </summary>
        public static int ObjectVarType([In] object AObject)
        {
            if (AObject == null)
                return 0;
    
            return VarType(AObject.GetType());
        }
        
        /// <summary>
        /// Names the type of a value. The array flag is stripped with XOR and the element is named
        /// recursively as "Array of ...". For code 12 the value's runtime class name is used
        /// instead of the generic table entry, and other codes go to the integer overload.
        /// </summary>
        public static string VarTypeAsText([In, Variant] object AValue)
        {
            int VType = VarType(AValue);
            if ((VType & 8192) != 0)
            {
                return Elrevia.Vcl.Units.SysUtils.Format("Array of %s", new object[1] {
                    VarTypeAsText(VType ^ 8192)
                    });
            }
            else
                if (VType == 12)
            {
                return Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(AValue));
            }
            else
                return VarTypeAsText(VType);
        }
        
        /// <summary>
        /// Codes 0..23 are read from VarTypeNames. Other codes are treated as custom codes and
        /// named after the registered Type's class, and an unknown code reaches
        /// VarInvalidVarTypeError. Array codes recurse, so 8192 | c reads "Array of " plus the name
        /// for c.
        /// </summary>
        public static string VarTypeAsText([In] int AVarType)
        {
            Type SystemType;
            string Result = default;
            if ((AVarType & 8192) != 0)
            {
                Result = Elrevia.Vcl.Units.SysUtils.Format("Array of %s", new object[1] {
                        VarTypeAsText(AVarType ^ 8192)
                        });
            }
            else
                if (AVarType >= 0 && AVarType <= 23)
            {
                Result = Unit.VarTypeNames[AVarType];
            }
            else
            {
                SystemType = VarTypeToSystemType(AVarType);
                if ((object)SystemType != null)
                Result = Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetClassReference(SystemType.TypeHandle));
                else
                VarInvalidVarTypeError(AVarType);
            }
            
            return Result;
        }
        
        /// <summary>
        /// Reverse of VarType(Type): codes 0..23 read VarTypeSystemTypes, and array codes raise
        /// VarIsAnArrayError because no single Type is returned for them. Remaining codes are read
        /// from qv at the code minus 256.
        /// </summary>
        public static Type VarTypeToSystemType([In] int AVarType)
        {
            Type Result = null;
            if (AVarType >= 0 && AVarType <= 23)
            {
                Result = Unit.VarTypeSystemTypes[AVarType];
            }
            else
                if ((AVarType & 8192) != 0)
            {
                VarIsAnArrayError();
            }
            else
            {
                qw.BeginRead();
                try
                {
                    int Index = AVarType - 256;
                    // Codes 24..255 give a negative index and fail here, as do codes past the last
                    // registration.
                    if (Index < 0 || Index > qu)
                        VarInvalidVarTypeError(AVarType);
                    Result = qv[Index];
                }
                finally
                {
                    qw.EndRead();
                }
            }
            
            return Result;
        }
        
        /// <summary>
        /// Clear, Copy, FindCustomVariantType and the conversion fallbacks all hand out this value
        /// for "no value".
        /// </summary>
        [return: Variant]
        public static object Unassigned()
        {
            return op_Implicit((byte[])null);
        }

        /// <summary>
        /// Null is represented by DBNull.Value, which is exactly what IsNull tests for.
        /// </summary>
        [return: Variant]    
        public static object Null()
        {
            return System.Convert.DBNull;
        }
        
        /// <summary>
        /// Empty means a null reference, kept distinct from the DBNull that Null() returns.
        /// </summary>
        public static bool IsEmpty([In, Variant] object AValue)
        {
            return AValue == null;
        }
        
        public static bool IsNull([In, Variant] object AValue)
        {
            return AValue is System.DBNull;
        }
        
        /// <summary>
        /// The simple-type kind from a(...) decides. The empty kind is always clear. An object is
        /// asked through b(...) with the names IsClear and get_IsClear, and its out value is used
        /// when b returns true. Every other kind counts as not clear.
        /// </summary>
        public static bool IsClear([In, Variant] object AValue)
        {
            bool Result;
            int VType;
            switch (a(AValue, out VType))
            {
                case TSimpleType.stEmp:
                {
                    return true;
                }
                case TSimpleType.stObj:
                {
                    if (b(AValue, new string[] { "IsClear", "get_IsClear" }, new object[0], out Result))
                    {
                        return Result;
                    }
                    
                    return false;
                }
            }
            
            return false;
        }
        
        /// <summary>
        /// Replaces only the caller's reference; the previous object itself is left untouched.
        /// </summary>
        public static void Clear([Variant] ref object AValue)
        {
            AValue = Unassigned();
        }
        
        /// <summary>
        /// Null maps to Unassigned(), and boxed value types are returned as the same object.
        /// ICloneable instances are cloned, and anything else goes to VarInvalidOpError with the
        /// operation name Copy.
        /// </summary>
        [return: Variant]
        public static object Copy([In, Variant] object AValue)
        {
            if (AValue == null)
                return Unassigned();
            else
                if (AValue is System.ValueType)
                return AValue;
            else
                if (AValue is System.ICloneable)
                return (AValue as System.ICloneable).Clone();
            else
            {
                VarInvalidOpError("Copy", VarType(AValue));
                return Unassigned();
            }
        }
        
        /// <summary>
        /// The code passes through VarTypeToSystemType outside any catch, so an array code or an
        /// unregistered custom code fails there before conversion starts. Reattempt is always true
        /// on this path.
        /// </summary>
        [return: Variant]
        public static object CopyAsVarType([In, Variant] object AValue, [In] int AVarType)
        {
            return CopyAsSystemType(AValue, VarTypeToSystemType(AVarType), true);
        }
        
        /// <summary>
        /// Converts in stages. A value that is already an instance of the target is returned as is,
        /// and a null target means TypeCode.Empty and yields Unassigned(). Null handling depends on
        /// NullStrictConvert; otherwise the TypeCode selects an As... conversion. Every failure
        /// ends in the outer catch, which hands it to UnhandledConversionException and returns
        /// Unassigned() if that does not throw.
        /// </summary>
        [return: Variant]
        public static object CopyAsSystemType([In, Variant] object AValue, [In] Type ASystemType, [DefaultParameterValue(true)] bool Reattempt)
        {
            object Result;
            try
            {
                if ((object)ASystemType != null && ASystemType.IsInstanceOfType(AValue))
                {
                    Result = AValue;
                }
                else
                {
                    TypeCode Code;
                    if ((object)ASystemType != null)
                    {
                        Code = Type.GetTypeCode(ASystemType);
                    }
                    else
                    {
                        Code = TypeCode.Empty;
                    }
                    
                    // With NullStrictConvert set, DBNull converts only to a DBNull target. Any
                    // other target raises EVariantTypeNullCastError, which then passes through the
                    // outer catch like any other failure.
                    if (NullStrictConvert && IsNull(AValue))
                    {
                        if (Code == TypeCode.DBNull)
                        {
                            Result = Null();
                        }
                        else
                        {
                            VarTypeNullCastError(VarType(ASystemType));
                            Result = Unassigned();
                        }
                    }
                    else
                    {
                        try
                        {
                            // Primitive TypeCodes map one to one onto As... helpers. Object and
                            // unlisted codes reach default, where Currency and TDateTime are
                            // checked by Type before the general a(AValue, ASystemType) path.
                            // ASystemType is non-null there, because null already became
                            // TypeCode.Empty.
                            switch (Code)
                            {
                                case TypeCode.Empty:
                                    Result = Unassigned();
                                    break;
                                case TypeCode.DBNull:
                                    Result = Null();
                                    break;
                                case TypeCode.Boolean:
                                    Result = op_Implicit(AsBoolean(AValue));
                                    break;
                                case TypeCode.Char:
                                    Result = op_Implicit(AsChar(AValue));
                                    break;
                                case TypeCode.SByte:
                                    Result = op_Implicit(AsSByte(AValue));
                                    break;
                                case TypeCode.Byte:
                                    Result = op_Implicit(AsByte(AValue));
                                    break;
                                case TypeCode.Int16:
                                    Result = op_Implicit(AsInt16(AValue));
                                    break;
                                case TypeCode.UInt16:
                                    Result = op_Implicit(AsUInt16(AValue));
                                    break;
                                case TypeCode.Int32:
                                    Result = op_Implicit(AsInt32(AValue));
                                    break;
                                case TypeCode.UInt32:
                                    Result = op_Implicit(AsUInt32(AValue));
                                    break;
                                case TypeCode.Int64:
                                    Result = op_Implicit(AsInt64(AValue));
                                    break;
                                case TypeCode.UInt64:
                                    Result = op_Implicit(AsUInt64(AValue));
                                    break;
                                case TypeCode.Single:
                                    Result = op_Implicit(AsSingle(AValue));
                                    break;
                                case TypeCode.Double:
                                    Result = op_Implicit(AsDouble(AValue));
                                    break;
                                case TypeCode.Decimal:
                                    Result = op_Implicit(AsDecimal(AValue));
                                    break;
                                case TypeCode.DateTime:
                                    Result = op_Implicit(AsDateTime(AValue));
                                    break;
                                case TypeCode.String:
                                    Result = op_Implicit(AsString(AValue));
                                    break;
                                default:
                                    if (ASystemType.Equals(typeof(Currency)))
                                        Result = op_Implicit(AsCurrency(AValue));
                                    else if (ASystemType.Equals(typeof(TDateTime)))
                                        Result = op_Implicit(AsTDateTime(AValue));
                                    else
                                        Result = a(AValue, ASystemType);
                                    break;
                            }
                        }
                        catch (System.Exception E)
                        {
                            // A failed conversion gets one more try through c(...) when Reattempt
                            // is set, except overflow errors, which are rethrown so an
                            // out-of-range number is not retried. A failure inside c goes straight
                            // to the outer catch.
                            if (Reattempt && !(E is EVariantTypeCastOverflowError))
                            {
                                Result = c(AValue, ASystemType);
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                }
            }
            catch (System.Exception E)
            {
                // The original exception is not rethrown: UnhandledConversionException either
                // throws a cast error naming both type codes or returns, leaving Unassigned() as
                // the result. A null target contributes code 0.
                UnhandledConversionException(E, VarType(AValue), VarType(ASystemType));
                Result = Unassigned();
            }
            
            return Result;
        }
        
        /// <summary>
        /// Values that a(...) classifies as stNul give ANullString, and stEmp values give an empty
        /// string. Every other kind goes through AsString.
        /// </summary>
        public static string ToStr([In, Variant] object AValue, [In, DefaultParameterValue("")] string ANullString)
        {
            string Result = "";
            int VType;
            switch (a(AValue, out VType))
            {
                case TSimpleType.stNul:
                    Result = ANullString;
                    break;
                case TSimpleType.stEmp:
                    break;
                default:
                    Result = AsString(AValue);
                    break;
            }
            
            return Result;
        }
        
        /// <summary>
        /// Both bounds are inclusive and compared with the variant operators, so 5 with AMin 1 and
        /// AMax 5 is in range.
        /// </summary>
        public static bool InRange([In, Variant] object AValue, [In, Variant] object AMin, [In, Variant] object AMax)
        {
            return op_GreaterThanOrEqual(AValue, AMin) && op_LessThanOrEqual(AValue, AMax);
        }
        
        /// <summary>
        /// The lower bound is tested first, so when AMin is above AMax a value below AMin still
        /// returns AMin: value 0, min 10, max 5 gives 10. The bound object itself is returned, not
        /// a conversion of it.
        /// </summary>
        [return: Variant]
        public static object EnsureRange([In, Variant] object AValue, [In, Variant] object AMin, [In, Variant] object AMax)
        {
            if (op_LessThan(AValue, AMin))
                return AMin;
            else
                if (op_GreaterThan(AValue, AMax))
                return AMax;
            else
                return AValue;
        }
        
        /// <summary>
        /// Codes 0 and 1 equal only themselves, so two nulls match and a null against anything else
        /// does not. A right side of 0 or 1 never equals a left side outside those codes; only
        /// after these checks do the variant equality operators decide.
        /// </summary>
        public static bool SameValue([In, Variant] object ALeft, [In, Variant] object ARight)
        {
            int LeftType = VarType(ALeft);
            int RightType = VarType(ARight);
            if (LeftType == 0)
                return RightType == 0;
            else
                if (LeftType == 1)
                return RightType == 1;
            else
                if (RightType >= 0 && RightType < 2)
                return false;
            else
                return op_Equality(ALeft, ARight);
        }
        
        /// <summary>
        /// Handles codes 0 and 1 in the same order as SameValue, picking EmptyNullRelationships[1]
        /// when both sides share that code and [0] otherwise. It then tries equality, less-than and
        /// greater-than in turn; values passing none of the three come back as vrNotEqual.
        /// </summary>
        public static TVariantRelationship CompareValue([In, Variant] object ALeft, [In, Variant] object ARight)
        {
            int LeftType = VarType(ALeft);
            int RightType = VarType(ARight);
            if (LeftType == 0)
                return EmptyNullRelationships[RightType == 0 ? 1 : 0];
            else
                if (LeftType == 1)
                return EmptyNullRelationships[RightType == 1 ? 1 : 0];
            else
                if (RightType >= 0 && RightType < 2)
                return TVariantRelationship.vrNotEqual;
            else
                if (op_Equality(ALeft, ARight))
                return TVariantRelationship.vrEqual;
            else
                if (op_LessThan(ALeft, ARight))
                return TVariantRelationship.vrLessThan;
            else
                if (op_GreaterThan(ALeft, ARight))
                return TVariantRelationship.vrGreaterThan;
            else
                return TVariantRelationship.vrNotEqual;
        }
        
        /// <summary>
        /// Tests the 8192 flag that VarType(Type) adds for array Types.
        /// </summary>
        public static bool IsArray([In, Variant] object AValue)
        {
            return (VarType(AValue) & 8192) != 0;
        }
        
        /// <summary>
        /// XOR clears the flag here because it is known to be set; non-arrays report false with
        /// AVarType 0. For int[] the out value is VarType(typeof(int)), while a jagged array
        /// reports 12 because its code is 8204.
        /// </summary>
        public static bool ArrayElementsType([In, Variant] object AValue, out int AVarType)
        {
            int VType = VarType(AValue);
            bool Result = (VType & 8192) != 0;
            if (Result)
                AVarType = VType ^ 8192;
            else
                AVarType = 0;
            return Result;
        }
        
        /// <summary>
        /// Throwing form: a non-array raises VarNotAnArrayError instead of reporting false.
        /// </summary>
        public static int ArrayElementsType([In, Variant] object AValue)
        {
            int Result;
            if (!ArrayElementsType(AValue, out Result))
                VarNotAnArrayError();
            return Result;
        }
        
        [return: Variant]
        public static object ArrayCreate([In] int[] ABounds, int AVarType)
        {
            // The element type comes from VarTypeToSystemType, so an array code or an unknown
            // custom code fails before any array is built.
            return ArrayCreate(ABounds, VarTypeToSystemType(AVarType));
        }
        
        /// <summary>
        /// ABounds holds low and high bounds in pairs, one pair per dimension, and an odd count
        /// raises VarArrayCreateIllegalBoundsError. Bounds {1, 3, 0, 4} give two dimensions with
        /// lower bounds 1 and 0 and lengths 3 and 5. Array.CreateInstance builds an array that
        /// keeps those lower bounds.
        /// </summary>
        [return: Variant]
        public static object ArrayCreate([In] int[] ABounds, Type ASystemType)
        {
            int BoundsLength = ABounds != null ? ABounds.Length : 0;
            if (((BoundsLength - 1) & 1) == 0)
                VarArrayCreateIllegalBoundsError();
            int DimCount = BoundsLength / 2;
            int[] LowBounds = new int[DimCount];
            int[] Lengths = new int[DimCount];
            for (int I = 0; I < DimCount; I++)
            {
                LowBounds[I] = ABounds[I * 2];
                Lengths[I] = ABounds[I * 2 + 1] - LowBounds[I] + 1;
            }
            
            return System.Array.CreateInstance(ASystemType, Lengths, LowBounds);
        }
        
        /// <summary>
        /// Copies the arguments into a fresh object[], and a null argument array yields an empty
        /// one. Each element is the same reference the caller passed.
        /// </summary>
        [return: Variant]
        public static object ArrayOf([In] params object[] AValues)
        {
            int Count = AValues != null ? AValues.Length : 0;
            object[] Result = new object[Count];
            for (int I = 0; I < Count; I++)
            {
                Result[I] = AValues[I];
            }
            
            return Result;
        }
        
        /// <summary>
        /// Returns 0 for non-arrays instead of raising. System.Array values report their Rank, and
        /// other IList values count as one dimension.
        /// </summary>
        public static int ArrayDimCount([In, Variant] object AValue)
        {
            int Result = 0;
            if (IsArray(AValue))
                if (AValue is System.Array)
                Result = (AValue as System.Array).Rank;
                else
                    if (AValue is System.Collections.IList)
                Result = 1;
                else
                    VarInvalidArgError();
            return Result;
        }
        
        /// <summary>
        /// ADim is 1-based and is shifted to the 0-based dimension index that Array.GetLowerBound
        /// takes: an array built from bounds {1, 3} gives 1 for dimension 1. Non-arrays raise
        /// VarNotAnArrayError, and array-flagged values that are not a System.Array raise
        /// VarInvalidArgError.
        /// </summary>
        public static int ArrayLowBound([In, Variant] object AValue, int ADim)
        {
            int Result = 0;
            if (IsArray(AValue))
                if (AValue is System.Array)
                Result = (AValue as System.Array).GetLowerBound(ADim - 1);
                else
                    VarInvalidArgError();
            else
                VarNotAnArrayError();
            return Result;
        }
        
        /// <summary>
        /// Uses the same dimension numbering as ArrayLowBound; for bounds {1, 3} the result is 3,
        /// the last valid index rather than a length.
        /// </summary>
        public static int ArrayHighBound([In, Variant] object AValue, int ADim)
        {
            int Result = -1;
            if (IsArray(AValue))
                if (AValue is System.Array)
                Result = (AValue as System.Array).GetUpperBound(ADim - 1);
                else
                    VarInvalidArgError();
            else
                VarNotAnArrayError();
            return Result;
        }
        
        /// <summary>
        /// Indices are declared positions, not offsets from the lower bound, since Array.GetValue
        /// honours the array's bounds: with bounds {1, 3}, index 1 reads the first element. A
        /// non-Array list is read only with exactly one index; other shapes raise
        /// VarInvalidArgError.
        /// </summary>
        [return: Variant]
        public static object ArrayGetElement([In, Variant] object AValue, [In] params int[] AIndices)
        {
            object Result = Unassigned();
            if (IsArray(AValue))
                if (AValue is System.Array)
                Result = (AValue as System.Array).GetValue(AIndices);
                else
                    if ((AIndices != null ? AIndices.Length : 0) == 1 && AValue is System.Collections.IList)
                {
                    Result = (AValue as System.Collections.IList)[AIndices[0]];
                }
                else
                    VarInvalidArgError();
            else
                VarNotAnArrayError();
            return Result;
        }
    }
}
