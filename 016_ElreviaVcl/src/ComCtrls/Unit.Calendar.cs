using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>The ComCtrls unit's calendar tables and checks, as the calendars read them.</summary>
	public partial class Unit
	{
		/// <summary>A calendar colour's MCSC_ index by the colours' order (background, text, title background, title text, month background, trailing text).</summary>
		internal static readonly int[] ddr = { 0, 1, 2, 3, 4, 5 };
		/// <summary>ShowToday: MCS_NOTODAY unless shown.</summary>
		internal static readonly uint[] V = { 0x10, 0 };
		/// <summary>ShowTodayCircle: MCS_NOTODAYCIRCLE unless shown.</summary>
		internal static readonly uint[] W = { 0x8, 0 };
		/// <summary>WeekNumbers: MCS_WEEKNUMBERS.</summary>
		internal static readonly uint[] X = { 0, 0x4 };
		/// <summary>MultiSelect: MCS_MULTISELECT.</summary>
		internal static readonly uint[] Y = { 0, 0x2 };

		/// <summary>A control that needs the common control classes CC refuses to be made without them.</summary>
		internal static void CheckCommonControl(int CC)
		{
			if (!InitCommonControl(CC))
				throw new Elrevia.Vcl.Classes.EComponentError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sInvalidComCtl32"));
		}

		/// <summary>A system time the calendar left empty (all eight fields zero, as the flat Units/ComCtrls.cs IsBlankSysTime tests) names no date.</summary>
		internal static bool SystemTimeIsNull(_SYSTEMTIME SystemTime)
		{
			return SystemTime.wYear == 0 && SystemTime.wMonth == 0 && SystemTime.wDayOfWeek == 0 && SystemTime.wDay == 0 && SystemTime.wHour == 0
				&& SystemTime.wMinute == 0 && SystemTime.wSecond == 0 && SystemTime.wMilliseconds == 0;
		}
	}
}
