using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Controls
{
	/// <summary>
	/// Summary description for TAnimateWindowProc.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Controls")]
	[SuppressUnmanagedCodeSecurity]
	public delegate LongBool TAnimateWindowProc([THandle] IntPtr hWnd, uint dwTime, uint dwFlags);

}
