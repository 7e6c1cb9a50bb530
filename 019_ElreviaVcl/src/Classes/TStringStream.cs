using System.Text;

namespace Elrevia.Vcl.Classes {
	/// <summary>A memory stream over a string's bytes (ANSI, as TStrings.SaveToStream writes them).</summary>
	public class TStringStream : TMemoryStream {
		public TStringStream(string AString) : this(AString, null) { }

		public TStringStream(string AString, Encoding AEncoding) {
			FEncoding = AEncoding ?? Elrevia.Delphi.Units.System.AnsiEncoding;
			byte[] Bytes = FEncoding.GetBytes(AString ?? "");
			if (Bytes.Length != 0) WriteBuffer(Bytes, Bytes.Length);
			Position = 0L;
		}

		internal Encoding FEncoding;

		/// <summary>The stream's bytes (all of them, whatever the position) as a string.</summary>
		public string DataString {
			get { return FEncoding.GetString(Memory ?? new byte[0], 0, (int) FSize); }
		}
	}
}
