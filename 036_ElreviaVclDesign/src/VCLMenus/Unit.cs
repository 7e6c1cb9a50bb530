namespace Elrevia.Vcl.Design.VCLMenus;

using Elrevia.Delphi;
using Elrevia.Delphi.Helpers;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignMenus;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Variants;

public class Unit
{
  /// <summary>
  /// Creates a wrapper for a designtime main menu
  /// </summary>
  public static Elrevia.Vcl.Design.DesignMenus.IMainMenu IMainMenuFor(TMainMenu AMenu)
  {
    // Each call makes a new wrapper, so two calls for the same menu give two separate objects.
    return new TMainMenuWrapper(AMenu);
  }
  /// <summary>
  /// Creates a wrapper for a designtime popup menu
  /// </summary>
  public static Elrevia.Vcl.Design.DesignMenus.IPopupMenu IPopupMenuFor(TPopupMenu AMenu)
  {
    return new TPopupMenuWrapper(AMenu);
  }
  /// <summary>
  /// Creates a wrapper for a designtime MenuItem
  /// </summary>
  public static Elrevia.Vcl.Design.DesignMenus.IMenuItem IMenuItemFor(TMenuItem AItem)
  {
    return new TMenuItemWrapper(AItem);
  }
  /// <summary>
  /// Creates a wrapper for a designtime items object of a MenuItem
  /// </summary>
  public static Elrevia.Vcl.Design.DesignMenus.IMenuItems IMenuItemsFor(TMenuItem AItem)
  {
    // This wraps the child items of AItem rather than AItem itself, unlike IMenuItemFor.
    return new TMenuItemsWrapper(AItem);
  }
}
