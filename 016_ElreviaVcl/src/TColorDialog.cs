/*
 * Defines five color dialog options and TColorDialogOptions, a byte flag set where each option's
 * value is 1 shifted by its ordinal. For example, cdAnyColor is ordinal 4, so its flag is 16.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TColorDialogOption.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Dialogs")]
	public enum TColorDialogOption : byte
	{
		cdFullOpen,
		cdPreventFullOpen,
		cdShowHelp,
		cdSolidColor,
		cdAnyColor
	}

	[Serializable]
	[TUnitName("Elrevia.Vcl.Dialogs")]
	[TSetElementType(typeof(TColorDialogOption))]
	[Flags]
	public enum TColorDialogOptions : byte 
	{ 
		cdFullOpen = 1, 
		cdPreventFullOpen = 2, 
		cdShowHelp = 4, 
		cdSolidColor = 8, 
		cdAnyColor = 16 
	}
	
}
