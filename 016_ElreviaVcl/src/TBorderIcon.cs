/*
 * Defines four border icons and TBorderIcons, a byte flag set where each icon's value is 1 shifted
 * by its ordinal. For example, biMaximize is ordinal 2, so its flag is 4.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl.Forms
{
	/// <summary>
	/// Summary description for TBorderIcon.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Forms")]
	public enum TBorderIcon: byte 
	{
		biSystemMenu,
		biMinimize,
		biMaximize,
		biHelp
	}

	[Serializable]
	[TUnitName("Elrevia.Vcl.Forms")]
	[TSetElementType(typeof(TBorderIcon))]
	[Flags]
	public enum TBorderIcons : byte
	{
		biSystemMenu =  1, 
		biMinimize = 2 ,
		biMaximize = 4, 
		biHelp = 8 
	}
	
}
