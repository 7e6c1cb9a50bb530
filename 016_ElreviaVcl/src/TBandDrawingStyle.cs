/*
 * Defines a band drawing style, four band paint options, and TBandPaintOptions, a byte flag set
 * where each option's value is 1 shifted by its ordinal. For example, bpoRoundRect is ordinal 3,
 * so its flag is 8.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TBandDrawingStyle.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ExtCtrls")]
	public enum TBandDrawingStyle : byte
	{
		dsNormal,
		dsGradient
	}

	[TUnitName("Elrevia.Vcl.ExtCtrls")]
	public enum TBandPaintOption : byte
	{
		bpoGrabber,
		bpoFrame,
		bpoGradient,
		bpoRoundRect
	}

	[Serializable]
	[TUnitName("Elrevia.Vcl.ExtCtrls")]
	[TSetElementType(typeof(TBandPaintOption))]
	[Flags]
	public enum TBandPaintOptions : byte 
	{ 
		bpoGrabber = 1, 
		bpoFrame = 2, 
		bpoGradient = 4, 
		bpoRoundRect = 8 
	}
	
}
