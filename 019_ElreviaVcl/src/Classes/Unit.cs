using System;
using System.IO;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes {

	/// <summary>
	/// The Classes unit's routines: the seek-origin table of the stream wrapper, the parser's
	/// buffer helpers and the conversion of a text form file to its binary form and to a form
	/// resource.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public partial class Unit {
		// TSeekOrigin mapped to System.IO.SeekOrigin, by ordinal.
		internal static readonly SeekOrigin[] aie = { SeekOrigin.Begin, SeekOrigin.Current, SeekOrigin.End };

		// Form flags of an object header in binary form.
		const byte ffInherited = 1, ffChildPos = 2, ffInline = 4;

		/// <summary>
		/// Index of the first byte of the line that holds position P (just past the last line
		/// feed before it), or 0 when there is none.
		/// </summary>
		internal static int LineStart(byte[] Buffer, int P) {
			while (P > 0 && Buffer[P - 1] != 10) --P;
			return P;
		}

		/// <summary>
		/// Converts pairs of hex digits from Text at TextIndex into up to Count bytes of Buffer at
		/// BufIndex; stops at the first byte that is not a hex digit and returns the bytes made.
		/// </summary>
		internal static int HexToBin(byte[] Text, int TextIndex, byte[] Buffer, int BufIndex, int Count) {
			int Result = 0;
			while (Result < Count) {
				int Hi = HexDigit(Text[TextIndex]), Lo = Hi < 0 ? -1 : HexDigit(Text[TextIndex + 1]);
				if (Lo < 0) break;
				Buffer[BufIndex + Result++] = (byte) (Hi << 4 | Lo);
				TextIndex += 2;
			}
			return Result;
		}

		static int HexDigit(byte C) {
			if (C >= '0' && C <= '9') return C - '0';
			if (C >= 'a' && C <= 'f') return C - 'a' + 10;
			if (C >= 'A' && C <= 'F') return C - 'A' + 10;
			return -1;
		}

		/// <summary>
		/// Reads a form in text form ("object Name: TClass ... end") from Input and writes it to
		/// Output in binary form: the signature, then each object's header, properties and
		/// children.
		/// </summary>
		public static void ObjectTextToBinary(TStream Input, TStream Output) {
			TParser Parser = new TParser(Input);
			TWriter Writer = new TWriter(Output, 4096);
			try {
				Writer.WriteSignature();
				ConvertObject(Parser, Writer);
			}
			finally {
				Writer.Dispose();
				Parser.Dispose();
			}
		}

		static void ConvertObject(TParser Parser, TWriter Writer) {
			byte Flags = 0;
			if (Parser.TokenSymbolIs("INHERITED")) Flags |= ffInherited;
			else if (Parser.TokenSymbolIs("INLINE")) Flags |= ffInline;
			else Parser.CheckTokenSymbol("OBJECT");
			Parser.NextToken();
			string ObjectName = "", ClassName = Parser.TokenComponentIdent();
			Parser.NextToken();
			if (Parser.Token == ':') {
				Parser.NextToken();
				ObjectName = ClassName;
				ClassName = Parser.TokenComponentIdent();
				Parser.NextToken();
			}
			int Position = -1;
			if (Parser.Token == '[') {
				Parser.NextToken();
				Parser.CheckToken('\x0003');
				Position = (int) Parser.TokenInt();
				Parser.NextToken();
				Parser.CheckToken(']');
				Parser.NextToken();
				Flags |= ffChildPos;
			}
			if (Flags != 0) {
				Writer.WriteByte((byte) (0xF0 | Flags));
				if (Position >= 0) Writer.WriteInteger(Position);
			}
			Writer.WriteStr(ClassName);
			Writer.WriteStr(ObjectName);
			while (!Parser.TokenSymbolIs("END") && !Parser.TokenSymbolIs("OBJECT") && !Parser.TokenSymbolIs("INHERITED") && !Parser.TokenSymbolIs("INLINE"))
				ConvertProperty(Parser, Writer);
			Writer.WriteListEnd();
			while (!Parser.TokenSymbolIs("END")) ConvertObject(Parser, Writer);
			Writer.WriteListEnd();
			Parser.NextToken();
		}

		static void ConvertProperty(TParser Parser, TWriter Writer) {
			Writer.WriteStr(Parser.TokenComponentIdent());
			Parser.NextToken();
			Parser.CheckToken('=');
			Parser.NextToken();
			ConvertValue(Parser, Writer);
		}

		static void ConvertValue(TParser Parser, TWriter Writer) {
			switch (Parser.Token) {
				case '\x0001':
					Writer.WriteIdent(Parser.TokenComponentIdent());
					break;
				case '\x0002':
				case '\x0005': {
					string S = Parser.TokenWideString();
					while (true) {
						Parser.NextToken();
						if (Parser.Token != '+') break;
						Parser.NextToken();
						if (Parser.Token != '\x0002' && Parser.Token != '\x0005') Parser.CheckToken('\x0002');
						S += Parser.TokenWideString();
					}
					Writer.WriteString(S);
					return;
				}
				case '\x0003':
					Writer.WriteInteger(Parser.TokenInt());
					break;
				case '\x0004':
					switch (Parser.FloatType) {
						case 's': case 'S': Writer.WriteSingle((float) Parser.TokenFloat()); break;
						case 'c': case 'C': Writer.WriteCurrency(Parser.TokenFloat() / 10000); break;
						case 'd': case 'D': Writer.WriteDate(Parser.TokenFloat()); break;
						default: Writer.WriteFloat(Parser.TokenFloat()); break;
					}
					break;
				case '[':
					Parser.NextToken();
					Writer.WriteValue(TValueType.vaSet);
					while (Parser.Token != ']') {
						Parser.CheckToken('\x0001');
						Writer.WriteStr(Parser.TokenString());
						Parser.NextToken();
						if (Parser.Token == ']') break;
						Parser.CheckToken(',');
						Parser.NextToken();
					}
					Writer.WriteStr("");
					break;
				case '(':
					Parser.NextToken();
					Writer.WriteListBegin();
					while (Parser.Token != ')') ConvertValue(Parser, Writer);
					Writer.WriteListEnd();
					break;
				case '{': {
					TMemoryStream Data = new TMemoryStream();
					Parser.HexToBinary(Data);
					Writer.WriteBinary(Data.Memory, (int) Data.Size);
					return;
				}
				case '<':
					Parser.NextToken();
					Writer.WriteValue(TValueType.vaCollection);
					while (Parser.Token != '>') {
						Parser.CheckTokenSymbol("ITEM");
						Parser.NextToken();
						if (Parser.Token == '[') {
							Parser.NextToken();
							Writer.WriteInteger(Parser.TokenInt());
							Parser.NextToken();
							Parser.CheckToken(']');
							Parser.NextToken();
						}
						Writer.WriteListBegin();
						while (!Parser.TokenSymbolIs("END")) ConvertProperty(Parser, Writer);
						Writer.WriteListEnd();
						Parser.NextToken();
					}
					Writer.WriteListEnd();
					break;
				default:
					Parser.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidProperty"));
					break;
			}
			Parser.NextToken();
		}

		/// <summary>
		/// Converts a text form to binary and writes it as a form resource: the 16-bit resource
		/// header (type RCDATA, the upper-cased class name of the root object, the flags and the
		/// size) followed by the binary form.
		/// </summary>
		public static void ObjectTextToResource(TStream Input, TStream Output) {
			TMemoryStream Binary = new TMemoryStream();
			ObjectTextToBinary(Input, Binary);
			byte[] Data = Binary.Memory;
			int Size = (int) Binary.Size;
			int P = 4;
			if ((Data[P] & 0xF0) == 0xF0) {
				// Skips the form flags and, with ffChildPos, the position integer after them.
				bool HasPosition = (Data[P] & ffChildPos) != 0;
				++P;
				if (HasPosition) P += 1 + (Data[P] == (byte) TValueType.vaInt8 ? 1 : Data[P] == (byte) TValueType.vaInt16 ? 2 : 4);
			}
			byte[] Name = System.Text.Encoding.ASCII.GetBytes(new string(System.Text.Encoding.ASCII.GetChars(Data, P + 1, Data[P])).ToUpperInvariant());
			MemoryStream Header = new MemoryStream();
			Header.WriteByte(0xFF);
			Header.Write(BitConverter.GetBytes((ushort) 10), 0, 2);
			Header.Write(Name, 0, Name.Length);
			Header.WriteByte(0);
			Header.Write(BitConverter.GetBytes((ushort) 0x1030), 0, 2);
			Header.Write(BitConverter.GetBytes(Size), 0, 4);
			Output.WriteBuffer(Header.ToArray(), (int) Header.Length);
			Output.WriteBuffer(Data, Size);
		}
	}
}
