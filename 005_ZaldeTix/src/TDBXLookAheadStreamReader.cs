/*
 * Reads from a TStream and lets Eos peek one byte ahead. The peeked byte is kept and handed out
 * first by the next Read, so the end of the stream can be detected without losing data. The reader
 * may own its stream, and then frees it on Dispose, when SetStream replaces it, or after
 * conversion. ConvertToMemoryStream makes the content readable from the start as a memory stream.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXCommon")]
	public class TDBXLookAheadStreamReader : TDBXStreamReader, IDisposable
	{
		internal TStream FStream;

		internal bool FEOS;

		internal bool FHasLookAheadByte;

		internal byte FLookAheadByte;

		internal bool FInstanceOwner;

		protected internal bool Disposed_;

		[TIdentifier("Destroy")]
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (FInstanceOwner)
				{
					object obj = FStream;
					SysUtils.FreeAndNil(ref obj);
					FStream = (obj as TStream);
				}
				Disposed_ = true;
			}
		}

		public void SetStream([In] TStream Stream, [In] bool AInstanceOwner)
		{
			// The old stream is freed only if it was owned; the new flag applies to the incoming
			// stream, and the end and look-ahead state are reset.
			if (FInstanceOwner)
			{
				object obj = FStream;
				SysUtils.FreeAndNil(ref obj);
				FStream = (obj as TStream);
			}
			FInstanceOwner = AInstanceOwner;
			FEOS = false;
			FHasLookAheadByte = false;
			FStream = Stream;
		}

		public override int Read([In] byte[] Buffer, [In] int Offset, [In] int Count)
		{
			int bytesRead;
			int bytesToRead;
			byte[] readBuffer;
			// For example, with a byte peeked and Count 10, that byte fills Buffer[Offset], up to
			// 9 more bytes are read after it, and the returned count includes the peeked byte.
			if (FHasLookAheadByte)
			{
				Buffer[Offset] = FLookAheadByte;
				FHasLookAheadByte = false;
				bytesRead = 1;
				if (Count > 1)
				{
					bytesToRead = (int)Math.Min(FStream.Size - FStream.Position, Count - 1);
					if (bytesToRead > 0)
					{
						readBuffer = new byte[bytesToRead];
						bytesRead = FStream.Read(ref readBuffer, bytesToRead);
						Array.Copy(readBuffer, 0, Buffer, Offset + 1, bytesRead);
						bytesRead++;
					}
				}
			}
			else
			{
				bytesRead = 0;
				bytesToRead = (int)Math.Min(FStream.Size - FStream.Position, Count);
				if (bytesToRead > 0)
				{
					readBuffer = new byte[bytesToRead];
					bytesRead = FStream.Read(ref readBuffer, bytesToRead);
					Array.Copy(readBuffer, 0, Buffer, Offset, bytesRead);
				}
			}
			// Any short read, including a read of zero bytes, marks the end for later Eos calls.
			if (bytesRead < Count)
			{
				FEOS = true;
			}
			return bytesRead;
		}

		public override bool Eos()
		{
			// Probes only when not already at the end and no byte is waiting; a successful
			// one-byte read is parked for the next Read.
			if (!FEOS && !FHasLookAheadByte)
			{
				if (FStream.Read(ref FLookAheadByte, 1) == 1)
				{
					FHasLookAheadByte = true;
				}
				else
				{
					FEOS = true;
				}
			}
			return FEOS;
		}

		public override long Size()
		{
			// Minus one means the size is unknown.
			long Result = -1L;
			return Result;
		}

		public override void Close()
		{
		}

		public TStream ConvertToMemoryStream()
		{
			if (FStream == null)
			{
				return null;
			}
			// Size here returns -1, so the preallocation below is skipped.
			int size = (int)Size();
			if (!(FStream is TMemoryStream))
			{
				TMemoryStream tMemoryStream = new TMemoryStream();
				if (size >= 0)
				{
					tMemoryStream.Size = size;
				}
				int bytesRead;
				// The peeked byte was already consumed from the source, so it is written into the
				// copy first to keep the data complete.
				if (FHasLookAheadByte)
				{
					tMemoryStream.Write(FLookAheadByte, 1);
				}
				byte[] buffer = new byte[32000];
				// Copies the rest in 32000-byte chunks until a read returns zero.
				while ((bytesRead = FStream.Read(ref buffer[0], buffer.Length)) > 0)
				{
					tMemoryStream.Write(buffer[0], bytesRead);
				}
				// The reader switches to the copy before the old stream is freed, and frees the
				// old one only if it was owned.
				object oldStream = FStream;
				FStream = tMemoryStream;
				if (FInstanceOwner)
				{
					SysUtils.FreeAndNil(ref oldStream);
				}
			}
			// After rewinding, the peeked byte is readable from the stream again, so the
			// look-ahead flag is cleared.
			FStream.Seek(0L, TSeekOrigin.soBeginning);
			FHasLookAheadByte = false;
			return FStream;
		}

		[Browsable(false)]
		public bool InstanceOwner
		{
			get
			{
				return FInstanceOwner;
			}
			set
			{
				FInstanceOwner = value;
			}
		}
	}
}
