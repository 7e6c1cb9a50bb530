/*
 * A plain holder with two component references, Ignore and Result, and no logic of its own for
 * filling them. Its other members forward object and class queries to TObjectHelper. Instance
 * methods pass this, and static methods take a MetaClass Self and cast it to ClassReference, so
 * class-level queries need no instance. The static constructor makes the TopLevels unit initialize
 * before this type is used.
 */
using Elrevia.Delphi;
namespace Elrevia.Vcl.Design.TopLevels
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.ComponentModel.Design;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
	internal partial class TFindTopComponentData
    {
		/// <summary>
		/// Component reference stored by whoever uses this holder. Nothing here reads it.
		/// </summary>
		public Component Ignore;
		/// <summary>
		/// Component reference stored by whoever uses this holder. Nothing here writes it.
		/// </summary>
		public Component Result;
		/// <summary>
		/// Releases this instance through TObjectHelper.Free.
		/// </summary>
		public void Free()
		{
			global::Elrevia.Delphi.TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(global::Elrevia.Delphi.TClass))]
		public global::Elrevia.Delphi.ClassReference ClassType()
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// Class-level queries take the metaclass as Self instead of an instance and cast it to
		/// ClassReference before forwarding.
		/// </summary>
		public static string ClassName(MetaClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassName((global::Elrevia.Delphi.ClassReference)Self);
		}
		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
            return global::Elrevia.Delphi.TObjectHelper.ClassNameIs((global::Elrevia.Delphi.ClassReference)Self, Name);
		}
		[return: TAliasTypeAttribute(typeof(global::Elrevia.Delphi.TClass))]
		public static global::Elrevia.Delphi.ClassReference ClassParent(MetaClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassParent((global::Elrevia.Delphi.ClassReference)Self);
		}
		public static Type ClassInfo(MetaClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassInfo((global::Elrevia.Delphi.ClassReference)Self);
		}
		public static bool InheritsFrom(MetaClass Self, global::Elrevia.Delphi.ClassReference AClass)
		{
			return global::Elrevia.Delphi.TObjectHelper.InheritsFrom((global::Elrevia.Delphi.ClassReference)Self, AClass);
		}
		public static global::System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodAddress((global::Elrevia.Delphi.ClassReference)Self, AName);
		}
		public static string MethodName(MetaClass Self, global::System.Reflection.MemberInfo ACode)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodName((global::Elrevia.Delphi.ClassReference)Self, ACode);
		}
		/// <summary>
		/// Looks up a field by name on this instance through TObjectHelper.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		/// <summary>
		/// Hands the message, by reference, to TObjectHelper for dispatch on this instance.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			global::Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
        static TFindTopComponentData()
        {
            // Runs the TopLevels unit's class constructor first.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TopLevels.Unit).TypeHandle);
        }
        public TFindTopComponentData()
        {
        }
    }
}
