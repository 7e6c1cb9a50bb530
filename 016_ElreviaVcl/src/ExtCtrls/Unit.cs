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

	public static void InitializeClassGroups()
	{
		Elrevia.Vcl.Classes.Unit.StartClassGroup(Elrevia.Vcl.Controls.TControl.gb.clb);
		Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(TTimer.iy.cnv, Elrevia.Vcl.Controls.TControl.gb.clb);
	}
}
