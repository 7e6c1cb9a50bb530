/*
 * Defines TColorBoxStyle, a byte flag set whose eight values use every bit, tagged with
 * TColorBoxStyles. Those ordinals 0 to 7 give each shift, so cbCustomColors, ordinal 7, is 128.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TColorBoxStyle.
	/// </summary>
	[Serializable]
	[TUnitName("Elrevia.Vcl.ExtCtrls")]
	[TSetElementType(typeof(TColorBoxStyles))]
	[Flags]
	public enum TColorBoxStyle : byte 
	{ 
		cbStandardColors = 1, 
		cbExtendedColors = 2, 
		cbSystemColors = 4, 
		cbIncludeNone = 8, 
		cbIncludeDefault = 16, 
		cbCustomColor = 32, 
		cbPrettyNames = 64, 
		cbCustomColors = 128 
	}

	[TUnitName("Elrevia.Vcl.ExtCtrls")]
	public enum TColorBoxStyles : byte
	{
		cbStandardColors,
		cbExtendedColors,
		cbSystemColors,
		cbIncludeNone,
		cbIncludeDefault,
		cbCustomColor,
		cbPrettyNames,
		cbCustomColors 
	}
	
}
