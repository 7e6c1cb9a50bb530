/*
 * Sets up class-information objects for four standard-style action-bar parts: an add/remove item,
 * a customize popup, a button control and a drop-down button. Each constructor records the outer
 * type's handle and links FClassParent to the class information of its base class. The TXPStyle
 * types in Vcl.XPActnCtrls use the same four parent objects, so the standard and XP variants are
 * siblings under one parent. Each static constructor stores a new instance in a field and then
 * runs the outer type's class constructor. Each factory creates the outer type from an owner.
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
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.StdActnMenus")]
	public partial class TStandardAddRemoveItem : TCustomAddRemoveItem
	{
		#region Class Information
		/// <summary>
		/// TStandardAddRemoveItem's class information. Its parent ge is also the parent of
		/// TXPStyleAddRemoveItem.ck.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class bz : TCustomAddRemoveItem.bb
		{
			public bz() : base()
			{
				FInstanceTypeHandle = typeof(TStandardAddRemoveItem).TypeHandle;
				FClassParent = TCustomAddRemoveItem.bb.ge; // Class_ TCustomAddRemoveItem
			}

			/// <summary>
			/// Assigns hb before forcing TStandardAddRemoveItem's static initialization, so hb is
			/// already set when that runs.
			/// </summary>
			static bz()
			{
				hb = new TStandardAddRemoveItem.bz();
				RuntimeHelpers.RunClassConstructor(typeof(TStandardAddRemoveItem).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TStandardAddRemoveItem(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
	[TUnitName("Elrevia.Vcl.StdActnMenus")]
	public partial class TStandardCustomizePopup : TCustomizeActionToolBar
	{
		#region Class Information
		/// <summary>
		/// TStandardCustomizePopup's class information. It shares the parent gk with
		/// TXPStyleCustomizePopup.cj.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class ca : TCustomizeActionToolBar.bh
		{
			public ca() : base()
			{
				FInstanceTypeHandle = typeof(TStandardCustomizePopup).TypeHandle;
				FClassParent = TCustomizeActionToolBar.bh.gk; // Class_ TCustomizeActionToolBar
			}

			static ca()
			{
				hc = new TStandardCustomizePopup.ca();
				RuntimeHelpers.RunClassConstructor(typeof(TStandardCustomizePopup).TypeHandle);
			}

			/// <summary>
			/// Overrides the owner-based factory. Any handling of a null owner is up to the
			/// TStandardCustomizePopup constructor.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TStandardCustomizePopup(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
	[TUnitName("Elrevia.Vcl.StdActnMenus")]
	public partial class TStandardButtonControl : TCustomButtonControl
	{
		#region Class Information
		/// <summary>
		/// TStandardButtonControl's class information. It shares the parent ga with
		/// TXPStyleButton.ch.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class cb : TCustomButtonControl.ax
		{
			public cb() : base()
			{
				FInstanceTypeHandle = typeof(TStandardButtonControl).TypeHandle;
				FClassParent = TCustomButtonControl.ax.ga; // Class_ TCustomButtonControl
			}

			static cb()
			{
				hd = new TStandardButtonControl.cb();
				RuntimeHelpers.RunClassConstructor(typeof(TStandardButtonControl).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TStandardButtonControl(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
	[TUnitName("Elrevia.Vcl.StdActnMenus")]
	public partial class TStandardDropDownButton : TCustomDropDownButton
	{
		#region Class Information
		/// <summary>
		/// TStandardDropDownButton's class information. It shares the parent gs with
		/// TXPStyleDropDownBtn.ci.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class cc : TCustomDropDownButton.bp
		{
			public cc() : base()
			{
				FInstanceTypeHandle = typeof(TStandardDropDownButton).TypeHandle;
				FClassParent = TCustomDropDownButton.bp.gs; // Class_ TCustomDropDownButton
			}

			static cc()
			{
				he = new TStandardDropDownButton.cc();
				RuntimeHelpers.RunClassConstructor(typeof(TStandardDropDownButton).TypeHandle);
			}

			/// <summary>
			/// Returns the new TStandardDropDownButton as object. Callers cast it back.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object x = new TStandardDropDownButton(AOwner);
				return x;
			}
		}
		#endregion //Class Information.
	}
}
