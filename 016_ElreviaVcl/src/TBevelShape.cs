/*
 * Lists seven bevel shapes as byte ordinals, from bsBox at 0 to bsSpacer at 6.
 */
using Elrevia.Delphi;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TBevelShape.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ExtCtrls")]
	public enum TBevelShape : byte
	{
		bsBox,
		bsFrame,
		bsTopLine,
		bsBottomLine,
		bsLeftLine,
		bsRightLine,
		bsSpacer
	}
}
