/*
 * Line-oriented helpers for outline text held in strings or byte buffers. Leading tabs and spaces
 * give an item's indent level: GetStrAndLevel counts them in strings and GetBufStart in bytes.
 * PutString appends a string plus CR LF to a byte buffer and returns the next write position.
 * GetString reads one line back and steps past its line break, and LineStart scans backwards to a
 * line's first byte. Images names five outline images, one for each value of TBitmapArrayRange.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
    public sealed class Outline
    {
        internal static readonly string[] Images;

        static Outline()
        {
            Images = new string[]{"PLUS", "MINUS", "OPEN", "CLOSED", "LEAF"};
            InitializeUnit();
        }

        /// <summary>
        /// Counts leading tabs and spaces, each as one level, and returns the rest: two tabs
        /// followed by "Item" give Level 2 and "Item". Null gives Level 0 and an empty string.
        /// </summary>
        internal static string GetStrAndLevel(string Buffer, ref uint Level)
        {
            string result;
            Level = 0u;
            while (Level < (Buffer == null ? 0 : Buffer.Length) && (Buffer[(int) Level] == '\t' || Buffer[(int) Level] == ' '))
            {
                Level++;
            }
            result = Buffer == null ? "" : Buffer.Substring((int) Level);

            return result;
        }

        /// <summary>
        /// Byte version of the indent count, returning the offset of the first non-blank byte.
        /// There is no end check, so the buffer must hold a non-blank byte at or after Offset.
        /// </summary>
        internal static int GetBufStart(byte[] Buffer, int Offset, ref uint Level)
        {
            int result;
            Level = 0u;
            while (Buffer[Offset] == ' ' || Buffer[Offset] == '\t')
            {
                Offset++;
                Level++;
            }
            result = Offset;
            return result;
        }

        /// <summary>
        /// Writes the bytes of S, then CR and LF, starting at BufPtr, and returns the position
        /// after them. For example, "ab" written at 0 fills bytes 0 to 3 and returns 4. The buffer
        /// must already be large enough.
        /// </summary>
        internal static int PutString(byte[] Buffer, int BufPtr, [In] string S)
        {
            int result;
            int I, P, L;
            {
                byte[] Src = Elrevia.Delphi.Units.System.BytesOf(S);
                for (I = 0, P = (Src?.Length ?? 0) - 1; I <= P; I++)
                {
                    Buffer[BufPtr] = Src[I];
                    BufPtr++;
                }
            }
            {
                byte[] Src;
                for (Src = Elrevia.Delphi.Units.System.BytesOf("\r\n"), I = 0, L = (Src?.Length ?? 0) - 1; I <= L; I++)
                {
                    Buffer[BufPtr] = Src[I];
                    BufPtr++;
                }
            }
            result = BufPtr;
            return result;
        }

        /// <summary>
        /// Finds the start of the line that holds BufPos, which may point at that line's own CR or
        /// LF; starting two bytes back skips them. Traced on "ab", CR, LF, "cd", CR, LF with BufPos
        /// 7: the scan begins at 5, stops on the CR at 2, then moves past CR and LF to return 4,
        /// where "cd" begins. A BufPos of 2 or less, or a scan that reaches 0 without finding a CR,
        /// gives 0.
        /// </summary>
        internal static int LineStart(byte[] Buffer, int BufPos)
        {
            int result;
            if (BufPos > 2)
            {
                BufPos -= 2;
                for (; (Buffer[BufPos] != 13 && BufPos > 0); BufPos--)
                {
                }
                if (BufPos > 0)
                {
                    BufPos++;
                    if (Buffer[BufPos] == 10)
                    {
                        BufPos++;
                    }
                }
                result = BufPos;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Reads up to CR, the byte 26 end marker or the buffer's end and moves past a CR and a
        /// following LF.
        /// </summary>
        internal static int GetString(byte[] Buffer, int BufPtr, ref string S)
        {
            int result;
            int I;
            I = BufPtr;
            while (BufPtr < (Buffer == null ? 0 : Buffer.Length) && ((Buffer[BufPtr] != 13) && (Buffer[BufPtr] != 26)))
            {
                BufPtr++;
            }
            // The bytes are decoded with Encoding.Default.
            S = Encoding.Default.GetString(Buffer, I, BufPtr - I);
            // A byte 26 stops the read but is not consumed, so a call that starts on it returns an
            // empty string and the same position.
            if (BufPtr < Buffer.Length && Buffer[BufPtr] == 13)
            {
                BufPtr++;
            }
            if (BufPtr < Buffer.Length && Buffer[BufPtr] == 10)
            {
                BufPtr++;
            }
            result = BufPtr;
            return result;
        }

        public static void InitializeUnit()
        {
        }
    }
}

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Outline")]
    public delegate void EOutlineChange(object Sender, int Index);

    [TUnitName("Elrevia.Vcl.Outline")]
    public enum TAttachMode : byte
    {
        oaAdd = 0,
        oaAddChild = 1,
        oaInsert = 2,
    }

    /// <summary>
    /// Subrange 0 to 4, one value for each entry of Images.
    /// </summary>
    [TUInt32Subrange(0u, 4u, typeof(byte))]
    [TUnitName("Elrevia.Vcl.Outline")]
    [TSubrange]
    public enum TBitmapArrayRange : byte
    {
        MinValue = 0,
        MaxValue = 4,
    }

    /// <summary>
    /// Subrange -1 to 1, stored in a signed byte.
    /// </summary>
    [TSubrange]
    [TInt32Subrange(-1, 1, typeof(sbyte))]
    [TUnitName("Elrevia.Vcl.Outline")]
    public enum TChangeRange : sbyte
    {
        MinValue = -1,
        MaxValue = 1,
    }
}
