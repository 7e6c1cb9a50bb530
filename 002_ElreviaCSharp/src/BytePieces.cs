using System;
using Elrevia.Studio.ToolsAPI;
using System.Text;
using Elrevia.Studio.Refactoring;

namespace Elrevia.CSharp {
	abstract class BytePieces: ISourcePieces {
		internal struct ReadBuffer {
			internal byte[] text;
			internal int offset;
			internal int length;
			internal bool isLast;
		}

		/// <summary>A piece of the bytes read; the scanner gets it decoded (UTF-8) as chars.</summary>
		struct BytePiece {
			internal byte[] text;
			internal int offset;
			internal int length;
		}

		ReadBuffer current;
		BytePiece gap;

		static SourcePiece Decode(BytePiece b) {
			SourcePiece piece = new SourcePiece();
			if (b.text != null) {
				piece.text = Encoding.UTF8.GetChars(b.text, b.offset, b.length);
				piece.length = piece.text.Length;
			}
			return piece;
		}

		internal abstract ReadBuffer GetNextBuffer();

		SourcePiece ISourcePieces.GetNext() {
			BytePiece piece = new BytePiece();
			ReadBuffer r = current;
			if (r.text == null) {
				r = GetNextBuffer();
				current = r;
			}
			
			if (r.text != null)	{
				if (gap.text != null) {
					// The gap is joined to everything up to the first LF of the new buffer, and
					// the rest of the buffer stays in current for the next call.
					for (int i = 0; i <= r.length; i++) {
						if (i == r.length || r.text[i] == '\n') {
							if (i == r.length)
								i = 0;
							piece.text = new byte[i + gap.length + 1];
							Array.Copy(gap.text, gap.offset, piece.text, 0, gap.length);
							Array.Copy(r.text, 0, piece.text, gap.length, i);
							current.offset = i;
							piece.text[0] = (byte)'\n';		// restore the newline that was zeroed when the line was split
							piece.offset = 0;
							piece.length = gap.length + i;
							gap.text = null;
							return Decode(piece);
						}
					}
					// A buffer with no LF at all cannot be split on a line boundary, so the line
					// is rejected instead of being cut in the middle.
					throw new ParseError(GlobalResources.GetString ("strLineTooLong"));
				} else if (!r.isLast) {
					// Scan backwards from the end of the buffer for the last LF, so the returned
					// piece always ends on a whole line and only the trailing partial line is held
					// over.
					for (int i = r.length - 1; i >= r.offset; i--) {
						if (r.text[i] == '\n') {
							piece.text = r.text;
							piece.offset = r.offset;
							piece.length = i - r.offset;
							
							// Don't know why, but if the C# compiler gets presented a "file" with
							// lines that end in LF or CR, Microsoft keeps the "\n" at the end of
							// lines before lexing. By assigning a '\0' to the LF, the compiler
							// is allowed to skip the character which then resets its internal
							// line number to 1. 

							piece.text[i] = 0;	

							// Keep the tail, from the zeroed LF to the end of the buffer, for the
							// next call, where it gets joined to the head of the following buffer.
							gap.text = r.text;
							gap.offset = i;
							gap.length = r.length - i;
							current.text = null;
							return Decode(piece);
						}
					}
					throw new ParseError(GlobalResources.GetString ("strLineTooLong"));
				} else {
					piece.text = r.text;
					piece.offset = r.offset;
					// For the last buffer, the final byte is left out of the length.
					piece.length = r.length - r.offset - 1;
					// For an empty or one-byte last buffer, a fresh two-byte zeroed array with
					// length 1 is returned instead.
					if (piece.length < 1)
					{
						piece.length = 1;
						byte[] b = new Byte[2];
						piece.text = b;
					}
					current.text = null;
					return Decode(piece);
				}
			} else {
				// An empty piece with null text marks the end of input.
				return new SourcePiece();
			}
		}	
	}
}
