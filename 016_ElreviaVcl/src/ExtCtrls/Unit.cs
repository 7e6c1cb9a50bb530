namespace Elrevia.Vcl.ExtCtrls;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.Windows;

public partial class Unit
{
	/// <summary>
	/// Marks "no color chosen"; its value equals the entry mapped to clNameScrollBar in
	/// ColorNameMap, so a reverse lookup of this value yields that name.
	/// </summary>
	public const TColor NoColorSelected = (TColor)(-16777216);

	internal static bool UnitFlag;

	internal static TRect DefaultInsets;

	[TResourceKeyString]
	public const string clNameBlack = "Elrevia.Vcl.ExtCtrls:clNameBlack";

	[TResourceKeyString]
	public const string clNameMaroon = "Elrevia.Vcl.ExtCtrls:clNameMaroon";

	[TResourceKeyString]
	public const string clNameGreen = "Elrevia.Vcl.ExtCtrls:clNameGreen";

	[TResourceKeyString]
	public const string clNameOlive = "Elrevia.Vcl.ExtCtrls:clNameOlive";

	[TResourceKeyString]
	public const string clNameNavy = "Elrevia.Vcl.ExtCtrls:clNameNavy";

	[TResourceKeyString]
	public const string clNamePurple = "Elrevia.Vcl.ExtCtrls:clNamePurple";

	[TResourceKeyString]
	public const string clNameTeal = "Elrevia.Vcl.ExtCtrls:clNameTeal";

	[TResourceKeyString]
	public const string clNameGray = "Elrevia.Vcl.ExtCtrls:clNameGray";

	[TResourceKeyString]
	public const string clNameSilver = "Elrevia.Vcl.ExtCtrls:clNameSilver";

	[TResourceKeyString]
	public const string clNameRed = "Elrevia.Vcl.ExtCtrls:clNameRed";

	[TResourceKeyString]
	public const string clNameLime = "Elrevia.Vcl.ExtCtrls:clNameLime";

	[TResourceKeyString]
	public const string clNameYellow = "Elrevia.Vcl.ExtCtrls:clNameYellow";

	[TResourceKeyString]
	public const string clNameBlue = "Elrevia.Vcl.ExtCtrls:clNameBlue";

	[TResourceKeyString]
	public const string clNameFuchsia = "Elrevia.Vcl.ExtCtrls:clNameFuchsia";

	[TResourceKeyString]
	public const string clNameAqua = "Elrevia.Vcl.ExtCtrls:clNameAqua";

	[TResourceKeyString]
	public const string clNameWhite = "Elrevia.Vcl.ExtCtrls:clNameWhite";

	[TResourceKeyString]
	public const string clNameMoneyGreen = "Elrevia.Vcl.ExtCtrls:clNameMoneyGreen";

	[TResourceKeyString]
	public const string clNameSkyBlue = "Elrevia.Vcl.ExtCtrls:clNameSkyBlue";

	[TResourceKeyString]
	public const string clNameCream = "Elrevia.Vcl.ExtCtrls:clNameCream";

	[TResourceKeyString]
	public const string clNameMedGray = "Elrevia.Vcl.ExtCtrls:clNameMedGray";

	[TResourceKeyString]
	public const string clNameActiveBorder = "Elrevia.Vcl.ExtCtrls:clNameActiveBorder";

	[TResourceKeyString]
	public const string clNameActiveCaption = "Elrevia.Vcl.ExtCtrls:clNameActiveCaption";

	[TResourceKeyString]
	public const string clNameAppWorkSpace = "Elrevia.Vcl.ExtCtrls:clNameAppWorkSpace";

	[TResourceKeyString]
	public const string clNameBackground = "Elrevia.Vcl.ExtCtrls:clNameBackground";

	[TResourceKeyString]
	public const string clNameBtnFace = "Elrevia.Vcl.ExtCtrls:clNameBtnFace";

	[TResourceKeyString]
	public const string clNameBtnHighlight = "Elrevia.Vcl.ExtCtrls:clNameBtnHighlight";

	[TResourceKeyString]
	public const string clNameBtnShadow = "Elrevia.Vcl.ExtCtrls:clNameBtnShadow";

	[TResourceKeyString]
	public const string clNameBtnText = "Elrevia.Vcl.ExtCtrls:clNameBtnText";

	[TResourceKeyString]
	public const string clNameCaptionText = "Elrevia.Vcl.ExtCtrls:clNameCaptionText";

	[TResourceKeyString]
	public const string clNameDefault = "Elrevia.Vcl.ExtCtrls:clNameDefault";

	[TResourceKeyString]
	public const string clNameGrayText = "Elrevia.Vcl.ExtCtrls:clNameGrayText";

	[TResourceKeyString]
	public const string clNameHighlight = "Elrevia.Vcl.ExtCtrls:clNameHighlight";

	[TResourceKeyString]
	public const string clNameHighlightText = "Elrevia.Vcl.ExtCtrls:clNameHighlightText";

	[TResourceKeyString]
	public const string clNameInactiveBorder = "Elrevia.Vcl.ExtCtrls:clNameInactiveBorder";

	[TResourceKeyString]
	public const string clNameInactiveCaption = "Elrevia.Vcl.ExtCtrls:clNameInactiveCaption";

	[TResourceKeyString]
	public const string clNameInactiveCaptionText = "Elrevia.Vcl.ExtCtrls:clNameInactiveCaptionText";

	[TResourceKeyString]
	public const string clNameInfoBk = "Elrevia.Vcl.ExtCtrls:clNameInfoBk";

	[TResourceKeyString]
	public const string clNameInfoText = "Elrevia.Vcl.ExtCtrls:clNameInfoText";

	[TResourceKeyString]
	public const string clNameMenu = "Elrevia.Vcl.ExtCtrls:clNameMenu";

	[TResourceKeyString]
	public const string clNameMenuText = "Elrevia.Vcl.ExtCtrls:clNameMenuText";

	[TResourceKeyString]
	public const string clNameNone = "Elrevia.Vcl.ExtCtrls:clNameNone";

	[TResourceKeyString]
	public const string clNameScrollBar = "Elrevia.Vcl.ExtCtrls:clNameScrollBar";

	[TResourceKeyString]
	public const string clName3DDkShadow = "Elrevia.Vcl.ExtCtrls:clName3DDkShadow";

	[TResourceKeyString]
	public const string clName3DLight = "Elrevia.Vcl.ExtCtrls:clName3DLight";

	[TResourceKeyString]
	public const string clNameWindow = "Elrevia.Vcl.ExtCtrls:clNameWindow";

	[TResourceKeyString]
	public const string clNameWindowFrame = "Elrevia.Vcl.ExtCtrls:clNameWindowFrame";

	[TResourceKeyString]
	public const string clNameWindowText = "Elrevia.Vcl.ExtCtrls:clNameWindowText";

	internal static readonly TIdentMapEntry[] ColorNameMap;

	static Unit()
	{
		UnitFlag = false;
		TRect insets = new TRect();
		// Default insets leave 11 pixels on the left and 2 on the other sides.
		insets.Left = 11;
		insets.Top = 2;
		insets.Right = 2;
		insets.Bottom = 2;
		DefaultInsets = insets;

		// Each name is resolved from its resource key when the map is built, so the table holds
		// whatever text the resources return at class load.
		TIdentMapEntry MakeEntry(int value, string key)
		{
			TIdentMapEntry entry = new TIdentMapEntry();
			entry.Value = value;
			entry.Name = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Unit), key);
			return entry;
		}

		// The size of 47 must match the entries below; adding a color needs both the array length
		// and a new index.
		TIdentMapEntry[] map = new TIdentMapEntry[47];
		map[0] = MakeEntry(0, clNameBlack);
		map[1] = MakeEntry(128, clNameMaroon);
		map[2] = MakeEntry(32768, clNameGreen);
		map[3] = MakeEntry(32896, clNameOlive);
		map[4] = MakeEntry(8388608, clNameNavy);
		map[5] = MakeEntry(8388736, clNamePurple);
		map[6] = MakeEntry(8421376, clNameTeal);
		map[7] = MakeEntry(8421504, clNameGray);
		map[8] = MakeEntry(12632256, clNameSilver);
		map[9] = MakeEntry(255, clNameRed);
		map[10] = MakeEntry(65280, clNameLime);
		map[11] = MakeEntry(65535, clNameYellow);
		map[12] = MakeEntry(16711680, clNameBlue);
		map[13] = MakeEntry(16711935, clNameFuchsia);
		map[14] = MakeEntry(16776960, clNameAqua);
		map[15] = MakeEntry(16777215, clNameWhite);
		map[16] = MakeEntry(12639424, clNameMoneyGreen);
		map[17] = MakeEntry(15780518, clNameSkyBlue);
		map[18] = MakeEntry(15793151, clNameCream);
		map[19] = MakeEntry(10789024, clNameMedGray);
		map[20] = MakeEntry(-16777206, clNameActiveBorder);
		map[21] = MakeEntry(-16777214, clNameActiveCaption);
		map[22] = MakeEntry(-16777204, clNameAppWorkSpace);
		map[23] = MakeEntry(-16777215, clNameBackground);
		map[24] = MakeEntry(-16777201, clNameBtnFace);
		map[25] = MakeEntry(-16777196, clNameBtnHighlight);
		map[26] = MakeEntry(-16777200, clNameBtnShadow);
		map[27] = MakeEntry(-16777198, clNameBtnText);
		map[28] = MakeEntry(-16777207, clNameCaptionText);
		map[29] = MakeEntry(536870912, clNameDefault);
		map[30] = MakeEntry(-16777199, clNameGrayText);
		map[31] = MakeEntry(-16777203, clNameHighlight);
		map[32] = MakeEntry(-16777202, clNameHighlightText);
		map[33] = MakeEntry(-16777205, clNameInactiveBorder);
		map[34] = MakeEntry(-16777213, clNameInactiveCaption);
		map[35] = MakeEntry(-16777197, clNameInactiveCaptionText);
		map[36] = MakeEntry(-16777192, clNameInfoBk);
		map[37] = MakeEntry(-16777193, clNameInfoText);
		map[38] = MakeEntry(-16777212, clNameMenu);
		map[39] = MakeEntry(-16777209, clNameMenuText);
		map[40] = MakeEntry(536870911, clNameNone);
		map[41] = MakeEntry(-16777216, clNameScrollBar);
		map[42] = MakeEntry(-16777195, clName3DDkShadow);
		map[43] = MakeEntry(-16777194, clName3DLight);
		map[44] = MakeEntry(-16777211, clNameWindow);
		map[45] = MakeEntry(-16777210, clNameWindowFrame);
		map[46] = MakeEntry(-16777208, clNameWindowText);
		ColorNameMap = map;

		// Runs the class constructors of every used unit first so their static state exists before
		// class groups are set up below.
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
		// Must run last, after the dependent units are initialised.
		InitializeClassGroups();
	}

	/// <summary>
	/// Forces a window handle on every page of the notebook; a null notebook or one with no pages
	/// is a no-op.
	/// </summary>
	public static void NotebookHandlesNeeded(TNotebook Notebook)
	{
		TPage Page;
		int lastIndex;
		int index;
		if (Notebook != null)
		{
			{
				index = 0;
				lastIndex = Notebook.awm.Count - 1;
				if (lastIndex >= index)
					do
					{
						// Each item is cast with "as", so a non-page item gives null and fails on
						// the next call.
						Page = Notebook.awm.get_Items(index) as TPage;
						// Alignment is held off while the handle is created; the finally block
						// re-enables it even when HandleNeeded throws.
						Page.DisableAlign();
						try
						{
							Page.HandleNeeded();
							// Clears bit 16 of ControlState once the page has a handle.
							Page.ControlState = (TControlState)(ushort)((ushort)Page.ControlState & ~16);
						}
						finally
						{Page.EnableAlign();}
					}
					while (lastIndex != index++);
			}
		}
	}

	internal static TDockPos CreateDockPos(Elrevia.Vcl.Controls.TControl control, bool isBreak, bool visible, [In] TPoint pos, int width, int height, TDockPos parent, [In] TRect insets, int rowCount)
	{
		TDockPos Result = new();
		Result.Control = control;
		Result.Insets = insets;
		Result.Visible = visible;
		Result.Break = isBreak;
		Result.Pos = pos;
		Result.Width = width;
		Result.Height = height;
		Result.RowCount = rowCount;
		// Temp fields start as copies of the real layout values, with TempRow reset to 1.
		Result.TempRow = 1;
		Result.TempBreak = isBreak;
		Result.TempPos = pos;
		Result.TempWidth = width;
		Result.Parent = parent;
		Result.SubItem = null;
		return Result;
	}

	/// <summary>
	/// Walks the SubItem chain from dockPos, removing each node from list and freeing it; SubItem
	/// is read before Free so the walk survives the release.
	/// </summary>
	internal static void FreeDockPos(Elrevia.Vcl.Classes.TList list, TDockPos dockPos)
	{
		TDockPos current;
		if (dockPos != null)
			do
			{
				current = dockPos;
				list.Remove(dockPos);
				dockPos = dockPos.SubItem;
				current.Free();
			}
			while (dockPos != null);
	}

	/// <summary>
	/// Grows rect outward by each inset; negative insets shrink it instead.
	/// </summary>
	internal static void InflateByInsets(ref TRect rect, [In] TRect insets)
	{
		rect.Left = rect.Left - insets.Left;
		rect.Top = rect.Top - insets.Top;
		rect.Right = rect.Right + insets.Right;
		rect.Bottom = rect.Bottom + insets.Bottom;
	}

	internal static TColor ContrastTextColor(TColor color, Elrevia.Vcl.Windows.TOwnerDrawState state)
	{
		TColor result;
		// Any one RGB channel above 192 (bytes 0, 8 and 16 bits up) counts as light and gets black
		// text; e.g. 0x00C0FFC0 has green 255, so the result is 0.
		if (((byte)(int)color > 192 || (byte)((int)color >> 8) > 192) || (byte)((int)color >> 16) > 192)
			result = (TColor)0;
		else
			if (((int)state & 1) != 0)
				result = (TColor)16777215;
			else
				result = color;
		return result;
	}

	public static void InitializeClassGroups()
	{
		Elrevia.Vcl.Classes.Unit.StartClassGroup(Elrevia.Vcl.Controls.TControl.gb.clb);
		Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(TTimer.iy.cnv, Elrevia.Vcl.Controls.TControl.gb.clb);
	}
}
