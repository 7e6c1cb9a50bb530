using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.ListActns;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.Classes;
namespace Elrevia.Vcl.ActnMan
{
	public partial class Unit
	{
		
		public readonly static TDragMode[] ControlDragMode = {TDragMode.dmManual, TDragMode.dmAutomatic}
		;
		public const ushort CM_ITEMSELECTED = 46082;
		public const ushort CM_ITEMCLICKED = 46083;
		public const ushort CM_ITEMKEYED = 46084;
		public const ushort CM_SCROLLCLICKED = 46086;
		public const ushort CM_RESETBAR = 46089;
		public const ushort CM_ENTERMENULOOP = 46096;
		public const ushort CM_ITEMDROPPOINT = 46097;
		/// <summary>
		/// Each line maps a number to a number. The text is kept exactly as it stands.
		/// </summary>
		public readonly static string cDefaultSchedule = "0=3\r\n1=3\r\n2=6\r\n3=9\r\n4=12\r\n5=12\r\n6=17\r\n7=17\r\n8=17\r\n9=23\r\n10=23\r\n11=23\r\n12=23\r\n13=23\r\n14=31\r\n15=31\r\n16=31\r\n17=31\r\n18=31\r\n19=31\r\n20=31\r\n21=31\r\n22=31\r\n23=31\r\n24=31\r\n25=31\r\n"
		;
		public const TChangesAllowedSet caAllChanges = TChangesAllowedSet.caModify | TChangesAllowedSet.caMove | TChangesAllowedSet.caDelete;
		public static IActionBarDesigner ActionBarDesigner;
		public static TActionBarStyleList ActionBarStyles;
		public static string DefaultActnBarStyle;
		internal static readonly int[] cOffsetValues = {0, 2}
		;
		internal static readonly TBrushStyle[] cBrushStyles = {TBrushStyle.bsSolid, TBrushStyle.bsClear}
		;
		
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ToolWin.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommCtrl.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.GraphUtil.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			nc();
		}
		
		/// <summary>
		/// Does nothing when no designer is registered.
		/// </summary>
		public static void NotifyDesigner(TCustomActionBar ActionBar)
		{
			// The designer is told about a change only for a null bar or a bar whose Designable is
			// true.
			if (!object.ReferenceEquals(ActionBarDesigner, null)) if (object.ReferenceEquals(ActionBar, null) || ActionBar?.Designable == true) ActionBarDesigner.Modified(ActionBar);
		}
		
		/// <summary>
		/// Appends every action in actionList whose category matches, ignoring case, to the end of
		/// actions and returns the new length. The array is first grown by the full action count,
		/// then cut back to what was used. For example, 2 existing entries plus 5 actions of which
		/// 3 match gives 7 and then 5. With a null actionList the array is left as it is and its
		/// current length is returned; a null array counts as 0.
		/// </summary>
		internal static int AddCategoryActions(ref TContainedAction[] actions, TCustomActionList actionList, string category)
		{
			int count = actions is null ? 0 : actions.Length;
			if (!object.ReferenceEquals(actionList, null)) {
				System.Array.Resize(ref actions, count + actionList.ActionCount);
				for (int index = 0; index < actionList.ActionCount; index++) {
					if (Elrevia.Vcl.Units.SysUtils.WideCompareText(actionList[index].Category, category) == 0) {
						actions[count] = actionList[index];
						count++;
					}
				}
				System.Array.Resize(ref actions, count);
			}
			return count;
		}
		
		internal static int CompareNames(TStringList list, int index1, int index2)
		{
			return Elrevia.Vcl.Units.SysUtils.WideCompareText(list.get_Names(index1), list.get_Names(index2));
		}
		
		internal static void UpdateBarColor(TCustomActionBar actionBar, TCustomActionBarColorMap colorMap)
		{
			if (!object.ReferenceEquals(actionBar, null)) {
				// Popup menus take the map's menu colour and other bars take its main colour. The
				// bar is repainted only once it has a window handle.
				if (actionBar is TCustomActionPopupMenu) actionBar.Color = colorMap.MenuColor; else actionBar.Color = colorMap.Color;
				if (actionBar.HandleAllocated()) actionBar.Invalidate();
			}
		}
		
		internal static void UpdateBarFontColor(TCustomActionBar actionBar, TCustomActionBarColorMap colorMap)
		{
			// The font colour is set only when it differs, which avoids a needless change on every
			// call.
			if (!object.ReferenceEquals(actionBar, null) && actionBar.Font.Color != colorMap.FontColor) actionBar.Font.Color = colorMap.FontColor;
		}
		
		/// <summary>
		/// Clears the style list at start-up, so the first RegisterActnBarStyle call creates it.
		/// </summary>
		public static void nc()
		{
			ActionBarStyles = null;
			Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(TCustomActionBarColorMap.bd.kp, TControl.gb.clb);
			Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(TActionClient.al.jy, TControl.gb.clb);
		}
	}
}
