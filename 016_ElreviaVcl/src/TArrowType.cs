using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TArrowType.
	/// </summary>
	[TUnitName("Elrevia.Vcl.GraphUtil")]
	public enum TArrowType : byte
	{
		/// <summary>
		/// atSolid is 0 and so is the value of an unset field.
		/// </summary>
		atSolid, atArrows
	}
	
}
