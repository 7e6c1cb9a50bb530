/*
 * Two helpers for header sections: CreateSection builds a THeaderSection from a title, a width and
 * an attached object, and FreeSection releases a section by calling Free.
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
	/// <summary>
	/// Accepts null and then does nothing.
	/// </summary>
	internal static void FreeSection(THeaderSection section)
	{
		if (section != null)
			section.Free();
	}

	internal static THeaderSection CreateSection([In] string title, int width, object data)
	{
		// The fields are set one after another with no checks, so an empty title, a zero or
		// negative width and null data all pass through as given.
		THeaderSection Result = new();
		Result.Title = title;
		Result.Width = width;
		Result.FObject = data;
		return Result;
	}
}
