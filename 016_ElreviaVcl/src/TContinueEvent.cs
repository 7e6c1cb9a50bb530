using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TContinueEvent.
	/// </summary>
	[TUnitName("Elrevia.Vcl.SvcMgr")]
	public delegate void TContinueEvent(TService Sender, ref bool Continued);

}
