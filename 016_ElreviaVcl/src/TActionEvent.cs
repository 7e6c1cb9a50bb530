using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TActionEvent.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ActnList")]
	public delegate void TActionEvent(TBasicAction Action, ref bool Handled);

}
