/*
 * Defines eight text attributes and TConsistentAttributes, a byte flag set that uses all eight
 * bits. caProtected is ordinal 7, so its flag is 128, and a ninth attribute would not fit in the
 * byte.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TConsistentAttribute.
	/// </summary>
	/// 

	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public enum TConsistentAttribute : byte
	{
		caBold,
		caColor,
		caFace,
		caItalic,
		caSize,
		caStrikeOut,
		caUnderline,
		caProtected
	}

	[Serializable]
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	[TSetElementType(typeof(TConsistentAttribute))]
	[Flags]
	public enum TConsistentAttributes : byte 
	{ 
		caBold = 1, 
		caColor = 2, 
		caFace = 4, 
		caItalic = 8, 
		caSize = 16, 
		caStrikeOut = 32,
		caUnderline = 64, 
		caProtected = 128 
	}
	
}
