/*
 * Lists five combo box styles as byte ordinals, from csDropDown at 0 to csOwnerDrawVariable at 4.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TComboBoxStyle.
	/// </summary>
	[TUnitName("Elrevia.Vcl.StdCtrls")]
	public enum TComboBoxStyle : byte
	{
		csDropDown, 
		csSimple, 
		csDropDownList, 
		csOwnerDrawFixed, 
		csOwnerDrawVariable 
	}
	
}
