/*
 * Defines TAlign, seven alignment choices each stored in one byte, and TAlignSet, a byte flag set
 * where each choice's value is 1 shifted left by its ordinal. For example, alClient is ordinal 5,
 * so its flag is 32.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl.Controls
{
	/// <summary>
	/// Summary description for TAlign.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Controls")]
	public enum TAlign : byte
	{
		alNone,
		alTop,
		alBottom,
		alLeft,
		alRight,
		alClient,
		alCustom
	}

	[Serializable]
	[TUnitName("Elrevia.Vcl.Controls")]
	[TSetElementType(typeof(TAlign))]
	[Flags]
	public enum TAlignSet : byte 
	{ 
		/// <summary>
		/// alNone has its own bit, value 1, so an empty set is 0 and not alNone.
		/// </summary>
		alNone = 1, 
		alTop = 2, 
		alBottom = 4, 
		alLeft = 8, 
		alRight = 16, 
		alClient = 32, 
		alCustom = 64 
	}
	
}
