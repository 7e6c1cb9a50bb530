/*
 * Answers type-information queries about .NET types and members in the terms used by Delphi
 * run-time type information. TTypeInfoHelper and TPropInfoHelper take a Type or a property or
 * event, map it to its underlying type through Unit.UnderlyingRetTypeInfo, and hand out one cached
 * TTypeData per mapped type. TTypeData then derives ordinal size, float kind, set element type,
 * parent class, parameter flags and result type from that mapped type and from reflection. A query
 * that does not fit the kind of type raises EPropertyTypeInfoError, and a bad parameter index
 * raises its index-error subclass.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.SysUtils;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using _TClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Vcl.TypInfo {
    /// <summary>
    /// Static members take the Type explicitly, and the internal Get methods apply them to the
    /// helper's FInstance.
    /// </summary>
    [
        CLSCompliant(false),
        ComVisible(false)
    ]
    public class TTypeInfoHelper : TClassHelperBase {
        public static string DelphiTypeName(Type Self) {
            return Unit.DelphiTypeName(Self);
        }

        public static TTypeKind TypeKind(Type Self) {
            return Unit.KindOf(Self);
        }

        /// <summary>
        /// Unit.FTypeDataCache memoises TTypeData per Type: the first request builds and stores
        /// one, and later requests for the same Type return that same instance. A missing entry, or
        /// one that is not a TTypeData, is rebuilt and replaced.
        /// </summary>
        public static TTypeData TypeData(Type Self) {
            TTypeData Result = Unit.FTypeDataCache[Self] as TTypeData;
            if (Result == null) {
                Result = new TTypeData(Self);
                Unit.FTypeDataCache[Self] = Result;
            }
            return Result;
        }

        public static TTypeKind Kind(Type Self) {
            return TypeKind(Self);
        }

        /// <summary>
        /// If FInstance is not a Type, the cast yields null and that null is passed on.
        /// </summary>
        internal TTypeKind GetKind() => Kind(FInstance as Type);
        internal TTypeData GetTypeData() => TypeData(FInstance as Type);
        internal TTypeKind GetTypeKind() => TypeKind(FInstance as Type);
        internal string GetDelphiTypeName() => DelphiTypeName(FInstance as Type);
    }

    public partial class TTypeData {
        /// <summary>
        /// FTypeInfo keeps the type exactly as supplied; UnitName reads it, while every kind and
        /// code query uses FRetFromUnderlyingType.
        /// </summary>
        internal Type FTypeInfo;
        internal Type FRetFromUnderlyingType;
        /// <summary>
        /// FType and FTypeCode are fixed at construction from the mapped type and never change
        /// afterwards.
        /// </summary>
        internal TTypeKind FType;
        internal TypeCode FTypeCode;
        internal TCachedDataBits FTypeDataBits;
        internal long FMinValue;
        internal long FMaxValue;
        /// <summary>
        /// Only the method-related queries below read FMethodInfo and FParamInfo, and they do so
        /// after IsMethodTypeInfo succeeds.
        /// </summary>
        internal MethodInfo FMethodInfo;
        internal ParameterInfo[] FParamInfo;

        /// <summary>
        /// Always throws, but the compiler cannot tell that, so callers still write a dummy return
        /// after calling it.
        /// </summary>
        internal void BadType() {
            throw new EPropertyTypeInfoError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidTypeInfoType"));
        }

        /// <summary>
        /// CreateFmt builds an EPropertyTypeInfoIndexError whose message is formatted with AIndex;
        /// it is returned and then thrown here.
        /// </summary>
        internal void BadIndex(int AIndex) {
            throw EPropertyError.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(EPropertyTypeInfoIndexError).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError"), new object[1] { AIndex });
        }

        /// <summary>
        /// The kind and type code come from the mapped type, so an alias resolves to the kind of
        /// what it maps to.
        /// </summary>
        public TTypeData(Type ATypeInfo) {
            FTypeInfo = ATypeInfo;
            FRetFromUnderlyingType = Unit.UnderlyingRetTypeInfo(ATypeInfo);
            FType = TTypeInfoHelper.TypeKind(FRetFromUnderlyingType);
            FTypeCode = System.Type.GetTypeCode(FRetFromUnderlyingType);
        }

        public TTypeKind TypeKind() {
            return FType;
        }

        /// <summary>
        /// Only the six integer type codes up to 32 bits map to an ordinal size; for example Int32
        /// gives otSLong, while Int64, Boolean or Char throw.
        /// </summary>
        public TOrdType OrdType() {
            switch (FTypeCode) {
                case TypeCode.Int16:
                    return TOrdType.otSWord;
                case TypeCode.Int32:
                    return TOrdType.otSLong;
                case TypeCode.SByte:
                    return TOrdType.otSByte;
                case TypeCode.Byte:
                    return TOrdType.otUByte;
                case TypeCode.UInt16:
                    return TOrdType.otUWord;
                case TypeCode.UInt32:
                    return TOrdType.otULong;
            }
            BadType();
            return TOrdType.otSByte;
        }

        public string EnumUnitName() {
            return UnitName();
        }

        /// <summary>
        /// Decimal and TDateTime have no case in the switch, so they reach the explicit type
        /// checks: TDateTime reports as a double and decimal as currency.
        /// </summary>
        public TFloatType FloatType() {
            switch (FTypeCode) {
                case TypeCode.Single:
                    return TFloatType.ftSingle;
                case TypeCode.Double:
                    return TFloatType.ftDouble;
            }
            if (FRetFromUnderlyingType.Equals(typeof(TDateTime))) return TFloatType.ftDouble;
            else if (FRetFromUnderlyingType.Equals(typeof(decimal))) return TFloatType.ftCurr; else {
                BadType();
                return TFloatType.ftSingle;
            }
        }

        public long MinInt64Value() {
            return MinValue();
        }

        public long MaxInt64Value() {
            return MaxValue();
        }

        /// <summary>
        /// Defaults to 255, and only the first TShortStringAttribute declared directly on the type
        /// can override it.
        /// </summary>
        public byte MaxLength() {
            byte Result = 255;
            TShortStringAttribute Attr;
            object[] Attrs = FRetFromUnderlyingType.GetCustomAttributes(typeof(TShortStringAttribute), false);
            if ((Attrs != null ? Attrs.Length : 0) > 0) {
                Attr = (TShortStringAttribute)Attrs[0];
                Result = Attr.Size;
            }
            return Result;
        }

        /// <summary>
        /// Valid only for set types; the element type comes from Unit.GetSetEnumType.
        /// </summary>
        public Type CompType() {
            TTypeKind Kind = FType;
            if (Kind == TTypeKind.tkSet)
                return Unit.GetSetEnumType(FRetFromUnderlyingType);
            else {
                BadType();
                return null;
            }
        }

        [return: TAliasType(typeof(TClass))]
        public _TClass ClassType() {
            TTypeKind Kind = FType;
            if (Kind == TTypeKind.tkClass)
                return Elrevia.Delphi.Units.System.ClassOfTypeHandle(FRetFromUnderlyingType.TypeHandle);
            else {
                BadType();
                return null;
            }
        }

        /// <summary>
        /// Returns null for a class whose parent is null, and throws for any kind other than a
        /// class.
        /// </summary>
        public System.Type ParentInfo() {
            TTypeKind Kind = FType;
            if (Kind == TTypeKind.tkClass)
                if ((object)TObjectHelper.ClassParent(ClassType()) != null)
                    return TObjectHelper.ClassInfo(TObjectHelper.ClassParent(ClassType()));
                else
                    return null;
            else {
                BadType();
                return null;
            }
        }

        /// <summary>
        /// The property count is narrowed to short.
        /// </summary>
        public short PropCount() {
            return (short)Unit.GetProperties(FRetFromUnderlyingType).Count;
        }

        /// <summary>
        /// The proxy gets the first chance to supply a unit name; otherwise the CLR namespace is
        /// used, which is null for a type in the global namespace.
        /// </summary>
        public string UnitName() {
            string Result;
            if ((Unit.ProxyTypInfoSupport == null) || (!Unit.ProxyTypInfoSupport.GetUnitName(FTypeInfo, out Result)))
                Result = FTypeInfo.Namespace;
            return Result;
        }

        /// <summary>
        /// A null result type, meaning the method returns void, makes this a procedure; anything
        /// else makes it a function.
        /// </summary>
        public TMethodKind MethodKind() {
            if (IsMethodTypeInfo())
                if (ResultType() == null) return TMethodKind.mkProcedure; else return TMethodKind.mkFunction; else {
                BadType();
                return TMethodKind.mkProcedure;
            }
        }

        public int ParamCount() {
            if (IsMethodTypeInfo()) {
                ParameterInfo[] Items = FParamInfo;
                return Items != null ? Items.Length : 0;
            } else {
                BadType();
                return 0;
            }
        }

        /// <summary>
        /// Indexes at or beyond ParamCount raise the index error instead of reaching the array.
        /// </summary>
        public ParameterInfo get_Param(int Index) {
            ParameterInfo Result = null;
            if (IsMethodTypeInfo()) {
                if (Index < ParamCount()) Result = FParamInfo[Index]; else BadIndex(Index);
            } else BadType();
            return Result;
        }

        [IndexerName("Params")]
        [Browsable(false)]
        public ParameterInfo this[int Index] { get { return get_Param(Index); } }
        /// <summary>
        /// Out is tested first because out parameters are also by-reference types. Otherwise
        /// by-reference means var, and a TConstantParamAttribute on the parameter type means const.
        /// The array flag is then added to whichever was chosen, so a ref int[] parameter gives
        /// pfVar together with pfArray.
        /// </summary>
        public TParamFlags ParamFlags(int Index) {
            TParamFlags Result;
            Type p;
            ParameterInfo pi = this[Index];
            if (pi.IsOut)
                Result = TParamFlags.pfOut;
            else
                if (pi.ParameterType.IsByRef)
                    Result = TParamFlags.pfVar;
                else {
                    Attribute Attr;
                    if (Unit.FindAttribute(pi.ParameterType, Elrevia.Delphi.Units.System.GetClassReference(typeof(TConstantParamAttribute).TypeHandle), out Attr))
                        Result = TParamFlags.pfConst;
                    else
                        Result = default(TParamFlags);
                }
            p = pi.ParameterType;
            if (p.IsArray || p.IsByRef && (p.HasElementType && p.GetElementType().IsArray))
                Result |= TParamFlags.pfArray;
            return Result;
        }

        public string ParamName(int Index) {
            ParameterInfo pi = this[Index];
            return pi.Name;
        }

        public Type ParamType(int Index) {
            ParameterInfo pi = this[Index];
            // Passing the parameter itself as the attribute provider lets attributes on the
            // parameter change the mapped type.
            return Unit.UnderlyingRetTypeInfo(pi.ParameterType, pi as ICustomAttributeProvider);
        }

        public string ParamTypeName(int Index) {
            return Unit.DelphiTypeName(ParamType(Index));
        }

        /// <summary>
        /// A void return becomes null; any other return type is mapped using the attributes on the
        /// return value.
        /// </summary>
        public Type ResultType() {
            Type Result = null;
            if (IsMethodTypeInfo()) {
                Result = FMethodInfo.ReturnType;
                if (Result.Equals(typeof(void)))
                    Result = null;
                else
                    Result = Unit.UnderlyingRetTypeInfo(Result, FMethodInfo.ReturnTypeCustomAttributes);
            }
            else
                BadType();
            return Result;
        }

        public string ResultTypeName() {
            return Unit.DelphiTypeName(ResultType());
        }

        public string IntfUnit() {
            return UnitName();
        }

        /// <summary>
        /// Only interfaces carry a GUID; for any other type BadType throws before the empty GUID
        /// could be returned.
        /// </summary>
        public Guid Guid() {
            Guid Result = new Guid();
            if (FRetFromUnderlyingType.IsInterface) Result = FRetFromUnderlyingType.GUID; else BadType();
            return Result;
        }

        public string DynUnitName() {
            return UnitName();
        }

        /// <summary>
        /// The remaining members forward to TObjectHelper; because _TClass is an alias of
        /// ClassReference, the casts in the static ones do not change the value.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }

        public static string ClassName(ClassReference Self) {
            return TObjectHelper.ClassName((_TClass)Self);
        }

        public static bool ClassNameIs(ClassReference Self, [In] string Name) {
            return TObjectHelper.ClassNameIs((_TClass)Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static _TClass ClassParent(ClassReference Self) {
            return TObjectHelper.ClassParent((_TClass)Self);
        }

        public static Type ClassInfo(ClassReference Self) {
            return TObjectHelper.ClassInfo((_TClass)Self);
        }

        public static bool InheritsFrom(ClassReference Self, _TClass AClass) {
            return TObjectHelper.InheritsFrom((_TClass)Self, AClass);
        }

        public static MemberInfo MethodAddress(ClassReference Self, [In] string AName) {
            return TObjectHelper.MethodAddress((_TClass)Self, AName);
        }

        public static string MethodName(ClassReference Self, MemberInfo ACode) {
            return TObjectHelper.MethodName((_TClass)Self, ACode);
        }

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TTypeData() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    /// <summary>
    /// EPropertyTypeInfoIndexError derives from this class, so a handler for this class also
    /// catches bad parameter indexes.
    /// </summary>
    public class EPropertyTypeInfoError : EPropertyError {
        static EPropertyTypeInfoError() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public EPropertyTypeInfoError() {
        }

        public EPropertyTypeInfoError(string message) : base(message) {
        }

#pragma warning disable CA2229 // Implement serialization constructors
        public EPropertyTypeInfoError(string message, Exception innerException) : base(message, innerException) {
        }
#pragma warning restore CA2229 // Implement serialization constructors
    }

    public partial class EPropertyError : Exception {
        /// <summary>
        /// Returns the exception without throwing it; the caller must throw it, as BadIndex does.
        /// </summary>
        public static Exception CreateFmt(ClassReference Self, [In] string Msg, [In] params object[] Args) {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }

        public static Exception CreateHelp(ClassReference Self, [In] string Msg, int AHelpContext) {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }

        public static Exception CreateFmtHelp(ClassReference Self, [In] string Msg, [In] object[] Args, int AHelpContext) {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }

        public int HResult() {
            return ExceptionHelper.HResult(this);
        }

        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public _TClass ClassType() {
            return TObjectHelper.ClassType(this);
        }

        public static string ClassName(ClassReference Self) {
            return TObjectHelper.ClassName((_TClass)Self);
        }

        public static bool ClassNameIs(ClassReference Self, [In] string Name) {
            return TObjectHelper.ClassNameIs((_TClass)Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static _TClass ClassParent(ClassReference Self) {
            return TObjectHelper.ClassParent((_TClass)Self);
        }

        public static Type ClassInfo(ClassReference Self) {
            return TObjectHelper.ClassInfo((_TClass)Self);
        }

        public static bool InheritsFrom(ClassReference Self, _TClass AClass) {
            return TObjectHelper.InheritsFrom((_TClass)Self, AClass);
        }

        public static MemberInfo MethodAddress(ClassReference Self, [In] string AName) {
            return TObjectHelper.MethodAddress((_TClass)Self, AName);
        }

        public static string MethodName(ClassReference Self, MemberInfo ACode) {
            return TObjectHelper.MethodName((_TClass)Self, ACode);
        }

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static EPropertyError() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public EPropertyError() {
        }

        public EPropertyError(string message) : base(message) {
        }

#pragma warning disable CA2229 // Implement serialization constructors
        public EPropertyError(string message, Exception innerException) : base(message, innerException) {
        }
#pragma warning restore CA2229 // Implement serialization constructors
    }

    public partial class EPropertyTypeInfoIndexError : EPropertyTypeInfoError {
        /// <summary>
        /// Raised by TTypeData.BadIndex for parameter indexes that are out of range.
        /// </summary>
        static EPropertyTypeInfoIndexError() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public EPropertyTypeInfoIndexError() {
        }

        public EPropertyTypeInfoIndexError(string message) : base(message) {
        }

#pragma warning disable CA2229 // Implement serialization constructors
        public EPropertyTypeInfoIndexError(string message, Exception innerException) : base(message, innerException) {
        }
#pragma warning restore CA2229 // Implement serialization constructors
    }

    [
        CLSCompliant(false),
        ComVisible(false)
    ]
    public class TPropInfoHelper : TClassHelperBase {
        /// <summary>
        /// A property contributes its property type and an event its handler type; any other member
        /// goes to Unit.BadPropertyType with the member's name.
        /// </summary>
        public static Type TypeInfo(MemberInfo Self) {
            Type Result;
            if (Self is PropertyInfo)
                Result = (Self as PropertyInfo).PropertyType;
            else if (Self is EventInfo)
                    Result = (Self as EventInfo).EventHandlerType;
                else {
                    Unit.BadPropertyType(Self.Name);
                    Result = null;
                }
            // Mapping uses the member's own attributes, so two members of the same declared type
            // can map to different underlying types.
            Result = Unit.UnderlyingRetTypeInfo(Result, Self as ICustomAttributeProvider);
            return Result;
        }

        public static TTypeKind TypeKind(MemberInfo Self) {
            return TTypeInfoHelper.TypeKind(TypeInfo(Self));
        }

        /// <summary>
        /// Goes through TTypeInfoHelper.TypeData, so the result is cached under the mapped type and
        /// shared with every member that maps to it.
        /// </summary>
        public static TTypeData TypeData(MemberInfo Self) {
            return TTypeInfoHelper.TypeData(TypeInfo(Self));
        }

        public static Type PropType(MemberInfo Self) {
            return TypeInfo(Self);
        }

        /// <summary>
        /// These apply the static queries to FInstance; a FInstance that is not a MemberInfo is
        /// passed on as null.
        /// </summary>
        internal Type GetPropType() => PropType(FInstance as MemberInfo);
        internal TTypeData GetTypeData() => TypeData(FInstance as MemberInfo);
        internal TTypeKind GetTypeKind() => TypeKind(FInstance as MemberInfo);
        internal Type GetTypeInfo() => TypeInfo(FInstance as MemberInfo);
    }

    /// <summary>
    /// Like the other exception classes below, this derives from EPropertyError, so a single
    /// handler for that base class catches all of them.
    /// </summary>
    public class EPropertyConvertError : EPropertyError {
        static EPropertyConvertError() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public EPropertyConvertError() {
        }

        public EPropertyConvertError(string message) : base(message) {
        }

#pragma warning disable CA2229 // Implement serialization constructors
        public EPropertyConvertError(string message, Exception innerException) : base(message, innerException) {
        }
#pragma warning restore CA2229 // Implement serialization constructors
    }

    public class EEnumerationError : EPropertyError {
        static EEnumerationError() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public EEnumerationError() {
        }

        public EEnumerationError(string message) : base(message) {
        }

#pragma warning disable CA2229 // Implement serialization constructors
        public EEnumerationError(string message, Exception innerException) : base(message, innerException) {
        }
#pragma warning restore CA2229 // Implement serialization constructors
    }

    public class EPropReadOnly : EPropertyError {
        static EPropReadOnly() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public EPropReadOnly() {
        }

        public EPropReadOnly(string message) : base(message) {
        }

#pragma warning disable CA2229 // Implement serialization constructors
        public EPropReadOnly(string message, Exception innerException) : base(message, innerException) {
        }
#pragma warning restore CA2229 // Implement serialization constructors
    }

    public class EPropWriteOnly : EPropertyError {
        static EPropWriteOnly() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public EPropWriteOnly() {
        }

        public EPropWriteOnly(string message) : base(message) {
        }

#pragma warning disable CA2229 // Implement serialization constructors
        public EPropWriteOnly(string message, Exception innerException) : base(message, innerException) {
        }
#pragma warning restore CA2229 // Implement serialization constructors
    }
}
