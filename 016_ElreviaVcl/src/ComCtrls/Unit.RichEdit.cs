using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>
	/// The ComCtrls unit's rich edit pieces: its style tables, the paint guard, and the stream
	/// callbacks the rich edit window calls while it loads or saves, with the line-break and
	/// preamble helpers they use (taken from the flat ComCtrls unit Units/ComCtrls.cs, which stays
	/// out, under the names the per-unit callers use).
	/// </summary>
	public partial class Unit
	{
		/// <summary>A rich edit is painting (a paint that comes meanwhile is put off).</summary>
		internal static bool dct;
		/// <summary>HideScrollBars: ES_DISABLENOSCROLL unless hidden.</summary>
		internal static readonly uint[] s = { 0x2000, 0 };
		/// <summary>HideSelection: ES_NOHIDESEL unless hidden.</summary>
		internal static readonly uint[] t = { 0x100, 0 };

        /// <summary>
        /// Converts UTF-16LE text into Dest, two bytes per character, so that every line break
        /// becomes CR LF. A lone LF becomes CR LF, a lone CR gets an LF added, and a CR LF pair
        /// stays one pair. Reading starts at Start, and Len is the source byte count. The return
        /// value is the number of bytes written. Dest can receive up to twice as many bytes as are
        /// read, so the caller must leave room for that. For example, 41 00 0A 00 gives 41 00 0D 00
        /// 0A 00, which returns 6.
        /// </summary>
        internal static int AdjustLineBreaks(System.IntPtr Dest, byte[] Source, int Start, int Len)
        {
            int result;
            int i = Start;
            int j = 0;
            while (i < (Len - 1))
            {
                // For a bare LF, a CR is written first and the LF goes into the following slot.
                if (Source[i] == 10 && Source[i + 1] == 0)
                {
                    Marshal.WriteByte(Dest, j, (byte) 13);
                    Marshal.WriteByte(Dest, j + 1, (byte) 0);
                    j = j + 2;
                    Marshal.WriteByte(Dest, j, (byte) 10);
                    Marshal.WriteByte(Dest, j + 1, (byte) 0);
                }
                else
                {
                    Marshal.WriteByte(Dest, j, Source[i]);
                    Marshal.WriteByte(Dest, j + 1, Source[i + 1]);
                    if (Source[i] == 13 && Source[i + 1] == 0)
                    {
                        j = j + 2;
                        Marshal.WriteByte(Dest, j, (byte) 10);
                        Marshal.WriteByte(Dest, j + 1, (byte) 0);
                        // If the CR is already followed by an LF, that LF is skipped so the pair
                        // is not doubled.
                        if (Source[i + 2] == 10 && Source[i + 3] == 0)
                        {
                            i = i + 2;
                        }
                    }
                }

                i = i + 2;
                j = j + 2;
            }

            // When the count is odd, the last single byte is copied as it is.
            if (i == (Len - 1))
            {
                Marshal.WriteByte(Dest, j, Source[i]);
                j = j + 1;
            }

            result = j;
            return result;
        }

        /// <summary>
        /// Rich edit stream-out callback, which uses the same cookie and return convention as
        /// StreamLoad. The control hands over UTF-16 text, and plain text is re-encoded before it
        /// is written.
        /// </summary>
        internal static int a([Elrevia.Vcl.Windows.THandle] System.IntPtr dwCookie, System.IntPtr pbBuff, int cb, ref int pcb)
        {
            int result = 0;
            TRichEditStreamInfo StreamInfo = (TRichEditStreamInfo) ((GCHandle)dwCookie).Target;
            byte[] ABytes = default(byte[]);
            try
            {
                pcb = 0;
                if (StreamInfo.Converter != null)
                {
                    ABytes = new byte[(cb < 0) ? 0 : cb];
                    Marshal.Copy(pbBuff, ABytes, 0, cb);
                    if (StreamInfo.PlainText)
                    {
                        if (StreamInfo.Encoding == null)
                        {
                            // With no encoding set, plain text is saved in the system default ANSI
                            // code page. UTF-16 is written unchanged.
                            ABytes = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.Default, ABytes);
                        }
                        else if (!System.Text.Encoding.Unicode.Equals(StreamInfo.Encoding))
                        {
                            ABytes = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, StreamInfo.Encoding, ABytes);
                        }
                    }

                    pcb = StreamInfo.Converter.ConvertWriteStream(StreamInfo.Stream, ABytes, ABytes != null ? ABytes.Length : 0);
                    // Re-encoding changes the byte count. If the converter wrote every converted
                    // byte, the full cb is reported as consumed so the control does not resend
                    // data. For example, 200 UTF-16 bytes become 100 ANSI bytes, 100 are written,
                    // and 200 is reported.
                    if (pcb != cb)
                    {
                        if (pcb == (ABytes != null ? ABytes.Length : 0))
                        {
                            pcb = cb;
                        }
                    }
                }
            }
            catch (System.Exception error)
            {
                object obj = error is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)error).WrappedException : error;
                Elrevia.Delphi.Units.System.CurrentException = obj;
                // Error code 2 signals a failed save to the control.
                result = 2;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return result;
        }

        /// <summary>
        /// Rich edit stream-in callback. dwCookie is a GCHandle to the TRichEditStreamInfo. A
        /// return of 0 means success, and a nonzero return makes the control stop streaming. pcb
        /// receives the number of bytes placed in pbBuff.
        /// </summary>
        internal static int b([Elrevia.Vcl.Windows.THandle] System.IntPtr dwCookie, System.IntPtr pbBuff, int cb, ref int pcb)
        {
            int result = 0;
            int Offset;
            byte[] ABytes = default(byte[]);
            byte[] Preamble;
            TRichEditStreamInfo StreamInfo = (TRichEditStreamInfo) ((GCHandle)dwCookie).Target;

            // One extra byte is allocated so that ABytes[pcb] can be set to 0 further down without
            // going past the end.
            ABytes = new byte[((cb + 1) < 0) ? 0 : (cb + 1)];
            // Only half of the buffer is read, or a quarter when plain text is widened to UTF-16,
            // rounded down to an even count. This leaves room in pbBuff for text that grows when
            // ANSI is widened to UTF-16 and when line breaks are expanded. For example, cb 4098
            // gives 2049, which is rounded down to 2048.
            cb = cb / 2;
            if (StreamInfo.PlainText && !System.Text.Encoding.Unicode.Equals(StreamInfo.Encoding))
            {
                cb = cb / 2;
            }
            if ((cb % 2) > 0)
            {
                cb = cb - 1;
            }

            Offset = 0;
            pcb = 0;

            try {
                if (StreamInfo.Converter != null)
                {
                    pcb = StreamInfo.Converter.ConvertReadStream(StreamInfo.Stream, ABytes, cb);
                }
                
                if (pcb > 0)
                {
                    ABytes[pcb] = 0;
                    // A CR that is the last byte read is cleared.
                    if (ABytes[pcb - 1] == 13)
                    {
                        ABytes[pcb - 1] = 0;
                    }

                    if (StreamInfo.PlainText)
                    {
                        // With no encoding set, plain text is read as the system default ANSI code
                        // page and widened to UTF-16.
                        if (StreamInfo.Encoding == null)
                        {
                            ABytes = System.Text.Encoding.Convert(System.Text.Encoding.Default, System.Text.Encoding.Unicode, ABytes, 0, pcb);
                            pcb = ABytes != null ? ABytes.Length : 0;
                        }
                        else
                        {
                            if (!System.Text.Encoding.Unicode.Equals(StreamInfo.Encoding))
                            {
                                ABytes = System.Text.Encoding.Convert(StreamInfo.Encoding, System.Text.Encoding.Unicode, ABytes, 0, pcb);
                                pcb = ABytes != null ? ABytes.Length : 0;
                            }

                            // A UTF-16LE byte order mark at the start is skipped by starting the
                            // line-break pass at offset 2.
                            Preamble = System.Text.Encoding.Unicode.GetPreamble();
                            if (pcb >= 2 && ABytes[0] == Preamble[0] && ABytes[1] == Preamble[1])
                            {
                                Offset = 2;
                            }
                        }
                    }

                    pcb = AdjustLineBreaks(pbBuff, ABytes, Offset, pcb);
                }
            }
            catch (System.Exception error)
            {
                object obj = error is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)error).WrappedException : error;
                Elrevia.Delphi.Units.System.CurrentException = obj;
                // Error code 1 tells the control that loading failed. The exception is stored and
                // then cleared, and it never propagates into native code.
                result = 1;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return result;
        }

        /// <summary>
        /// Checks whether the stream continues with Signature at its current position. The position
        /// is always restored, even if the read throws. A stream shorter than the signature gives
        /// false, and an empty or null signature gives true.
        /// </summary>
        internal static bool a(TStream Stream, byte[] Signature)
        {
            int I;
            int J;
            int Size;
            bool result = true;
            Size = (Signature != null ? Signature.Length : 0);
            byte[] Buffer = default(byte[]);
            int start = (int) Stream.Position;
            try
            {
                Buffer = new byte[(Size < 0) ? 0 : Size];
                Size = Stream.Read(ref Buffer, Size);
            }
            finally
            {
                Stream.Position = start;
            }

            if (Size == (Signature != null ? Signature.Length : 0))
            {
                int First = 1;
                J = Signature != null ? Signature.Length : 0;
                I = First;
                if (J >= I)
                {
                    J = J + 1;
                    do
                    {
                        if (Buffer[I - 1] != Signature[I - 1])
                        {
                            result = false;
                            break;
                        }

                        I = I + 1;
                    }
                    while (I != J);
                }
            }
            else
            {
                result = false;
            }

            return result;
        }
	}
}
