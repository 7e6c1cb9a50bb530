/*
 * Sets up class-information objects for TCustomActionPopupMenuEx, TPopupActionBar and
 * TMenuItemAction. Each nested class stores its outer type's handle in FInstanceTypeHandle and
 * points FClassParent at the class-information object of the outer type's base class, so following
 * FClassParent walks the same chain as the inheritance. Its static constructor builds one
 * instance, stores it, and then makes sure the outer type's static initialization has run. Each
 * __n44d8890f883820620ec58307 method creates a new instance of the outer type from its arguments,
 * so callers holding only the class-information object can still create the object.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.CustomizeDlg;
using Elrevia.Vcl.ActnColorMaps;
using Elrevia.Vcl.XPActnCtrls;
using Elrevia.Vcl.XPStyleActnCtrls;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ActnPopup")]
	public partial class TCustomActionPopupMenuEx : TXPStylePopupMenu
	{
		#region Class Information
		/// <summary>
		/// Class-information object for TCustomActionPopupMenuEx. Its parent is the object that
		/// TXPStylePopupMenu.cf's static constructor stores in hh.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class cn : TXPStylePopupMenu.cf
		{
			public cn() : base()
			{
				FInstanceTypeHandle = typeof(TCustomActionPopupMenuEx).TypeHandle;
				FClassParent = TXPStylePopupMenu.cf.hh; // Class_ TXPStylePopupMenu
			}

			/// <summary>
			/// The order matters. The new cn's constructor reads FClassParent before
			/// RunClassConstructor is called on TCustomActionPopupMenuEx. RunClassConstructor does
			/// nothing if that type's static constructor has already run.
			/// </summary>
			static cn()
			{
				hp = new TCustomActionPopupMenuEx.cn();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomActionPopupMenuEx).TypeHandle);
			}

			/// <summary>
			/// Overrides the owner-based factory. The result is typed as object, so callers must
			/// cast it to TCustomActionPopupMenuEx.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TCustomActionPopupMenuEx(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
	[TUnitName("Elrevia.Vcl.ActnPopup")]
	public partial class TPopupActionBar : TPopupMenu
	{
		#region Class Information
		/// <summary>
		/// Class-information object for TPopupActionBar. Its parent is taken from TPopupMenu's
		/// class information through its Instance member, not through a two-letter field.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class co : TPopupMenu.__ne245b52842d0394e2aab1438
		{
			public co() : base()
			{
				FInstanceTypeHandle = typeof(TPopupActionBar).TypeHandle;
				FClassParent = TPopupMenu.__ne245b52842d0394e2aab1438.Instance;
			}

			/// <summary>
			/// Stores a new co in hq before running TPopupActionBar's class constructor, the same
			/// order as in cn.
			/// </summary>
			static co()
			{
				hq = new TPopupActionBar.co();
				RuntimeHelpers.RunClassConstructor(typeof(TPopupActionBar).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TPopupActionBar(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
	internal partial class TMenuItemAction : TCustomAction
	{
		#region Class Information
		/// <summary>
		/// Class-information object for the internal TMenuItemAction. Its parent link is
		/// TCustomAction.MetaTCustomAction.Instance.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class cp : TCustomAction.MetaTCustomAction
		{
			public cp() : base()
			{
				FInstanceTypeHandle = typeof(TMenuItemAction).TypeHandle;
				FClassParent = TCustomAction.MetaTCustomAction.Instance;
			}

			static cp()
			{
				hr = new TMenuItemAction.cp();
				RuntimeHelpers.RunClassConstructor(typeof(TMenuItemAction).TypeHandle);
			}

			/// <summary>
			/// Declared virtual, not override, because its signature adds a TMenuItem. Both
			/// arguments go straight to the two-argument TMenuItemAction constructor.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner, TMenuItem AMenuItem)
			{
				object x = new TMenuItemAction(AOwner, AMenuItem);
				return x;
			}
		}
		#endregion //Class Information.
	}
}
