using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>
	/// The ComCtrls unit's rich edit pieces: its style tables, the paint guard, and the stream
	/// callbacks the rich edit window calls while it loads or saves (the converter reads or writes
	/// the stream; plain text goes between the stream's encoding and the window's UTF-16).
	/// </summary>
	public partial class Unit
	{
		/// <summary>A rich edit is painting (a paint that comes meanwhile is put off).</summary>
		internal static bool dct;
		/// <summary>HideScrollBars: ES_DISABLENOSCROLL unless hidden.</summary>
		internal static readonly uint[] s = { 0x2000, 0 };
		/// <summary>HideSelection: ES_NOHIDESEL unless hidden.</summary>
		internal static readonly uint[] t = { 0x100, 0 };

		/// <summary>Whether the stream goes on with Preamble: if so it is skipped, else the stream is left where it was.</summary>
		internal static bool a(TStream Stream, byte[] Preamble)
		{
			if (Preamble == null || Preamble.Length == 0)
				return false;
			long Start = Stream.Position;
			byte[] Bytes = new byte[Preamble.Length];
			int Count = Stream.Read(ref Bytes, 0, Bytes.Length);
			bool Result = Count == Preamble.Length;
			for (int I = 0; Result && I < Count; I++)
				Result = Bytes[I] == Preamble[I];
			if (!Result)
				Stream.Position = Start;
			return Result;
		}

		// The decoder or encoder of the stream being loaded or saved (its cookie), which keeps a
		// character split between two calls.
		[ThreadStatic] private static IntPtr FCodingCookie;
		[ThreadStatic] private static Decoder FDecoder;
		[ThreadStatic] private static Encoder FEncoder;

		private static TRichEditStreamInfo StreamInfo(IntPtr dwCookie)
		{
			return (TRichEditStreamInfo)GCHandle.FromIntPtr(dwCookie).Target;
		}

		/// <summary>StreamLoad: fills the window's buffer from the stream; 0 when it went well.</summary>
		internal static int b(IntPtr dwCookie, IntPtr pbBuff, int cb, ref int pcb)
		{
			try
			{
				TRichEditStreamInfo Info = StreamInfo(dwCookie);
				byte[] Buffer;
				if (Info.PlainText && Info.Encoding != null)
				{
					if (FDecoder == null || FCodingCookie != dwCookie)
					{
						FDecoder = Info.Encoding.GetDecoder();
						FCodingCookie = dwCookie;
					}
					// Half the room is read: no encoding makes more than two bytes of UTF-16 of one byte.
					byte[] Read = new byte[cb / 2];
					int Count = Info.Converter.ConvertReadStream(Info.Stream, Read, Read.Length);
					char[] Chars = new char[FDecoder.GetCharCount(Read, 0, Count)];
					FDecoder.GetChars(Read, 0, Count, Chars, 0);
					Buffer = Encoding.Unicode.GetBytes(Chars);
				}
				else
				{
					Buffer = new byte[cb];
					int Count = Info.Converter.ConvertReadStream(Info.Stream, Buffer, cb);
					Array.Resize(ref Buffer, Count);
				}
				Marshal.Copy(Buffer, 0, pbBuff, Buffer.Length);
				pcb = Buffer.Length;
				return 0;
			}
			catch (Exception)
			{
				return 1;
			}
		}

		/// <summary>StreamSave: writes the window's buffer to the stream; 0 when it went well.</summary>
		internal static int a(IntPtr dwCookie, IntPtr pbBuff, int cb, ref int pcb)
		{
			try
			{
				TRichEditStreamInfo Info = StreamInfo(dwCookie);
				byte[] Buffer = new byte[cb];
				Marshal.Copy(pbBuff, Buffer, 0, cb);
				if (Info.PlainText)
				{
					if (FEncoder == null || FCodingCookie != dwCookie)
					{
						FEncoder = (Info.Encoding ?? Encoding.Default).GetEncoder();
						FCodingCookie = dwCookie;
					}
					char[] Chars = Encoding.Unicode.GetChars(Buffer);
					byte[] Encoded = new byte[FEncoder.GetByteCount(Chars, 0, Chars.Length, false)];
					FEncoder.GetBytes(Chars, 0, Chars.Length, Encoded, 0, false);
					Info.Converter.ConvertWriteStream(Info.Stream, Encoded, Encoded.Length);
				}
				else
					Info.Converter.ConvertWriteStream(Info.Stream, Buffer, cb);
				pcb = cb;
				return 0;
			}
			catch (Exception)
			{
				return 1;
			}
		}
	}
}
