namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The IniFiles unit's data that TCustomIniFile names: the texts of false and true
	/// (the per-unit start-up class Elrevia.Vcl.IniFiles.Unit holds them as BoolValues).
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.IniFiles")]
	public static class IniFiles
	{
		public static readonly string[] Values = { "0", "1" };
	}
}
