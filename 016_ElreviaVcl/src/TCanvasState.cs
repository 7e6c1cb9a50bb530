/*
 * Defines TCanvasState, a byte flag set of four validity flags, tagged with TCanvasStates. The
 * TCanvasStates ordinals 0 to 3 give each bit's shift, so csBrushValid is 8.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TCanvasState.
	/// </summary>
	[Serializable]
	[TUnitName("Elrevia.Vcl.Graphics")]
	[TSetElementType(typeof(TCanvasStates))]
	[Flags]
	public enum TCanvasState : byte
	{
        csHandleValid = 1,
        csFontValid = 2,
        csPenValid = 4,
        csBrushValid = 8
	}

	[TUnitName("Elrevia.Vcl.Graphics")]
	public enum TCanvasStates : byte 
	{ 
		csHandleValid, 
		csFontValid, 
		csPenValid, 
		csBrushValid 
	}
}
