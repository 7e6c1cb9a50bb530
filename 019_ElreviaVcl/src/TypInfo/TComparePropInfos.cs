namespace Elrevia.Vcl.TypInfo {
    internal partial class TComparePropInfos : System.Collections.IComparer  {
        /// <summary>
        /// Ordinal-style comparison of names through WideCompareStr, so the result depends on case;
        /// both arguments must be MemberInfo, since anything else becomes null and fails at .Name.
        /// </summary>
        public int Compare(object A, object B) => Elrevia.Vcl.SysUtils.Unit.WideCompareStr((A as System.Reflection.MemberInfo).Name, (B as System.Reflection.MemberInfo).Name);
        public void Free() => Elrevia.Delphi.System.TObjectHelper.Free(this);
        [return: Elrevia.Delphi.System.TAliasType(typeof(Elrevia.Delphi.System.TClass))]
        public Elrevia.Delphi.System.__na21253d601aa31a4612b438b ClassType() => Elrevia.Delphi.System.TObjectHelper.ClassType(this);
        public static string ClassName(iz Self) => Elrevia.Delphi.System.TObjectHelper.ClassName(Self);
        public static bool ClassNameIs(iz Self, [System.Runtime.InteropServices.In] string Name) => Elrevia.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
        [return: Elrevia.Delphi.System.TAliasType(typeof(Elrevia.Delphi.System.TClass))]
        public static Elrevia.Delphi.System.__na21253d601aa31a4612b438b ClassParent(iz Self) => Elrevia.Delphi.System.TObjectHelper.ClassParent(Self);
        public static System.Type ClassInfo(iz Self) => Elrevia.Delphi.System.TObjectHelper.ClassInfo(Self);
        public static bool InheritsFrom(iz Self, Elrevia.Delphi.System.__na21253d601aa31a4612b438b AClass) => Elrevia.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
        public static System.Reflection.MemberInfo MethodAddress(iz Self, [System.Runtime.InteropServices.In] string AName) => Elrevia.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
        public static string MethodName(iz Self, System.Reflection.MemberInfo ACode) => Elrevia.Delphi.System.TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([System.Runtime.InteropServices.In] string AName) => Elrevia.Delphi.System.TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => Elrevia.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
        /// <summary>
        /// Like the other types here, it makes sure unit initialization has run before first use.
        /// </summary>
        static TComparePropInfos() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
}
