using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Delegates;
using Elrevia.Delphi.RtlConsts;
using Elrevia.Delphi.System;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Clipbrd;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Imaging.Jpeg;
using Elrevia.Vcl.WinUtils;

namespace Elrevia.Vcl.Menus
{
	internal partial class TMenuPopulator
	{
		/// <summary>
		/// Handle given to every item passed to AddIn, together with MenuRightToLeft.
		/// </summary>
		public uint FHandle;
		public bool MenuRightToLeft;
		/// <summary>
		/// Hands the item this populator's handle and right-to-left flag. It always returns false,
		/// whatever the item does.
		/// </summary>
		public bool AddIn(TMenuItem MenuItem)
		{
			MenuItem.a(FHandle, MenuRightToLeft);
			return false;
		}
		/// <summary>
		/// Free and the members below forward to TObjectHelper, so this class answers the usual
		/// object helper calls. The static forms take the instance as Self.
		/// </summary>
		public void Free() => Delphi.System.TObjectHelper.Free((object)this);
		[return: TAliasType(typeof(Delphi.System.TClass))]
		public Delphi.System.__na21253d601aa31a4612b438b ClassType() => Delphi.System.TObjectHelper.ClassType((object)this);
		public static string ClassName(TMenuPopulator.ib Self) => Delphi.System.TObjectHelper.ClassName(Self);
		public static bool ClassNameIs(TMenuPopulator.ib Self, [In] string Name) => Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
		[return: TAliasType(typeof(Delphi.System.TClass))]
		public static Delphi.System.__na21253d601aa31a4612b438b ClassParent(TMenuPopulator.ib Self) => Delphi.System.TObjectHelper.ClassParent(Self);
		public static Type ClassInfo(TMenuPopulator.ib Self) => Delphi.System.TObjectHelper.ClassInfo(Self);
		public static bool InheritsFrom(TMenuPopulator.ib Self, Delphi.System.__na21253d601aa31a4612b438b AClass) => Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
		public static MemberInfo MethodAddress(TMenuPopulator.ib Self, [In] string AName) => Delphi.System.TObjectHelper.MethodAddress(Self, AName);
		public static string MethodName(TMenuPopulator.ib Self, MemberInfo ACode) => Delphi.System.TObjectHelper.MethodName(Self, ACode);
		public object FieldAddress([In] string AName) => Delphi.System.TObjectHelper.FieldAddress((object)this, AName);
		public void Dispatch(ref object Message) => Delphi.System.TObjectHelper.Dispatch(this, ref Message);
	}

	internal partial class TMenuItemHolder
	{
		/// <summary>
		/// Stores the item as given. A null item is kept as null.
		/// </summary>
		public TMenuItemHolder(TMenuItem AValue) => Value = AValue;
		/// <summary>
		/// These forward to TObjectHelper like the other helper classes. The static members take
		/// the instance as Self.
		/// </summary>
		public void Free() => Delphi.System.TObjectHelper.Free((object)this);
		[return: TAliasType(typeof(Delphi.System.TClass))]
		public Delphi.System.__na21253d601aa31a4612b438b ClassType() => Delphi.System.TObjectHelper.ClassType((object)this);
		public static string ClassName(TMenuItemHolder.ic Self) => Delphi.System.TObjectHelper.ClassName(Self);
		public static bool ClassNameIs(TMenuItemHolder.ic Self, [In] string Name) => Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
		[return: TAliasType(typeof(Delphi.System.TClass))]
		public static Delphi.System.__na21253d601aa31a4612b438b ClassParent(TMenuItemHolder.ic Self) => Delphi.System.TObjectHelper.ClassParent(Self);
		public static Type ClassInfo(TMenuItemHolder.ic Self) => Delphi.System.TObjectHelper.ClassInfo(Self);
		public static bool InheritsFrom(TMenuItemHolder.ic Self, Delphi.System.__na21253d601aa31a4612b438b AClass) => Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
		public static MemberInfo MethodAddress(TMenuItemHolder.ic Self, [In] string AName) => Delphi.System.TObjectHelper.MethodAddress(Self, AName);
		public static string MethodName(TMenuItemHolder.ic Self, MemberInfo ACode) => Delphi.System.TObjectHelper.MethodName(Self, ACode);
		public object FieldAddress([In] string AName) => Delphi.System.TObjectHelper.FieldAddress((object)this, AName);
		public void Dispatch(ref object Message) => Delphi.System.TObjectHelper.Dispatch(this, ref Message);
	}
}
