using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TActiveFormBorderStyle.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Forms")]
	public enum TActiveFormBorderStyle : byte 
	{ 
		/// <summary>
		/// afbNone is 0, the value an unset field of this type holds.
		/// </summary>
		afbNone, 
		afbSingle, 
		afbSunken, 
		afbRaised 
	}
	
}
