/*
 * Menu helpers. TMenuPopulator appends menu items to a single native menu handle, and
 * TMenuItemHolder wraps one TMenuItem. Set FHandle and MenuRightToLeft before calling AddIn,
 * because each call passes both of them unchanged to TMenuItem.AppendTo. Both classes also expose
 * object-helper members that forward to Delphi.TObjectHelper with the instance or with Self.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.WinUtils;

namespace Elrevia.Vcl.Menus
{
	internal partial class TMenuPopulator
	{
		/// <summary>
		/// Native menu handle that receives each appended item; AddIn reads it on every call, so
		/// changing it sends later items to another menu.
		/// </summary>
		public uint FHandle;
		/// <summary>
		/// Right-to-left flag passed with every item to AppendTo.
		/// </summary>
		public bool MenuRightToLeft;
		/// <summary>
		/// Appends the item with the current handle and flag, then returns false whatever AppendTo
		/// did.
		/// </summary>
		public bool AddIn(TMenuItem MenuItem)
		{
			MenuItem.AppendTo(FHandle, MenuRightToLeft);
			return false;
		}
		/// <summary>
		/// This and the members below forward to Delphi.TObjectHelper, passing this instance, or
		/// Self for the static ones.
		/// </summary>
		public void Free() => Delphi.TObjectHelper.Free((object)this);
		[return: TAliasType(typeof(Delphi.TClass))]
		public Delphi.ClassReference ClassType() => Delphi.TObjectHelper.ClassType((object)this);
		public static string ClassName(TMenuPopulator.ib Self) => Delphi.TObjectHelper.ClassName(Self);
		public static bool ClassNameIs(TMenuPopulator.ib Self, [In] string Name) => Delphi.TObjectHelper.ClassNameIs(Self, Name);
		[return: TAliasType(typeof(Delphi.TClass))]
		public static Delphi.ClassReference ClassParent(TMenuPopulator.ib Self) => Delphi.TObjectHelper.ClassParent(Self);
		public static Type ClassInfo(TMenuPopulator.ib Self) => Delphi.TObjectHelper.ClassInfo(Self);
		public static bool InheritsFrom(TMenuPopulator.ib Self, Delphi.ClassReference AClass) => Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		public static MemberInfo MethodAddress(TMenuPopulator.ib Self, [In] string AName) => Delphi.TObjectHelper.MethodAddress(Self, AName);
		public static string MethodName(TMenuPopulator.ib Self, MemberInfo ACode) => Delphi.TObjectHelper.MethodName(Self, ACode);
		public object FieldAddress([In] string AName) => Delphi.TObjectHelper.FieldAddress((object)this, AName);
		public void Dispatch(ref object Message) => Delphi.TObjectHelper.Dispatch(this, ref Message);
	}

	internal partial class TMenuItemHolder
	{
		/// <summary>
		/// Keeps the given item in Value so holders can be created per item.
		/// </summary>
		public TMenuItemHolder(TMenuItem AValue) => Value = AValue;
		/// <summary>
		/// Forwards to Delphi.TObjectHelper in the same way as the TMenuPopulator members above.
		/// </summary>
		public void Free() => Delphi.TObjectHelper.Free((object)this);
		[return: TAliasType(typeof(Delphi.TClass))]
		public Delphi.ClassReference ClassType() => Delphi.TObjectHelper.ClassType((object)this);
		public static string ClassName(TMenuItemHolder.ic Self) => Delphi.TObjectHelper.ClassName(Self);
		public static bool ClassNameIs(TMenuItemHolder.ic Self, [In] string Name) => Delphi.TObjectHelper.ClassNameIs(Self, Name);
		[return: TAliasType(typeof(Delphi.TClass))]
		public static Delphi.ClassReference ClassParent(TMenuItemHolder.ic Self) => Delphi.TObjectHelper.ClassParent(Self);
		public static Type ClassInfo(TMenuItemHolder.ic Self) => Delphi.TObjectHelper.ClassInfo(Self);
		public static bool InheritsFrom(TMenuItemHolder.ic Self, Delphi.ClassReference AClass) => Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		public static MemberInfo MethodAddress(TMenuItemHolder.ic Self, [In] string AName) => Delphi.TObjectHelper.MethodAddress(Self, AName);
		public static string MethodName(TMenuItemHolder.ic Self, MemberInfo ACode) => Delphi.TObjectHelper.MethodName(Self, ACode);
		public object FieldAddress([In] string AName) => Delphi.TObjectHelper.FieldAddress((object)this, AName);
		public void Dispatch(ref object Message) => Delphi.TObjectHelper.Dispatch(this, ref Message);
	}
}
