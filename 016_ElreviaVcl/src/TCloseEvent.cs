using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TCloseEvent.
	/// </summary>
	/// 
	[TUnitName("Elrevia.Vcl.Forms")]
	public delegate void TCloseEvent(Object Sender, ref TCloseAction Action);
}
