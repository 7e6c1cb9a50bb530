using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TCloseQueryEvent.
	/// </summary>
	/// 
	[TUnitName("Elrevia.Vcl.Forms")]
	public delegate void TCloseQueryEvent(Object Sender, ref bool CanClose);
}
