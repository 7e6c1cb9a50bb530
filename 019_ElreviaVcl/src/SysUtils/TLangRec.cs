namespace Elrevia.Vcl.SysUtils
{
	/// <summary>
	/// One locale of the system as TLanguages lists it: its display name, its ID and its short
	/// (abbreviated) language name.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.SysUtils")]
	public struct TLangRec
	{
		public string FName;
		public uint FLCID;
		public string FExt;
	}

	public partial class TLanguages
	{
		// EnumSystemLocales hands each supported locale ID as eight hex digits. A locale with a short
		// language name is appended to langs; 1 goes on with the enumeration.
		internal int a(nint localeID)
		{
			uint id = System.UInt32.Parse(System.Runtime.InteropServices.Marshal.PtrToStringAuto(localeID), System.Globalization.NumberStyles.HexNumber);
			string ext = LocaleText(id, 3u);
			if (ext != "")
			{
				System.Array.Resize(ref this.langs, (this.langs != null ? this.langs.Length : 0) + 1);
				this.langs[this.langs.Length - 1] = new TLangRec { FName = LocaleText(id, 2u), FLCID = id, FExt = ext };
			}
			return 1;
		}

		// GetLocaleInfo's text for an LCType (2: the language's name, 3: its short name), "" when none.
		static string LocaleText(uint id, uint lcType)
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder(256);
			return Elrevia.Vcl.Windows.Unit.GetLocaleInfo(id, lcType, buffer, buffer.Capacity) > 0 ? buffer.ToString() : "";
		}
	}
}
