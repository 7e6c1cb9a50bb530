using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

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
		/// <summary>
		/// Creates the style list on first use. Styles are keyed by GetStyleName, so a second style
		/// with a name already registered is silently ignored, even if it is a different object.
		/// </summary>
		public static void RegisterActnBarStyle(TActionBarStyleEx AStyle)
		{
			if (object.ReferenceEquals(Elrevia.Vcl.ActnMan.Unit.ActionBarStyles, null)) Elrevia.Vcl.ActnMan.Unit.ActionBarStyles = new Elrevia.Vcl.ActnMan.TActionBarStyleList();
			if (Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.IndexOf(AStyle.GetStyleName()) == -1) Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.AddObject(AStyle.GetStyleName(), (object)AStyle);
		}
		
		/// <summary>
		/// Looks the style up by object, not by name, so a style that was skipped at registration
		/// because of a duplicate name is not found here. When the list becomes empty it is freed
		/// and set to null. The list must already exist: nothing here checks ActionBarStyles for
		/// null.
		/// </summary>
		public static void UnRegisterActnBarStyle(TActionBarStyleEx AStyle)
		{
			int index = Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.IndexOfObject((object)AStyle);
			if (index != -1) Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.Delete(index);
			if (Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.Count == 0) {
				object styles = Elrevia.Vcl.ActnMan.Unit.ActionBarStyles as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref styles);
				Elrevia.Vcl.ActnMan.Unit.ActionBarStyles = styles as Elrevia.Vcl.ActnMan.TActionBarStyleList;
			}
		}
	}
}
