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
	internal static TRect DefaultInsets = MakeDefaultInsets();

	private static TRect MakeDefaultInsets()
	{
		TRect insets = new TRect();
		// Default insets leave 11 pixels on the left and 2 on the other sides.
		insets.Left = 11;
		insets.Top = 2;
		insets.Right = 2;
		insets.Bottom = 2;
		return insets;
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
}
