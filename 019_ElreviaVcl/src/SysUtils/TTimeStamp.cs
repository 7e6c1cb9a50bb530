namespace Elrevia.Vcl.SysUtils
{
	/// <summary>
	/// A date and time as the SysUtils unit's DateTimeToTimeStamp gives it: Date counts days from
	/// 1 January of year 1 (day 1), Time the milliseconds since midnight.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.SysUtils")]
	public struct TTimeStamp
	{
		public int Time;
		public int Date;
	}
}
