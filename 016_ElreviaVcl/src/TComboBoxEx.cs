/*
 * Defines an extended combo box style, five extended style options, and TComboBoxExStyles, a byte
 * flag set where each option's value is 1 shifted by its ordinal. For example, csExPathWordBreak
 * is ordinal 4, so its flag is 16.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TComboBoxExStyle.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public enum TComboBoxExStyle : byte
	{
		csExDropDown,
		csExSimple,
		csExDropDownList
	}

	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public enum TComboBoxExStyleEx : byte
	{
		csExCaseSensitive,
		csExNoEditImage,
		csExNoEditImageIndent,
		csExNoSizeLimit,
		csExPathWordBreak
	}

	[Serializable]
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	[TSetElementType(typeof(TComboBoxExStyleEx))]
	[Flags]
	public enum TComboBoxExStyles : byte 
	{ 
		csExCaseSensitive = 1, 
		csExNoEditImage = 2, 
		csExNoEditImageIndent = 4, 
		csExNoSizeLimit = 8, 
		csExPathWordBreak = 16 
	}
	
}
