// Moved from the CustomizeDlg constants file (VclActnBand.12.82405057.Consts.cs), which held it
// beside the customize dialog's classes: the standard style, which waits for its controls.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.CustomizeDlg;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.ActnColorMaps;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.StdActnMenus;
using Elrevia.Vcl.ListActns;
using Elrevia.Vcl.BandActn;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ImgList;
namespace Elrevia.Vcl.StdStyleActnCtrls
{
	public class TStandardStyleActionBars : TActionBarStyleEx
	{
		[return: Elrevia.Delphi.TAliasType(typeof(TCustomColorMapClass))]
		public override TCustomActionBarColorMap.bd GetColorMapClass(TCustomActionBar ActionBar) => TStandardColorMap.cf.lq;
		
		[return: Elrevia.Delphi.TAliasType(typeof(TCustomActionControlClass))]
		public override TCustomActionControl.aw GetControlClass(TCustomActionBar ActionBar, TActionClientItem AnItem)
		{
			// Toolbars get drop-down buttons for items that have children, combo controls for list
			// actions and plain buttons for everything else. Main menu bars get menu buttons.
			if (ActionBar is TCustomActionToolBar) if (AnItem.HasItems) return TStandardDropDownButton.cq.mb; else if (AnItem.Action is TStaticListAction || AnItem.Action is TVirtualListAction) return TCustomComboControl.cc.ln; else return TStandardButtonControl.cp.ma; else if (ActionBar is TCustomActionMainMenuBar) return TStandardMenuButton.cj.lu; else if (ActionBar is TCustomizeActionToolBar) {
				TCustomizeActionToolBar customizeBar = (TCustomizeActionToolBar)ActionBar;
				// On a customise toolbar, items under the root menu's AdditionalItem get add and
				// remove items. All other items get ordinary menu items, including every item when
				// there is no root menu.
				if (customizeBar.RootMenu is null || !object.Equals(AnItem.ParentItem, (customizeBar.RootMenu as TCustomizeActionToolBar).AdditionalItem)) return TStandardMenuItem.ci.lt; else return TStandardAddRemoveItem.cn.ly;
			} else if (ActionBar is TCustomActionPopupMenu) return TStandardMenuItem.ci.lt; else return TStandardButtonControl.cp.ma;
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(TCustomPopupClass))]
		public override TCustomActionPopupMenu.TPopupMenuClass GetPopupClass(TCustomActionBar ActionBar)
		{
			// Toolbars use the customise popup and all other bars use the standard menu popup.
			if (ActionBar is TCustomActionToolBar) return TStandardCustomizePopup.co.lz; else return TStandardMenuPopup.cm.lx;
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(TCustomAddRemoveItemClass))]
		public override TCustomAddRemoveItem.bp GetAddRemoveItemClass(TCustomActionBar ActionBar) => TStandardAddRemoveItem.cn.ly;
		
		/// <summary>
		/// This name is the key used when the style is registered, so it must be unique among
		/// styles.
		/// </summary>
		public override string GetStyleName() => "Standard";
		
		[return: Elrevia.Delphi.TAliasType(typeof(TCustomToolScrollBtnClass))]
		public override TCustomToolScrollBtn.bq GetScrollBtnClass() => TStandardToolScrollBtn.ck.lv;
		
		static TStandardStyleActionBars() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		
		public TStandardStyleActionBars() : base()
		{
		}
	}
}
