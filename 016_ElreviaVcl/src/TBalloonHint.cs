/*
 * Defines three separate byte enums for a balloon hint: icon, icon size and style. Each is its own
 * type, so the shared bhs prefix on size and style members never clashes.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl.Controls
{
	/// <summary>
	/// Summary description for TBalloonHintIcon.
	/// </summary>

	[TUnitName("Elrevia.Vcl.Controls")]
	public enum TBalloonHintIcon : byte
	{
		bhInfo,
		bhWarning,
		bhError
	}

	[TUnitName("Elrevia.Vcl.Controls")]
	public enum TBalloonHintIconSize : byte
	{
		bhsNormal,
		bhsLarge,
		bhsSmall
	}

	[TUnitName("Elrevia.Vcl.Controls")]
	public enum TBalloonHintStyle : byte
	{
		bhsStandard,
		bhsBalloon
	}
	
}
