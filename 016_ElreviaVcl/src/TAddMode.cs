using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TAddMode.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public enum TAddMode : byte
	{
		/// <summary>
		/// taAddFirst is 0, so an unset field of this type means taAddFirst.
		/// </summary>
		taAddFirst,
		taAdd,
		taInsert
	}
	
}
