using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TConstrainedResizeEvent.
	/// </summary>
	///

	[TUnitName("Elrevia.Vcl.Controls")]
	public delegate void TConstrainedResizeEvent(Object Sender, ref int MinWidth,
		ref int MinHeight, ref int MaxWidth, ref int MaxHeight);
	
}
