/*
 * Gives TMessageBase the object-level services of a Delphi-style base class by forwarding each one
 * to TObjectHelper. Instance methods pass the object itself, while the static class-level methods
 * pass a TMessageBase.TInstance cast to TClassReference. The conversion methods have the member
 * shapes of System.IConvertible, but they report TypeCode.Object and otherwise throw through
 * Invalid, so a message can never become a scalar, a string or another type. The static
 * constructor runs the class constructor of Elrevia.Vcl.Messages.Unit first, so that unit's static
 * setup is finished before any TMessageBase member executes.
 */
namespace Elrevia.Vcl.Messages {

    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using TClassReference = Elrevia.Delphi.ClassReference;

    public partial class TMessageBase {
        
        /// <summary>
        /// Throws a plain Exception whose text is the SInvalidTypeConversion resource string loaded
        /// from the SysConst unit. Every To... method below calls it, so none of them returns
        /// normally.
        /// </summary>
        protected internal void Invalid() {
            throw ((Exception)new Exception((Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SInvalidTypeConversion"))));
        }
        
        /// <summary>
        /// Reports TypeCode.Object, so code that switches on the type code treats a message as a
        /// reference object rather than as a primitive.
        /// </summary>
        public System.TypeCode GetTypeCode() {
            System.TypeCode __result = default(System.TypeCode);
            __result = System.TypeCode.Object;
            return __result;
        }
        
        /// <summary>
        /// As in every To... conversion here, the default stored in __result is never returned
        /// because Invalid throws first, and Provider is not read.
        /// </summary>
        public bool ToBoolean(IFormatProvider Provider) {
            bool __result = default(bool);
            Invalid();
            return __result;
        }
        
        public byte ToByte(IFormatProvider Provider) {
            byte __result = default(byte);
            Invalid();
            return __result;
        }
        
        public char ToChar(IFormatProvider Provider) {
            char __result = default(char);
            Invalid();
            return __result;
        }
        
        public System.DateTime ToDateTime(IFormatProvider Provider) {
            System.DateTime __result = default(System.DateTime);
            Invalid();
            return __result;
        }
        
        public decimal ToDecimal(IFormatProvider Provider) {
            decimal __result = default(decimal);
            Invalid();
            return __result;
        }
        
        public double ToDouble(IFormatProvider Provider) {
            double __result = default(double);
            Invalid();
            return __result;
        }
        
        public System.Int16 ToInt16(IFormatProvider Provider) {
            System.Int16 __result = default(System.Int16);
            Invalid();
            return __result;
        }
        
        public int ToInt32(IFormatProvider Provider) {
            int __result = default(int);
            Invalid();
            return __result;
        }
        
        public long ToInt64(IFormatProvider Provider) {
            long __result = default(long);
            Invalid();
            return __result;
        }
        
        public sbyte ToSByte(IFormatProvider Provider) {
            sbyte __result = default(sbyte);
            Invalid();
            return __result;
        }
        
        public float ToSingle(IFormatProvider Provider) {
            float __result = default(float);
            Invalid();
            return __result;
        }
        
        /// <summary>
        /// Unlike the value-type conversions, __result starts as the empty string, but Invalid
        /// still throws before anything is returned.
        /// </summary>
        public string ToString(IFormatProvider Provider) {
            string __result = "";
            Invalid();
            return __result;
        }
        
        /// <summary>
        /// The parameter ToType shares the method's name. Whatever type is requested, the call ends
        /// in Invalid's exception.
        /// </summary>
        public object ToType(Type ToType, IFormatProvider Provider) {
            object __result = default(object);
            Invalid();
            return __result;
        }
        
        public ushort ToUInt16(IFormatProvider Provider) {
            ushort __result = default(ushort);
            Invalid();
            return __result;
        }
        
        public uint ToUInt32(IFormatProvider Provider) {
            uint __result = default(uint);
            Invalid();
            return __result;
        }
        
        public ulong ToUInt64(IFormatProvider Provider) {
            ulong __result = default(ulong);
            Invalid();
            return __result;
        }
        
        public void Free() {
            TObjectHelper.Free((this as object));
        }
        
        [return : TAliasTypeAttribute(typeof(TClass))]
        public TClassReference ClassType() {
            return TObjectHelper.ClassType((this as object));
        }
        
        /// <summary>
        /// The class-level methods are static and take the TInstance form of the class as Self.
        /// Each one casts Self to TClassReference, so TObjectHelper answers for the class rather
        /// than for an instance.
        /// </summary>
        public static string ClassName(TMessageBase.TInstance Self) {
            return TObjectHelper.ClassName((TClassReference)Self);
        }
        
        public static bool ClassNameIs(TMessageBase.TInstance Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs((TClassReference)Self, Name);
        }
        
        [return : TAliasTypeAttribute(typeof(TClass))]
        public static TClassReference ClassParent(TMessageBase.TInstance Self) {
            return TObjectHelper.ClassParent((TClassReference)Self);
        }
        
        public static System.Type ClassInfo(TMessageBase.TInstance Self) {
            return TObjectHelper.ClassInfo((TClassReference)Self);
        }
        
        public static bool InheritsFrom(TMessageBase.TInstance Self, TClassReference AClass) {
            return TObjectHelper.InheritsFrom((TClassReference)Self, AClass);
        }
        
        /// <summary>
        /// MethodAddress and MethodName are lookups in opposite directions. This one goes from a
        /// name to a MemberInfo, and MethodName goes from a MemberInfo back to a name;
        /// TObjectHelper resolves both on the class reference.
        /// </summary>
        public static MemberInfo MethodAddress(TMessageBase.TInstance Self, [In()] string AName) {
            return TObjectHelper.MethodAddress((TClassReference)Self, AName);
        }
        
        public static string MethodName(TMessageBase.TInstance Self, MemberInfo ACode) {
            return TObjectHelper.MethodName((TClassReference)Self, ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress((this as object), AName);
        }
        
        /// <summary>
        /// Message is passed by ref, so whatever TObjectHelper.Dispatch stores in it reaches the
        /// caller.
        /// </summary>
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch((this as object), ref Message);
        }
        
        /// <summary>
        /// Running Elrevia.Vcl.Messages.Unit's class constructor here makes its static
        /// initialization complete before the first use of any TMessageBase member.
        /// </summary>
        static TMessageBase() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
        }
    }
}
