using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TContextPopupEvent.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Controls")]
	public delegate void TContextPopupEvent(Object Sender, TPoint MousePos,
		ref bool Handled);
	
}
