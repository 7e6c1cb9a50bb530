using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TCanResizeEvent.
	/// </summary>

	[TUnitName("Elrevia.Vcl.Controls")]
	public delegate void TCanResizeEvent(Object Sender, ref int NewWidth,
		ref int NewHeight, ref bool Resize);

}
