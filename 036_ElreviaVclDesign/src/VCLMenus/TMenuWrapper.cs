/*
 * Exposes a TMenu through the IMenu interface. The menu is fixed at construction and read back in
 * three ways: as Menu, as a plain Component from GetComponent, and as an IMenuItems view that
 * Unit.IMenuItemsFor builds from its Items. The other members pass object-level work to
 * TObjectHelper, using either this instance or an explicit metaclass: freeing, class identity and
 * parent, lookups by name, and message dispatch.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignMenus;
using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.Design.VCLMenus
{
	public partial class TMenuWrapper : IMenu
	{
		/// <summary>
		/// Assigned only by the constructor and never replaced, so Menu, GetComponent and Items all
		/// act on the same menu.
		/// </summary>
		internal TMenu FMenu;

		protected internal TMenu Menu => FMenu;

		/// <summary>
		/// Hands back the wrapped menu itself, typed as a Component, for callers that work with
		/// components rather than menus.
		/// </summary>
		protected internal global::System.ComponentModel.Component GetComponent()
		{
			global::System.ComponentModel.Component result = default;
			result = Menu;
			return result;
		}

		public TMenuWrapper(TMenu AMenu)
		{
			FMenu = AMenu;
		}

		// PUBLIC METHODS

		public IMenuItems Items()
		{
			IMenuItems result = default;
			// The view is obtained from Unit.IMenuItemsFor on each call rather than stored in the
			// wrapper.
			result = Unit.IMenuItemsFor(Menu.Items);
			return result;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			ClassReference result = default;
			result = TObjectHelper.ClassType(this);
			return result;
		}

		/// <summary>
		/// The static members take the class as Self instead of using an instance, so they answer
		/// for a class with no object at hand.
		/// </summary>
		public static string ClassName(MetaClass Self)
		{
			string result = default;
			result = TObjectHelper.ClassName(Self);
			return result;
		}

		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			bool result = default;
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(MetaClass Self)
		{
			ClassReference result = default;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}

		public static global::System.Type ClassInfo(MetaClass Self)
		{
			global::System.Type result = default;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
		{
			bool result = default;
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			MemberInfo result = default;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		public static string MethodName(MetaClass Self, MemberInfo ACode)
		{
			string result = default;
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		public object FieldAddress([In] string AName)
		{
			object result = default;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
