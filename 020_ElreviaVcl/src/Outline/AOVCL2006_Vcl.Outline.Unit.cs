/*
 * Byte-buffer helpers for text made of indented lines: counting and stripping leading blanks, and
 * writing, reading and stepping back over lines that end in CR LF. Indices are 0-based positions
 * in a byte array, and each function returns the position where the next step goes on. The static
 * constructor sets BitmapNames, forces the listed units' static constructors to run and then calls
 * jm, which is empty.
 */
namespace Elrevia.Vcl.Outline
{
	using Elrevia.Delphi;
    using Elrevia.Delphi.System;
	using System;
	using System.Runtime.InteropServices;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	using Elrevia.Vcl.SysUtils;
	using Elrevia.Vcl.Outline;

	public class Unit
    {
        internal static readonly string[] BitmapNames;
	static Unit()
			{
				string[] names = new string[5] {"PLUS", "MINUS", "OPEN", "CLOSED", "LEAF"};
				Unit.BitmapNames = names;
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Grids.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
jm();
			}
		/// <summary>
		/// Level gets the number of leading tabs and spaces, and the rest of Text is returned; a
		/// tab and two spaces before "Item" give Level 3 and "Item". Copy is 1-based, so it starts
		/// at Level + 1 and takes Len - Level characters.
		/// </summary>
		internal static string StripLeadingBlanks(string Text, ref uint Level)
			{
				Level = 0;
				while (true)
				{
					var IsBlank = (Level < (ulong) ((Text?.Length ?? 0))) && ((Text[(int) Level + 1 - 1] ==
						 '\t') || (Text[(int) Level + 1 - 1] == ' '));
					if (!IsBlank) break;
					Level = Level + 1;
				}
				string Result = default;
				int Len;
				if ((object)Text == null)
				{
					Len = 0;
				}
				else
				{
					Len = Text.Length;
				};
				Result = Elrevia.Delphi.Units.System.Copy(Text, (
					int)(uint)((int)Level + 1), (int)(Len - (long)(ulong)(Level)));
				return Result;
			}
		/// <summary>
		/// Returns the index of the first byte at or after Index that is neither 32 nor 9, that is
		/// neither a space nor a tab, and sets Count to the number of bytes skipped.
		/// </summary>
		internal static int SkipBlanks(byte[] Buffer, int Index, ref uint Count)
			{
				Count = 0;
				while (true)
				{
					var IsBlank = ((Buffer[Index] == 32) || (Buffer[Index] == 9));
					if (!IsBlank) break;
					Index = Index + 1;
					Count = Count + 1;
				};
				return Index;
			}
		/// <summary>
		/// Copies the bytes of Text and then CR LF into Buffer from Index and returns the index
		/// after them; writing "abc" at 0 fills bytes 0 to 4 and returns 5. Buffer must have room
		/// for all of these bytes.
		/// </summary>
		internal static int WriteLine(byte[] Buffer, int Index, [In] string Text)
			{
				int Result = default; int i; int J;
				byte[] Bytes = Elrevia.Delphi.Units.System.BytesOf(Text);
				int Start = 0;
				J = (Bytes != null ? Bytes.Length : 0) - 1;
				i = Start;
				if (J >= i)
				{
					// J is raised to the byte count so the loop ends after the last byte; for an
					// empty Text, J starts at -1 and nothing is copied.
					J = J + 1;
					do
					{
						Buffer[Index] = Bytes[i];
						Index = Index + 1;
						i = i + 1;
					}
					while (!(i == J));
				}
				Bytes = Elrevia.Delphi.Units.System.BytesOf("\r\n");
				Start = 0;
				J = (Bytes != null ? Bytes.Length : 0) - 1;
				i = Start;
				if (J >= i)
				{
					J = J + 1;
					do
					{
						Buffer[Index] = Bytes[i];
						Index = Index + 1;
						i = i + 1;
					}
					while (!(i == J));
				}
				Result = Index;
				return Result;
			}
		/// <summary>
		/// Steps back two bytes from Index, scans backward to the nearest CR or to position 0, and
		/// returns the position just past that CR and any LF after it. In "ab", CR, LF, "cd" with
		/// Index 6, the scan visits 4, 3 and 2, stops at the CR and returns 4. Any Index of 2 or
		/// less gives 0.
		/// </summary>
		internal static int PreviousLineStart(byte[] Buffer, int Index)
			{
				int Result = default;
				if (Index > 2)
				{
					Index -= 2;
					while (true)
					{
						var Searching = (Buffer[Index] != 13) && (Index > 0);
						if (!Searching) break;
						Index = Index - 1;
					};
					if (Index > 0)
					{
						Index = Index + 1;
						if (Buffer[Index] == 10) Index = Index + 1;
					}
					Result = Index;
				}
				else
					Result = 0;
				return Result;
			}
		/// <summary>
		/// Reads bytes from Index up to a CR, a byte 26 or the buffer end, decodes them into Line
		/// with the system default encoding, then steps over a CR and an LF that follow. For "ab",
		/// CR, LF, "cd" read from 0, Line is "ab" and 4 is returned. A byte 26 is not stepped over,
		/// so a later call from the returned index gives an empty Line at the same index.
		/// </summary>
		internal static int ReadLine(byte[] Buffer, int Index, ref string Line)
			{
				int Result = default; int Start = Index;
				while ((Index < (Buffer != null ? Buffer.Length : 0)) && ((Buffer[Index] != 13) && (Buffer[Index]
					 != 26)))
					Index = Index + 1;
				Line = System.Text.Encoding.Default.GetString(Buffer
					, Start, Index - Start);
				// When the scan stopped at the buffer end, no terminator bytes are read.
				if ((Index < (Buffer != null ? Buffer.Length : 0)) && (Buffer[Index] == 13)) Index = Index + 1;
				if ((Index < (Buffer != null ? Buffer.Length : 0)) && (Buffer[Index] == 10)) Index = Index + 1;
				Result = Index;
				return Result;
			}
		public static void jm()
			{
			}
    }
}
