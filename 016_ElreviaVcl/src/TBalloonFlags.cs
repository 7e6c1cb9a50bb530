using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl.ExtCtrls
{
	/// <summary>
	/// Summary description for TBalloonFlags.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ExtCtrls")]
	public enum TBalloonFlags : byte
	{
		/// <summary>
		/// bfNone is 0, the value an unset field of this type holds.
		/// </summary>
		bfNone,
		bfInfo,
		bfWarning,
		bfError
	}
	
}
