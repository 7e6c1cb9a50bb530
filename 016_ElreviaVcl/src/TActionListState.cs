using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TActionListState.
	/// </summary>

	[TUnitName("Elrevia.Vcl.ActnList")]
	public enum TActionListState: byte
	{
		/// <summary>
		/// asNormal is 0, the value an unset field of this type holds.
		/// </summary>
		asNormal,
		asSuspended,
		asSuspendedEnabled
	}
	
}
