namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The IniFiles unit's data that TCustomIniFile names: the texts of false and true.
	/// (IniFiles/Elrevia.VclRtl.cs holds it as Elrevia.Vcl.IniFiles.Unit among other units that
	/// do not build.)
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.IniFiles")]
	public static class IniFiles
	{
		public static readonly string[] Values = { "0", "1" };
	}
}
