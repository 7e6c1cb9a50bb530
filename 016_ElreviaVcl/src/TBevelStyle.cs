using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TBevelStyle.
	/// </summary>
	/// 
	[TUnitName("Elrevia.Vcl.ExtCtrls")]
	public enum TBevelStyle : byte
	{
		/// <summary>
		/// bsLowered is 0 and therefore the value of an unset field.
		/// </summary>
		bsLowered,
		bsRaised
	}

	
}
