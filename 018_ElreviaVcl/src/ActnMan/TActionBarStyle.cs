/*
 * Abstract base for named action bar styles. Subclasses supply GetStyleName, and the other members
 * forward TObject-style operations to TObjectHelper: freeing, class name and parent lookup,
 * inheritance tests, method and field lookup, and message dispatch. Instance members pass this,
 * and static ones pass their Self argument.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using System;
using System.Reflection;

namespace Elrevia.Vcl.ActnMan
{
	public abstract partial class TActionBarStyle
	{
		/// <summary>
		/// Each concrete style returns its own name here.
		/// </summary>
		public abstract string GetStyleName();

		public void Free() => TObjectHelper.Free(this);

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType() => TObjectHelper.ClassType(this);

		public static string ClassName(TActionBarStyle.av Self) => TObjectHelper.ClassName(Self);

		public static bool ClassNameIs(TActionBarStyle.av Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(TActionBarStyle.av Self) => TObjectHelper.ClassParent(Self);

		public static Type ClassInfo(TActionBarStyle.av Self) => TObjectHelper.ClassInfo(Self);

		public static bool InheritsFrom(TActionBarStyle.av Self, [TAliasType(typeof(TClass))] ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);

		public static MemberInfo MethodAddress(TActionBarStyle.av Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);

		public static string MethodName(TActionBarStyle.av Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);

		public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

		public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

		/// <summary>
		/// Runs the ActnMan unit's class constructor before any member of this type is used.
		/// </summary>
		static TActionBarStyle()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMan.Unit).TypeHandle);
		}

		public TActionBarStyle()
		{
		}
	}
}
