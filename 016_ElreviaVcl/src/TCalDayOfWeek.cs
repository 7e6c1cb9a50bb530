/*
 * Lists Monday through Sunday as ordinals 0 to 6, with dowLocaleDefault at 7 as an eighth choice
 * that is not a day.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TCalDayOfWeek.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public enum TCalDayOfWeek : byte
	{
		dowMonday, 
		dowTuesday, 
		dowWednesday, 
		dowThursday, 
		dowFriday, 
		dowSaturday, 
		dowSunday, 
		dowLocaleDefault 
	}
	
}
