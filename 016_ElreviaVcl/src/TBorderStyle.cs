/*
 * Narrows TFormBorderStyle to the subrange from bsNone to bsSingle. Each member copies the
 * matching TFormBorderStyle value cast to byte, so the two stay numerically equal.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TBorderStyle.
	/// </summary>
	/// 
	[TUnitName("Elrevia.Vcl.Forms")]
	[TSubrange]
	[TUInt32Subrange((uint)TFormBorderStyle.bsNone, (uint)TFormBorderStyle.bsSingle, typeof(TFormBorderStyle))]
	public enum TBorderStyle: byte 
	{ 
		bsNone = (byte)TFormBorderStyle.bsNone, 
		bsSingle= (byte)TFormBorderStyle.bsSingle
	}
	
}
