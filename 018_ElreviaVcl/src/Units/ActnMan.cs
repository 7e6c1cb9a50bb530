/*
 * Holds shared state and helper routines for the action manager: designer notification, collecting
 * the actions of one category, comparing string-list names, and applying a color map to an action
 * bar's background and font. It also defines custom message identifiers, a default schedule text,
 * and the global style list and designer hook that other units read and write. The static
 * constructor runs its dependencies' class constructors, then Initialize clears the style list and
 * groups two class families with TControl. ActnMenus fills ActionBarStyles later through
 * RegisterActnBarStyle.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections.Generic;
using Elrevia.Delphi;
using System.Resources;

namespace Elrevia.Vcl.Units
{
  public sealed class ActnMan
  {
    /// <summary>
    /// The message identifiers are distinct but not consecutive, so a new identifier must not reuse
    /// any value listed here.
    /// </summary>
    public const ushort CM_ITEMSELECTED = 0xB402;
    public const ushort CM_ITEMCLICKED = 0xB403;
    public const ushort CM_ITEMKEYED = 0xB404;
    public const ushort CM_SCROLLCLICKED = 0xB406;
    public const ushort CM_RESETBAR = 0xB409;
    public const ushort CM_ENTERMENULOOP = 0xB410;
    public const ushort CM_ITEMDROPPOINT = 0xB411;
    #region Variables
    public static readonly TDragMode[] ControlDragMode = {
      TDragMode.dmManual, TDragMode.dmAutomatic
    };
    /// <summary>
    /// Combines the three change flags, so a test against this set matches a modify, a move or a
    /// delete.
    /// </summary>
    public const TChangesAllowedSet caAllChanges = TChangesAllowedSet.caModify |
      TChangesAllowedSet.caMove | TChangesAllowedSet.caDelete;
    /// <summary>
    /// CRLF-separated name=value lines for keys 0 through 25, whose values never decrease as the
    /// key grows. For example, key 6 maps to 17, and every key from 14 up maps to 31.
    /// </summary>
    public static readonly string cDefaultSchedule = "0=3\r\n" + "1=3\r\n" +
      "2=6\r\n" + "3=9\r\n" + "4=12\r\n" + "5=12\r\n" + "6=17\r\n" + "7=17\r\n" +
      "8=17\r\n" + "9=23\r\n" + "10=23\r\n" + "11=23\r\n" + "12=23\r\n" + "13=23\r\n" +
      "14=31\r\n" + "15=31\r\n" + "16=31\r\n" + "17=31\r\n" + "18=31\r\n" + "19=31\r\n" +
      "20=31\r\n" + "21=31\r\n" + "22=31\r\n" + "23=31\r\n" + "24=31\r\n" + "25=31\r\n";
    /// <summary>
    /// Stays null until a designer is assigned; NotifyDesigner does nothing while it is null.
    /// </summary>
    public static IActionBarDesigner ActionBarDesigner = null;
    public static TActionBarStyleList ActionBarStyles;
    public static string DefaultActnBarStyle;
    #endregion Variables
    #region LocalVariables
    internal static readonly int[] SepSize = { 0, 2 };
    internal static readonly TBrushStyle[] BrushStyle = { TBrushStyle.bsSolid,
      TBrushStyle.bsClear };
    #endregion LocalVariables
    #region Procedures
    #region NotifyDesigner
    public static void NotifyDesigner(TCustomActionBar ActionBar)
    {
      // A null ActionBar is still forwarded to Modified, while a non-null bar is forwarded only if
      // its Designable is true.
      if (ActionBarDesigner != null)
        if ((ActionBar == null) || (ActionBar.Designable == true))
          ActionBarDesigner.Modified(ActionBar);
    }
    #endregion NotifyDesigner
    #endregion Procedures
    #region Functions
    #region AddActions
    /// <summary>
    /// Appends every action in ActionList whose Category equals ACategory, ignoring case, to the
    /// end of Actions. It returns the new total length, not the number added. Example: Actions has
    /// 2 entries and the list has 5 actions, 3 of them matching. The array is grown to 7, filled to
    /// index 4, then trimmed to 5, and 5 is returned. With a null ActionList the array is left as
    /// it was, including null, and its length (or 0) is returned.
    /// </summary>
    internal static int AddActions(ref TContainedAction[] Actions,
      TCustomActionList ActionList, string ACategory)
    {
      int Count;
      int i = 0;
      Count = ((Actions != null) ? Actions.Length : 0);
      if (ActionList != null)
      {
        // Sizing for the worst case, where every action matches, lets the loop write without any
        // bounds checks; the resize at the end removes the unused slots.
        Array.Resize(ref Actions, Count + ActionList.ActionCount);
        for (i = 0; i <= ActionList.ActionCount - 1; i++)
        {
          string Category = ActionList.get_Actions(i).Category;
          int Compare = SysUtils.WideCompareText(Category, ACategory);
          if (Compare == 0)
          {
            Actions[Count] = ActionList.get_Actions(i);
            Count++;
          }
        }
        Array.Resize(ref Actions, Count);
      }
      return Count;
    }
    #endregion AddActions
    #region PrioritySort
    /// <summary>
    /// Compares only the name parts of the two entries, case-insensitively and as text, so a name
    /// of "10" sorts before "9". The result is negative, zero or positive in the usual comparer
    /// style.
    /// </summary>
    internal static int PrioritySort(TStringList List, int Index1, int Index2)
    {
      int Result;
      string Value1 = List.get_Names(Index1);
      string Value2 = List.get_Names(Index2);
      Result = SysUtils.WideCompareText(Value1, Value2);
      return Result;
    }
    #endregion PrioritySort
    #endregion Functions
    #region ColorProc
    internal static void ColorProc(TCustomActionBar ActionBar,
      TCustomActionBarColorMap Colors)
    {
      // Colors must be non-null whenever ActionBar is non-null, because its colors are read
      // without a check.
      if (ActionBar != null)
      {
        // Popup menus take MenuColor and every other bar takes Color.
        if (ActionBar is TCustomActionPopupMenu)
          ActionBar.Color = Colors.MenuColor;
        else
          ActionBar.Color = Colors.Color;
        // Invalidate is called only when a window handle already exists, so recoloring a bar does
        // not create its window.
        if (ActionBar.HandleAllocated())
          ActionBar.Invalidate();
      }
    }
    #endregion ColorProc
    #region FontColorProc
    internal static void FontColorProc(TCustomActionBar ActionBar,
      TCustomActionBarColorMap Colors)
    {
      // The assignment is skipped when the font already has the map's color, so an unchanged color
      // causes no property write.
      if ((ActionBar != null) && (ActionBar.Font.Color != Colors.FontColor))
        ActionBar.Font.Color = Colors.FontColor;
    }
    #endregion FontColorProc
    #region Initialize
    public static void Initialize()
    {
      // Any style already placed in ActionBarStyles before this line runs is dropped here,
      // including one added during the class constructors run above.
      ActionBarStyles = null;
      Classes.GroupDescendentsWith(typeof(TCustomActionBarColorMap),
        typeof(TControl));
      Classes.GroupDescendentsWith(typeof(TActionClient), typeof(TControl));
    }
    #endregion Initialize
    #region Constructor
    static ActnMan()
    {
      RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Variants).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Messages).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Forms).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Menus).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.ActnList).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Graphics).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ToolWin).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ImgList).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Controls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Buttons).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Types).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Dialogs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.CommCtrl).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Units.Math).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.GraphUtil).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.Themes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (ActnMenus).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.Consts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (ActnCtrls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Vcl.Units.ActnColorMaps).TypeHandle);
      Initialize();
    }
    #endregion Constructor
  }
}
