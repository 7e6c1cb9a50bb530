using Elrevia.Delphi.System;
namespace Elrevia.Vcl.Design.TopLevels
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.ComponentModel.Design;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
	internal partial class TFindTopComponentData
    {
		public Component Ignore;
		public Component Result;
		public void Free()
		{
			global::Elrevia.Delphi.System.TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(global::Elrevia.Delphi.System.TClass))]
		public global::Elrevia.Delphi.System.__na21253d601aa31a4612b438b ClassType()
		{
			return global::Elrevia.Delphi.System.TObjectHelper.ClassType(this);
		}
		public static string ClassName(ki Self)
		{
			return global::Elrevia.Delphi.System.TObjectHelper.ClassName((global::Elrevia.Delphi.System.__na21253d601aa31a4612b438b)Self);
		}
		public static bool ClassNameIs(ki Self, [In] string Name)
		{
            return global::Elrevia.Delphi.System.TObjectHelper.ClassNameIs((global::Elrevia.Delphi.System.__na21253d601aa31a4612b438b)Self, Name);
		}
		[return: TAliasTypeAttribute(typeof(global::Elrevia.Delphi.System.TClass))]
		public static global::Elrevia.Delphi.System.__na21253d601aa31a4612b438b ClassParent(ki Self)
		{
			return global::Elrevia.Delphi.System.TObjectHelper.ClassParent((global::Elrevia.Delphi.System.__na21253d601aa31a4612b438b)Self);
		}
		public static Type ClassInfo(ki Self)
		{
			return global::Elrevia.Delphi.System.TObjectHelper.ClassInfo((global::Elrevia.Delphi.System.__na21253d601aa31a4612b438b)Self);
		}
		public static bool InheritsFrom(ki Self, global::Elrevia.Delphi.System.__na21253d601aa31a4612b438b AClass)
		{
			return global::Elrevia.Delphi.System.TObjectHelper.InheritsFrom((global::Elrevia.Delphi.System.__na21253d601aa31a4612b438b)Self, AClass);
		}
		public static global::System.Reflection.MemberInfo MethodAddress(ki Self, [In] string AName)
		{
			return global::Elrevia.Delphi.System.TObjectHelper.MethodAddress((global::Elrevia.Delphi.System.__na21253d601aa31a4612b438b)Self, AName);
		}
		public static string MethodName(ki Self, global::System.Reflection.MemberInfo ACode)
		{
			return global::Elrevia.Delphi.System.TObjectHelper.MethodName((global::Elrevia.Delphi.System.__na21253d601aa31a4612b438b)Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return global::Elrevia.Delphi.System.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			global::Elrevia.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
		}
        static TFindTopComponentData()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TopLevels.Unit).TypeHandle);
        }
        public TFindTopComponentData()
        {
        }
    }
}
