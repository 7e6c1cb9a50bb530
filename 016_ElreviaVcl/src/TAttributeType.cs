using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TAttributeType.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public enum TAttributeType : byte
	{
		/// <summary>
		/// atSelected is ordinal 0, the value of an unset field.
		/// </summary>
		atSelected,
		atDefaultText
	}
	
}
