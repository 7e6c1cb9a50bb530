/*
 * Lists eight brush fill styles as byte ordinals, from bsSolid at 0 to bsDiagCross at 7.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TBrushStyle.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Graphics")]
	public enum TBrushStyle: byte
	{
		bsSolid,
		bsClear,
		bsHorizontal,
		bsVertical,
		bsFDiagonal,
		bsBDiagonal,
		bsCross,
		bsDiagCross
	}
	
}
