/*
 * Defines eleven bitmap-button kinds, with bkCustom at ordinal 0, and two bitmap handle types,
 * bmDIB and bmDDB. Each is stored in a byte.
 */
using Elrevia.Delphi;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Buttons")]
	public enum TBitBtnKind : byte
	{
		bkCustom,
		bkOK,
		bkCancel,
		bkHelp,
		bkYes,
		bkNo,
		bkClose,
		bkAbort,
		bkRetry,
		bkIgnore,
		bkAll
	}

	/// <summary>
	/// Summary description for TBitmapHandleType.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Graphics")]
	public enum TBitmapHandleType : byte
	{
		bmDIB,
		bmDDB
	}

}
