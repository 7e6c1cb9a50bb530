namespace Elrevia.Vcl.Classes {
	/// <summary>
	/// A form kept as a resource: the 16-bit resource header (type RCDATA, the upper-cased name,
	/// flags, the image's size) before the binary form, as ObjectTextToResource writes it.
	/// </summary>
	public abstract partial class TStream {
		/// <summary>Skips the resource header at the current position; EInvalidImage when there is
		/// none.</summary>
		public void ReadResHeader() {
			byte[] Header = new byte[80];
			long Start = Position;
			int ReadCount = Read(ref Header, 0, Header.Length - 1);
			if (ReadCount < 3 || Header[0] != 0xFF || System.BitConverter.ToUInt16(Header, 1) != 10)
				throw new EInvalidImage(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidImage"));
			int NameLength = 0;
			while (3 + NameLength < ReadCount && Header[3 + NameLength] != 0) ++NameLength;
			Position = Start + NameLength + 10;
		}

		/// <summary>Writes a resource header for ResName with a size still to fill in; FixupInfo is
		/// where the image starts, for FixupResourceHeader.</summary>
		public void WriteResourceHeader(string ResName, out int FixupInfo) {
			string Name = ResName.Length > 63 ? ResName.Substring(0, 63) : ResName;
			byte[] NameBytes = System.Text.Encoding.ASCII.GetBytes(Name.ToUpperInvariant());
			System.IO.MemoryStream Header = new System.IO.MemoryStream();
			Header.WriteByte(0xFF);
			Header.Write(System.BitConverter.GetBytes((ushort) 10), 0, 2);
			Header.Write(NameBytes, 0, NameBytes.Length);
			Header.WriteByte(0);
			Header.Write(System.BitConverter.GetBytes((ushort) 0x1030), 0, 2);
			Header.Write(System.BitConverter.GetBytes(0), 0, 4);
			WriteBuffer(Header.ToArray(), (int) Header.Length);
			FixupInfo = (int) Position;
		}

		/// <summary>Fills in the size of the image written since WriteResourceHeader.</summary>
		public void FixupResourceHeader(int FixupInfo) {
			int ImageSize = (int) Position - FixupInfo;
			Position = FixupInfo - 4;
			WriteBuffer(System.BitConverter.GetBytes(ImageSize), 4);
			Position = FixupInfo + ImageSize;
		}
	}
}
