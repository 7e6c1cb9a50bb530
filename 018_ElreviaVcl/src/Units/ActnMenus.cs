/*
 * Keeps the global state for action menus: the registered action-bar styles, a list of open menu
 * bars, the active menu and a window-procedure hook callback. RegisterActnBarStyle and
 * UnRegisterActnBarStyle create the shared style list in ActnMan on the first add and free it when
 * the last style is removed. AddMenuToList and RemoveMenuFromList manage MenuList in the same way.
 * CallWndHook inspects each hooked message, acts on a few of them and passes the call on through
 * CallNextHookEx. The static constructor runs its dependencies' class constructors, then
 * Initialize clears the hook handle, the menu list and the update callback.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Elrevia.Delphi;
using System.Resources;

namespace Elrevia.Vcl.Units
{
  public sealed partial class ActnMenus
  {
    #region Variables
    /// <summary>
    /// Called from CallWndHook for one message code, and only when it is non-null.
    /// </summary>
    public static TUpdateActnMenusProc UpdateActnMenusProc;
    /// <summary>
    /// The hook handle passed to CallNextHookEx; Initialize sets it to zero.
    /// </summary>
    internal static IntPtr MenuCallWndHook;
    internal static TList MenuList;
    /// <summary>
    /// CallWndHook closes this menu for one message code, but only if it is a popup menu.
    /// </summary>
    internal static TCustomActionMenuBar ActiveMenu;
    #endregion Variables
    #region Procedures
    #region RegisterActnBarStyle
    public static void RegisterActnBarStyle(TActionBarStyleEx AStyle)
    {
      // The shared list lives in ActnMan and is created here on the first registration.
      if (ActnMan.ActionBarStyles == null)
        ActnMan.ActionBarStyles = new TActionBarStyleList();
      // Styles are keyed by GetStyleName, so a style whose name is already present is ignored,
      // even if it is a different object.
      if (ActnMan.ActionBarStyles.IndexOf(AStyle.GetStyleName()) == -1)
        ActnMan.ActionBarStyles.AddObject(AStyle.GetStyleName(), AStyle);
    }
    #endregion RegisterActnBarStyle
    #region UnRegisterActnBarStyle
    public static void UnRegisterActnBarStyle(TActionBarStyleEx AStyle)
    {
      // Removal matches by object identity, not by name. ActionBarStyles must already exist, since
      // it is used without a null check.
      int Index = ActnMan.ActionBarStyles.IndexOfObject(AStyle);
      if (Index != -1)
        ActnMan.ActionBarStyles.Delete(Index);
      if (ActnMan.ActionBarStyles.Count == 0)
      {
        // A ref argument must be a variable of the parameter's exact type. The list is therefore
        // copied into an object local, freed, and the resulting null is cast back into the field.
        object __ref = ActnMan.ActionBarStyles; 
        SysUtils.FreeAndNil(ref __ref);
        ActnMan.ActionBarStyles = ((TActionBarStyleList)(__ref));
      }
    }
    #endregion UnRegisterActnBarStyle
    #endregion Procedures
    #region Functions
    #region GetShadow
    internal static bool GetShadow(TCustomActionPopupMenu Popup)
    {
      bool Result;
      LongBool Value = (LongBool)(-1);
      // FShadow is overwritten only on Windows 5.1 or later, and only when the system query
      // succeeds; in that case it becomes whether the returned value is nonzero. Otherwise the
      // initial -1 is never used and the popup's existing setting stands. Either way, the result
      // is read back through the Shadow property.
      if (SysUtils.CheckWin32Version(5, 1) && Windows.SystemParametersInfo(0x1024, 0, ref Value, 0) != false)
        Popup.FShadow = (uint)(int)Value != 0;
      Result = Popup.Shadow;
      return Result;
    }
    #endregion GetShadow
    #region CallWndHook
    [return: THandle]
    internal static IntPtr CallWndHook(int Code, [THandle]IntPtr wparam, [THandle]IntPtr lparam)
    {
      var Result = default(IntPtr);
      tagCWPSTRUCT Msg;
      // Marshal.PtrToStructure gives a managed copy of the structure, so edits that
      // ProcessWindowMessage makes to Msg do not reach the original message.
      Msg = ((tagCWPSTRUCT)(Marshal.PtrToStructure(lparam, typeof(tagCWPSTRUCT))));
      // Only Code 0 is acted on; any other code is just passed along the chain.
      if (Code == 0)
        switch (Msg.message)
        {
          case 0x0005:
          case 0x0221:
          case 0x0229:
            ProcessWindowMessage(ref Msg);
            break;
          case 0x0006:
            if (ActiveMenu is TCustomActionPopupMenu)
              ActiveMenu.CloseMenu();
            break;
          case 0x001A:
            if (UpdateActnMenusProc != null)
              UpdateActnMenusProc();
            break;
        }
      // CallNextHookEx runs on every path, so the other hooks in the chain still see each message
      // whether or not it was handled above.
      Result = Windows.CallNextHookEx(MenuCallWndHook, Code, wparam, lparam);
      return Result;
    }
    #endregion CallWndHook
    #endregion Functions
    #region AddMenuToList
    /// <summary>
    /// The list is created lazily, even when Menu is null. Null menus and menus already in the list
    /// are not added, so each menu appears at most once.
    /// </summary>
    internal static void AddMenuToList(TCustomActionMenuBar Menu)
    {
      if (MenuList == null)
        MenuList = new TList();
      if ((Menu != null) && (MenuList.IndexOf(Menu) == -1))
        MenuList.Add(Menu);
    }
    #endregion AddMenuToList
    #region RemoveMenuFromList
    internal static void RemoveMenuFromList(TCustomActionMenuBar Menu)
    {
      if (MenuList != null)
      {
        // Removing a menu that is not in the list has no effect.
        MenuList.Remove(Menu);
        // The list is freed once it is empty, and the next AddMenuToList recreates it.
        if (MenuList.Count == 0)
        {
          object __ref = MenuList; 
          SysUtils.FreeAndNil(ref __ref);
          MenuList = ((TList)(__ref));
        }
      }
    }
    #endregion RemoveMenuFromList
    #region Fields
    #region CallWindowHook
    /// <summary>
    /// Keeping the delegate in a static field stops the garbage collector from reclaiming it, which
    /// a callback handed to unmanaged code requires.
    /// </summary>
    internal static readonly TFNHookProc CallWindowHook = new TFNHookProc(CallWndHook);
    #endregion CallWindowHook
    #region ButtonStyles
    /// <summary>
    /// The entries of these readonly arrays can still be overwritten by code in this assembly,
    /// which would change them for every reader.
    /// </summary>
    internal static readonly ushort[] ButtonStyles = { 1, 3, 0 };
    #endregion ButtonStyles
    #region MouseStyles
    internal static readonly ushort[] MouseStyles = { 0, 4096 };
    #endregion MouseStyles
    #region PushStyles
    internal static readonly ushort[] PushStyles = { 0, 512 };
    #endregion PushStyles
    #endregion Fields
    #region Constructor
    /// <summary>
    /// Static field initializers, such as CallWindowHook, run before this body. Initialize, called
    /// last, then resets the hook state.
    /// </summary>
    static ActnMenus()
    {
      RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Messages).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Contnrs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Buttons).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Graphics).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Forms).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Controls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.ActnList).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ToolWin).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ExtCtrls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.StdCtrls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.Menus).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (StdActns).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (ActnMan).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (ActnCtrls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.Units.ShadowWnd).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Types).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Variants).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Dialogs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.Consts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.MMSystem).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.GraphUtil).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.CommCtrl).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.Units.ExtActns).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ListActns).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ActnColorMaps).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ImgList).TypeHandle);
      Initialize();
    }
    #endregion Constructor
    #region Initialize
    /// <summary>
    /// ActiveMenu is not reset here and keeps its default of null.
    /// </summary>
    public static void Initialize()
    {
      UpdateActnMenusProc = null;
      MenuCallWndHook = IntPtr.Zero;
      MenuList = null;
    }
    #endregion Initialize
  }
}
