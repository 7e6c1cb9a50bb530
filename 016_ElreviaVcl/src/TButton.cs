/*
 * Defines a category-button draw-state flag set and three byte enums for glyph layout, button
 * state and button style.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TButtonDrawState.
	/// </summary>
	[Serializable]
	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	[TSetElementType(typeof(afh))]
	[Flags]
	public enum TButtonDrawState : ushort 
	{ 
		/// <summary>
		/// Each flag doubles the previous one, from 1 to 256. The ninth flag, 256, needs the ushort
		/// base type, because a byte holds at most 255.
		/// </summary>
		quavabexSelected = 1, 
		quavabexHot = 2, 
		quavabexFocused = 4, 
		quavabexDown = 8, 
		quavabexDragged = 16, 
		quavabexInsertLeft = 32, 
		quavabexInsertTop = 64, 
		quavabexInsertRight = 128, 
		quavabexInsertBottom = 256 
	}

	[TUnitName("Elrevia.Vcl.Buttons")]
	public enum TButtonLayout : byte
	{
		blGlyphLeft, 
		blGlyphRight, 
		blGlyphTop, 
		blGlyphBottom 
	}

	[TUnitName("Elrevia.Vcl.Buttons")]
	public enum TButtonState : byte
	{
		bsUp, 
		bsDisabled, 
		bsDown, 
		bsExclusive 
	}

	[TUnitName("Elrevia.Vcl.Buttons")]
	public enum TButtonStyle : byte
	{
		bsAutoDetect, 
		bsWin31, 
		bsNew 
	}
	
}
