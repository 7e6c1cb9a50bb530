/*
 * Sets up class-information objects for eight XP-style action-bar parts: a menu item, a menu
 * button, a popup menu, an expand button, a button, a drop-down button, a customize popup, an
 * add/remove item and a tool scroll button. Each constructor records the outer type's handle and
 * links FClassParent to the class-information object of the outer type's base class. Each static
 * constructor stores a new instance in a field and then runs the outer type's class constructor.
 * Each factory builds the outer type from an owner and returns it as object. The object stored in
 * hh by TXPStylePopupMenu.cf is read by TCustomActionPopupMenuEx.cn in Vcl.ActnPopup as its own
 * parent, so that chain goes through this file.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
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
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.XPActnCtrls")]
	public partial class TXPStyleMenuItem : TCustomMenuItem
	{
		#region Class Information
		/// <summary>
		/// TXPStyleMenuItem's class information, placed under TCustomMenuItem's parent object fy.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class cd : TCustomMenuItem.av
		{
			public cd() : base()
			{
				FInstanceTypeHandle = typeof(TXPStyleMenuItem).TypeHandle;
				FClassParent = TCustomMenuItem.av.fy; // Class_ TCustomMenuItem
			}

			/// <summary>
			/// The new cd reads fy in its constructor before TXPStyleMenuItem's static
			/// initialization is forced. RunClassConstructor does nothing if that has already run.
			/// </summary>
			static cd()
			{
				hf = new TXPStyleMenuItem.cd();
				RuntimeHelpers.RunClassConstructor(typeof(TXPStyleMenuItem).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TXPStyleMenuItem(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
	[TUnitName("Elrevia.Vcl.XPActnCtrls")]
	public partial class TXPStyleMenuButton : TCustomMenuButton
	{
		#region Class Information
		/// <summary>
		/// TXPStyleMenuButton's class information, placed under TCustomMenuButton's parent object
		/// fz.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class ce : TCustomMenuButton.aw
		{
			public ce() : base()
			{
				FInstanceTypeHandle = typeof(TXPStyleMenuButton).TypeHandle;
				FClassParent = TCustomMenuButton.aw.fz; // Class_ TCustomMenuButton
			}

			static ce()
			{
				hg = new TXPStyleMenuButton.ce();
				RuntimeHelpers.RunClassConstructor(typeof(TXPStyleMenuButton).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TXPStyleMenuButton(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
	[TUnitName("Elrevia.Vcl.XPActnCtrls")]
	public partial class TXPStylePopupMenu : TCustomActionPopupMenu
	{
		#region Class Information
		/// <summary>
		/// TXPStylePopupMenu's class information. Its instance, stored in hh below, is itself used
		/// as a parent by TCustomActionPopupMenuEx.cn.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class cf : TCustomActionPopupMenu.bk
		{
			public cf() : base()
			{
				FInstanceTypeHandle = typeof(TXPStylePopupMenu).TypeHandle;
				FClassParent = TCustomActionPopupMenu.bk.gn; // Class_ TCustomActionPopupMenu
			}

			/// <summary>
			/// hh must be assigned here before TCustomActionPopupMenuEx.cn's constructor reads it.
			/// If it were read while still unassigned, that class would get an empty parent link.
			/// </summary>
			static cf()
			{
				hh = new TXPStylePopupMenu.cf();
				RuntimeHelpers.RunClassConstructor(typeof(TXPStylePopupMenu).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TXPStylePopupMenu(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
	[TUnitName("Elrevia.Vcl.XPActnCtrls")]
	public partial class TXPStyleExpandBtn : TCustomMenuExpandBtn
	{
		#region Class Information
		/// <summary>
		/// TXPStyleExpandBtn's class information, placed under TCustomMenuExpandBtn's parent object
		/// gb.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class cg : TCustomMenuExpandBtn.ay
		{
			public cg() : base()
			{
				FInstanceTypeHandle = typeof(TXPStyleExpandBtn).TypeHandle;
				FClassParent = TCustomMenuExpandBtn.ay.gb; // Class_ TCustomMenuExpandBtn
			}

			static cg()
			{
				hi = new TXPStyleExpandBtn.cg();
				RuntimeHelpers.RunClassConstructor(typeof(TXPStyleExpandBtn).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TXPStyleExpandBtn(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
	[TUnitName("Elrevia.Vcl.XPActnCtrls")]
	public partial class TXPStyleButton : TCustomButtonControl
	{
		#region Class Information
		/// <summary>
		/// TXPStyleButton's class information. It shares the parent ga with
		/// TStandardButtonControl.cb.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class ch : TCustomButtonControl.ax
		{
			public ch() : base()
			{
				FInstanceTypeHandle = typeof(TXPStyleButton).TypeHandle;
				FClassParent = TCustomButtonControl.ax.ga; // Class_ TCustomButtonControl
			}

			static ch()
			{
				hj = new TXPStyleButton.ch();
				RuntimeHelpers.RunClassConstructor(typeof(TXPStyleButton).TypeHandle);
			}

			/// <summary>
			/// Builds a TXPStyleButton. Because of the shared parent, the standard and XP buttons
			/// differ only in the outer type created here.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TXPStyleButton(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
	[TUnitName("Elrevia.Vcl.XPActnCtrls")]
	public partial class TXPStyleDropDownBtn : TCustomDropDownButton
	{
		#region Class Information
		/// <summary>
		/// TXPStyleDropDownBtn's class information. It shares the parent gs with
		/// TStandardDropDownButton.cc.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class ci : TCustomDropDownButton.bp
		{
			public ci() : base()
			{
				FInstanceTypeHandle = typeof(TXPStyleDropDownBtn).TypeHandle;
				FClassParent = TCustomDropDownButton.bp.gs; // Class_ TCustomDropDownButton
			}

			static ci()
			{
				hk = new TXPStyleDropDownBtn.ci();
				RuntimeHelpers.RunClassConstructor(typeof(TXPStyleDropDownBtn).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TXPStyleDropDownBtn(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
	[TUnitName("Elrevia.Vcl.XPActnCtrls")]
	public partial class TXPStyleCustomizePopup : TCustomizeActionToolBar
	{
		#region Class Information
		/// <summary>
		/// TXPStyleCustomizePopup's class information. It shares the parent gk with
		/// TStandardCustomizePopup.ca.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class cj : TCustomizeActionToolBar.bh
		{
			public cj() : base()
			{
				FInstanceTypeHandle = typeof(TXPStyleCustomizePopup).TypeHandle;
				FClassParent = TCustomizeActionToolBar.bh.gk; // Class_ TCustomizeActionToolBar
			}

			static cj()
			{
				hl = new TXPStyleCustomizePopup.cj();
				RuntimeHelpers.RunClassConstructor(typeof(TXPStyleCustomizePopup).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TXPStyleCustomizePopup(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
	[TUnitName("Elrevia.Vcl.XPActnCtrls")]
	public partial class TXPStyleAddRemoveItem : TCustomAddRemoveItem
	{
		#region Class Information
		/// <summary>
		/// TXPStyleAddRemoveItem's class information. It shares the parent ge with
		/// TStandardAddRemoveItem.bz.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class ck : TCustomAddRemoveItem.bb
		{
			public ck() : base()
			{
				FInstanceTypeHandle = typeof(TXPStyleAddRemoveItem).TypeHandle;
				FClassParent = TCustomAddRemoveItem.bb.ge; // Class_ TCustomAddRemoveItem
			}

			static ck()
			{
				hm = new TXPStyleAddRemoveItem.ck();
				RuntimeHelpers.RunClassConstructor(typeof(TXPStyleAddRemoveItem).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TXPStyleAddRemoveItem(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
	[TUnitName("Elrevia.Vcl.XPActnCtrls")]
	public partial class TXPStyleToolScrollBtn : TCustomToolScrollBtn
	{
		#region Class Information
		/// <summary>
		/// TXPStyleToolScrollBtn's class information, placed under TCustomToolScrollBtn's parent
		/// object gf.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class cl : TCustomToolScrollBtn.bc
		{
			public cl() : base()
			{
				FInstanceTypeHandle = typeof(TXPStyleToolScrollBtn).TypeHandle;
				FClassParent = TCustomToolScrollBtn.bc.gf; // Class_ TCustomToolScrollBtn
			}

			static cl()
			{
				hn = new TXPStyleToolScrollBtn.cl();
				RuntimeHelpers.RunClassConstructor(typeof(TXPStyleToolScrollBtn).TypeHandle);
			}

			/// <summary>
			/// Overrides the owner-based factory. The new TXPStyleToolScrollBtn is returned as
			/// object and must be cast by the caller.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TXPStyleToolScrollBtn(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
}
