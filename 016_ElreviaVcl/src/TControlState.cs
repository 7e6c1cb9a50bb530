/*
 * Defines TControlState, a ushort flag set over TControlStateElement whose sixteen values fill all
 * 16 bits. For example, csGlassPaint is ordinal 15, so its flag is 32768.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl.Controls
{
	/// <summary>
	/// Description of TControlState.
	/// </summary>
	/// 

	[System.Serializable]
	[TUnitName("Elrevia.Vcl.Controls")]
	[TSetElementType(typeof(TControlStateElement))]
	[Flags]
	public enum TControlState: ushort
	{
		/// <summary>
		/// Each value is 1 shifted by the same-named TControlStateElement ordinal, so reordering
		/// either enum alone breaks that pairing.
		/// </summary>
		csLButtonDown = 1,
		csClicked = 2,
		csPalette = 4,
		csReadingState = 8,
		csAlignmentNeeded = 16,
		csFocusing = 32,
		csCreating = 64,
		csPaintCopy = 128,
		csCustomPaint = 256,
		csDestroyingHandle = 512,
		csDocking = 1024,
		csDesignerHide = 2048,
		csPanning = 4096,
		csRecreating = 8192,
		csAligning = 16384,
		csGlassPaint = 32768
	}

}
