using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl.Graphics
{
	/// <summary>
	/// Summary description for TAlphaFormat.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Graphics")]
	public enum TAlphaFormat : byte
	{
		/// <summary>
		/// afIgnored is 0, the value an unset field of this type holds.
		/// </summary>
		afIgnored,
		afDefined,
		afPremultiplied
	}
	
}
