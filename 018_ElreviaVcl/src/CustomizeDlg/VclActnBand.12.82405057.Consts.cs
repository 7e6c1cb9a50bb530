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
namespace Elrevia.Vcl.CustomizeDlg
{
	internal class TActionSeparatorDragObject : TActionItemDragObject
	{
		internal TCustomizeFrm FCustomizeFrm;
		/// <summary>
		/// After the base finish, the separator bar item held by the form is freed and the field is
		/// set to null, whether or not the drop was accepted.
		/// </summary>
		protected internal override void Finished(object Target, int X, int Y, bool Accepted)
		{
			base.Finished(Target, X, Y, Accepted);
			object separatorItem = FCustomizeFrm.jp as object;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref separatorItem);
			FCustomizeFrm.jp = separatorItem as TActionBarItem;
		}
		
		public TActionSeparatorDragObject(TCustomizeFrm CustomizeFrm, TActionClientItem Client) : base()
		{
			FCustomizeFrm = CustomizeFrm;
			ClientItem = Client;
		}
		
		static TActionSeparatorDragObject() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
}
namespace Elrevia.Vcl.BandActn
{
	public partial class TCustomizeActionBars : TAction
	{
		internal TCustomActionManager FActionManager;
		/// <summary>
		/// The dialog is created and owned here and marked as a subcomponent. Its name is built
		/// from its class name starting at index 2.
		/// </summary>
		public TCustomizeActionBars(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			base.Caption = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SCustomize");
			a = new TCustomizeDlg(this);
			TCustomizeDlg dialog = a;
			string className = TCustomizeDlg.ClassName((object)Elrevia.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)a) as TCustomizeDlg.df);
			int startIndex = 2;
			string lengthSource = TCustomizeDlg.ClassName((object)Elrevia.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)a) as TCustomizeDlg.df);
			dialog.Name = Elrevia.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(className, startIndex, lengthSource?.Length ?? 0);
			a.SetSubComponent(true);
		}
		
		/// <summary>
		/// When the dialog has no action manager yet, the ActionManager property is used first and
		/// the owning action list second, but only if that list is a TCustomActionManager. Once
		/// set, it is not replaced on later runs.
		/// </summary>
		public override void ExecuteTarget(object Target)
		{
			if (object.ReferenceEquals(a.ActionManager, null)) if (!object.ReferenceEquals(FActionManager, null)) a.ActionManager = FActionManager; else a.ActionManager = base.ActionList as TCustomActionManager;
			a.Show();
		}
		
		/// <summary>
		/// The action applies when it belongs to an action manager or has one assigned directly.
		/// </summary>
		public override bool HandlesTarget(object Target)
		{
			return ((base.ActionList is TCustomActionManager) || !object.ReferenceEquals(ActionManager, null));
		}
		
		[System.ComponentModel.Browsable(true)]
		public TCustomActionManager ActionManager
		{
			get => FActionManager;
			set => FActionManager = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		public TCustomizeDlg CustomizeDlg
		{
			get => a;
		}
		static TCustomizeActionBars() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
}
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
		public override TCustomActionPopupMenu.ba GetPopupClass(TCustomActionBar ActionBar)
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
namespace Elrevia.Vcl.ActnMenus
{
	public partial class Unit
	{
		/// <summary>
		/// The delegate is kept in a static readonly field so the same instance stays reachable for
		/// as long as the hook may be called.
		/// </summary>
		internal readonly static Elrevia.Vcl.Windows.TFNHookProc FHookProc = new Elrevia.Vcl.Windows.TFNHookProc(CallWndHook);
		public static TUpdateActnMenusProc UpdateActnMenusProc;
		internal static uint FHookHandle;
		internal static TMenuList FMenuList;
		internal static TCustomActionMenuBar FActiveMenu;
		internal readonly static ushort[] FlagValues1 = {((ushort)1), ((ushort)3), ((ushort)0)}
		;
		internal readonly static ushort[] FlagValues2 = {((ushort)0), ((ushort)4096)}
		;
		internal readonly static ushort[] FlagValues3 = {((ushort)0), ((ushort)512)}
		;
		
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Contnrs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ToolWin.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMan.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ShadowWnd.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.MMSystem.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.GraphUtil.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommCtrl.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtActns.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ListActns.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			nj();
		}
		
		/// <summary>
		/// Hook procedure for window messages sent to a window; it has the shape of a Windows
		/// call-window hook. It reads the message record that lParam points to and reacts to a few
		/// message numbers. It always forwards the call to CallNextHookEx with the stored
		/// FHookHandle, so other hooks in the chain still see every message, whatever this hook
		/// did.
		/// </summary>
		internal static int CallWndHook(int code, int wParam, int lParam)
		{
			v hookMessage;
			// lParam is taken as a pointer to a tagCWPSTRUCT and copied into a managed struct
			// before the code is checked. The cast to int limits the pointer to 32 bits.
			hookMessage.Msg = (Elrevia.Vcl.Windows.tagCWPSTRUCT)Marshal.PtrToStructure((System.IntPtr)lParam, typeof(Elrevia.Vcl.Windows.tagCWPSTRUCT));
			// Messages are handled only when code is 0. Any other code skips straight to the
			// forwarding call below.
			if (code == 0) {
				switch (hookMessage.Msg.message) {
					// Messages 5 and 553 both go to the same handler, a, which gets the copied
					// message record by reference.
					case 5:
					case 553:
						a(ref hookMessage);
						break;
					// On message 6 only a popup menu is closed. If the active menu is a main menu
					// bar, or there is none, nothing happens here.
					case 6:
						if (FActiveMenu is TCustomActionPopupMenu)
							FActiveMenu.CloseMenu();
						break;
					// Message 26 runs the menu update callback if one has been assigned. With no
					// callback it does nothing.
					case 26:
						if (!object.ReferenceEquals(UpdateActnMenusProc, null)) UpdateActnMenusProc.Invoke();
						break;
				}
			}
			return Elrevia.Vcl.Windows.Unit.CallNextHookEx(FHookHandle, code, wParam, lParam);
		}
		
		/// <summary>
		/// Creates the shared menu list on first use. A null menu or one that is already listed is
		/// not added, so each menu appears at most once.
		/// </summary>
		internal static void AddMenuToList(TCustomActionMenuBar menu)
		{
			if (object.ReferenceEquals(FMenuList, null)) FMenuList = new TMenuList();
			if (!object.ReferenceEquals(menu, null) && FMenuList.IndexOf((object)menu) == -1) FMenuList.Add(menu);
		}
		
		/// <summary>
		/// Frees the list and sets it back to null once the last menu is removed, so AddMenuToList
		/// must recreate it later. Calling this with no list does nothing.
		/// </summary>
		internal static void RemoveMenuFromList(TCustomActionMenuBar menu)
		{
			if (!object.ReferenceEquals(FMenuList, null)) {
				FMenuList.Remove((object)menu);
				if (FMenuList.Count == 0) {
					object menuList = FMenuList as object;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref menuList);
					FMenuList = menuList as TMenuList;
				}
			}
		}
		
		/// <summary>
		/// Resets the hook state and menu list at unit start-up. No hook handle is held until one
		/// is stored in FHookHandle.
		/// </summary>
		public static void nj()
		{
			UpdateActnMenusProc = null;
			FHookHandle = 0;
			FMenuList = null;
		}
	}
}
