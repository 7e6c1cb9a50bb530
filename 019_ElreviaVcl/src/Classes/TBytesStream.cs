// The Classes unit's TBytesStream: a memory stream that starts with the given bytes, at position 0.
// Written: no file holds it; 005's TDBXJSONTools returns one over a JSON value's bytes.
namespace Elrevia.Vcl.Classes {
	public class TBytesStream : TMemoryStream {
		public TBytesStream(byte[] ABytes) {
			if (ABytes != null)
				Write(ABytes, 0, ABytes.Length);
			Position = 0;
		}
	}
}
