using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TCheckBoxState.
	/// </summary>

	[TUnitName("Elrevia.Vcl.StdCtrls")]
	public enum TCheckBoxState : byte
	{
		/// <summary>
		/// cbUnchecked is 0, so an unset field is unchecked.
		/// </summary>
		cbUnchecked,
		cbChecked,
		cbGrayed
	}
	
}
