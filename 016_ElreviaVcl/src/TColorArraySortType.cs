/*
 * Lists seven sort keys for a color array, namely hue, saturation, luminance, red, green, blue and
 * stCombo.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TColorArraySortType.
	/// </summary>
	[TUnitName("Elrevia.Vcl.GraphUtil")]
	public enum TColorArraySortType : byte
	{
		stHue, 
		stSaturation, 
		stLuminance, 
		stRed, 
		stGreen, 
		stBlue, 
		stCombo 
	}
	
}
