using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TCloseAction.
	/// </summary>
	/// 
	[TUnitName("Elrevia.Vcl.Forms")]
	public enum TCloseAction : byte
	{
		/// <summary>
		/// caNone is set to 0 explicitly; the rest follow as 1 to 3.
		/// </summary>
		caNone=0,
		caHide,
		caFree,
		caMinimize
	}
	
}
