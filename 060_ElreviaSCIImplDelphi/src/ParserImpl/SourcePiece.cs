/*
 * Feeds a source string to the parser as one UTF-8 byte buffer in which each multibyte sequence is
 * collapsed to a single byte. Every later request returns a one-byte end piece. The file also
 * defines the parser's error exception and a location made of file, column and line.
 */
using System;
using Elrevia.SCI2;
using System.Text;

using Elrevia.SCI.Impl.Delphi.ParserImpl;

namespace Elrevia.SCI.Impl.Delphi.ParserImpl
{
	internal class ParseError : Exception {
		public ParseError (string Message) : base (Message) { }
	}
}

namespace Elrevia.SCI.Impl.Delphi.ParserImpl {
	internal struct Location {
		public string Filename;
		public int Column;
		public int Line;
		public Location (string filename, int col, int line) {
			this.Filename = filename;
			this.Column = col;
			this.Line = line;
		}
	}

	internal class StringPieces : ISourceProvider {
		private string text;
		private string filename;
		private string original_text;
		internal StringPieces(string filename, string text) {
			this.text = text;
			original_text = text;
			this.filename = filename;
		}
		/// <summary>
		/// Compacts the buffer in place. Bytes below 0x80 are copied; for a UTF-8 lead byte, its
		/// continuation bytes are skipped according to its length class and the whole sequence
		/// becomes one byte. The zero written at inlen stops the three-byte check at the end of the
		/// buffer. Example: "aé" encodes as 61 C3 A9, length 3; C3 starts a two-byte sequence, so
		/// A9 is skipped and the output is 61 D1, length 2.
		/// </summary>
		public static void KillMultibyteChars(ref SourcePiece p) {
			byte[] buf = p.text;
			int inlen = p.length;
			int outlen = 0;

			buf[inlen] = 0;
			for (int i = 0; i < inlen; i++)
			{
				byte c = buf[i];
				if (c >= 0x80)
				{
					if (c == 0xe3 && buf[i + 1] == 0x80 && buf[i + 2] == 0x80)
					{
						c = 0xd2;
						i += 2;
					}
					else
					{
						if ((c & 0xe0) == 0xc0)
							i++;
						else if ((c & 0xf0) == 0xe0)
							i += 2;
						else if ((c & 0xf8) == 0xf0)
							i += 3;
						else if ((c & 0xfc) == 0xf8)
							i += 4;
						else if ((c & 0xfe) == 0xfc)
							i += 5;
						if (c >= 0xc2 && c <= 0xfd)
							c = 0xd1;
						else
							c = 0x81;
					}
				}
				buf[outlen++] = c;
			}
			buf[outlen] = 0;
			p.length = outlen;
		}


		/// <summary>
		/// Three bytes per UTF-16 char covers the worst-case UTF-8 size, and the extra byte holds
		/// the zero sentinel. After the first call the text is dropped, and each later call returns
		/// a single zero byte.
		/// </summary>
		SourcePiece ISourceProvider.GetNext() {
			SourcePiece result = new SourcePiece();
			result.offset = 0;
			if (text != null) {
				result.text = new byte[text.Length * 3 + 1];
				result.length = Encoding.UTF8.GetBytes(text, 0, text.Length, result.text, 0);
				KillMultibyteChars(ref result);
				text = null;
			} else {
				result.text = new byte[2];
				result.length = 1;
			}
			return result;
		}

		int ISourceProvider.FilenameKey {
			get { return -1; }
		}

		string ISourceProvider.Filename {
			get { return filename; }
		}

		string ISourceProvider.Text {
			get { return original_text; }
		}
	}
}
