using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TCanvasOrientation.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Graphics")]
	public enum TCanvasOrientation : byte
	{
		/// <summary>
		/// coLeftToRight is 0 and therefore the value of an unset field.
		/// </summary>
		coLeftToRight,
		coRightToLeft
	}
	
}
