/*
 * Makes sure the units it depends on are initialized, then registers class groups when the type is
 * first used. Separately, it creates window handles for every page of a notebook while each page's
 * alignment is suspended.
 */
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
	public const TColor NoColorSelected = (TColor)(-16777216);

	internal static bool UnitFlag;



	/// <summary>
	/// Each RunClassConstructor call runs that unit's static constructor if it has not run yet, so
	/// the group registration below sees initialized Classes and Controls data.
	/// </summary>
	static Unit()
	{
		UnitFlag = false;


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
		InitializeClassGroups();
	}

	public static void NotebookHandlesNeeded(TNotebook Notebook)
	{
		TPage Page;
		int lastIndex;
		int index;
		// A null notebook is ignored.
		if (Notebook != null)
		{
			{
				index = 0;
				// Inclusive bounds: Count 3 gives lastIndex 2 and visits 0, 1 and 2; Count 0 gives
				// -1, so the loop is skipped.
				lastIndex = Notebook.awm.Count - 1;
				if (lastIndex >= index)
					do
					{
						Page = Notebook.awm[index] as TPage;
						// Alignment stays disabled while the handle is created, and the finally
						// block re-enables it even if HandleNeeded throws.
						Page.DisableAlign();
						try
						{
							Page.HandleNeeded();
							// Clears bit 16 of ControlState and keeps every other bit.
							Page.ControlState = (TControlState)(ushort)((ushort)Page.ControlState & ~16);
						}
						finally
						{Page.EnableAlign();}
					}
					while (lastIndex != index++);
			}
		}
	}

	/// <summary>
	/// Starts a group from TControl's data, then adds TTimer's data to that same group.
	/// </summary>
	public static void InitializeClassGroups()
	{
		Elrevia.Vcl.Classes.Unit.StartClassGroup(Elrevia.Vcl.Controls.TControl.gb.clb);
		Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(TTimer.iy.cnv, Elrevia.Vcl.Controls.TControl.gb.clb);
	}
}
