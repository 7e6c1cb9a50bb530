/*
 * Orders MemberInfo objects by their Name through SysUtils.WideCompareStr, for use wherever a
 * non-generic IComparer is accepted. The ordering therefore follows WideCompareStr's comparison of
 * the two names.
 */
namespace Elrevia.Vcl.TypInfo {
    internal partial class TComparePropInfos : System.Collections.IComparer  {
        /// <summary>
        /// Both arguments must be MemberInfo instances. Anything else becomes null through the
        /// as-cast, and reading Name on it then throws a NullReferenceException. Two members with
        /// equal names compare the same as WideCompareStr does for equal strings.
        /// </summary>
        public int Compare(object A, object B) => Elrevia.Vcl.Units.SysUtils.WideCompareStr((A as System.Reflection.MemberInfo).Name, (B as System.Reflection.MemberInfo).Name);
        /// <summary>
        /// These members only forward to TObjectHelper, and the static ones pass their Self
        /// argument through unchanged.
        /// </summary>
        public void Free() => Elrevia.Delphi.TObjectHelper.Free(this);
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType() => Elrevia.Delphi.TObjectHelper.ClassType(this);
        public static string ClassName(iz Self) => Elrevia.Delphi.TObjectHelper.ClassName(Self);
        public static bool ClassNameIs(iz Self, [System.Runtime.InteropServices.In] string Name) => Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(iz Self) => Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        public static System.Type ClassInfo(iz Self) => Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        public static bool InheritsFrom(iz Self, Elrevia.Delphi.ClassReference AClass) => Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        public static System.Reflection.MemberInfo MethodAddress(iz Self, [System.Runtime.InteropServices.In] string AName) => Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        public static string MethodName(iz Self, System.Reflection.MemberInfo ACode) => Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([System.Runtime.InteropServices.In] string AName) => Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        /// <summary>
        /// Runs the class constructor of Unit before this type is first used.
        /// </summary>
        static TComparePropInfos() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
}
