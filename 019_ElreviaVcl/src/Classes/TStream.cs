/*
 * Builds a stream's byte-level services on top of three abstract primitives and one overridable
 * size setter. Typed values pass through an 8-byte buffer with BitConverter, so every typed call
 * moves between 0 and 8 bytes and returns the count the primitive reports. The Buffer calls turn a
 * short count into EReadError or EWriteError, while Position and the default size probe are both
 * expressed as Seek calls. CopyFrom chains Source's ReadBuffer to this stream's WriteBuffer in
 * chunks, so any short transfer in it ends with an exception, not a partial result.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes {

	/// <summary>
	/// Base of the streams (TCustomMemoryStream, TCLRStreamWrapper): the descendants give Read,
	/// Write, Seek and SetSize; the typed overloads, the Buffer calls that raise on a short read or
	/// write, Position, Size and CopyFrom are built on them here.
	/// </summary>
	public abstract partial class TStream : System.MarshalByRefObject {
		/// <summary>
		/// Returns the number of bytes actually read, which may be fewer than Count; Buffer is
		/// passed by ref, so an implementation may replace the array.
		/// </summary>
		public abstract int Read(ref byte[] Buffer, int Offset, int Count);
		public abstract int Write(byte[] Buffer, int Offset, int Count);
		/// <summary>
		/// Position and GetSize treat the returned value as an absolute offset from the start, so
		/// implementations must return it that way.
		/// </summary>
		public abstract long Seek(long Offset, TSeekOrigin Origin);

		/// <summary>
		/// Does nothing by default, so setting Size on a stream that does not override this leaves
		/// its size unchanged.
		/// </summary>
		protected internal virtual void SetSize(long NewSize) {
		}

		/// <summary>
		/// Shorthands that always start at offset 0 of Buffer.
		/// </summary>
		public int Read(ref byte[] Buffer, int Count) { return Read(ref Buffer, 0, Count); }
		public int Write(byte[] Buffer, int Count) { return Write(Buffer, 0, Count); }

		// Typed reads and writes: Count bytes of the value, little-endian, as the form files hold them.
		internal int ReadValue(out long Value, int Count) {
			// Eight zeroed bytes, so Count lies in 0..8 and any bytes not filled stay zero: on a
			// little-endian machine a 2-byte read of 0x34, 0x12 gives 0x1234, with no sign
			// extension.
			byte[] B = new byte[8];
			int Result = Read(ref B, 0, Count);
			Value = BitConverter.ToInt64(B, 0);
			return Result;
		}
		/// <summary>
		/// Sends the first Count bytes of the 8-byte image: 0x1234 with Count 2 writes 0x34, 0x12
		/// on a little-endian machine.
		/// </summary>
		internal int WriteValue(long Value, int Count) { return Write(BitConverter.GetBytes(Value), 0, Count); }

		public int Read(ref byte Value, int Count) { long V; int R = ReadValue(out V, Count); Value = (byte) V; return R; }
		/// <summary>
		/// The cast keeps the low 16 bits: a 2-byte read of 0xFF, 0xFF gives V = 65535, which
		/// becomes -1 here.
		/// </summary>
		public int Read(ref short Value, int Count) { long V; int R = ReadValue(out V, Count); Value = (short) V; return R; }
		public int Read(ref int Value, int Count) { long V; int R = ReadValue(out V, Count); Value = (int) V; return R; }
		public int Read(ref long Value, int Count) { return ReadValue(out Value, Count); }
		/// <summary>
		/// Reinterprets the 64 bits as a double; when Count is below 8, the high bytes, which hold
		/// the sign and exponent, stay zero.
		/// </summary>
		public int Read(ref double Value, int Count) { long V; int R = ReadValue(out V, Count); Value = BitConverter.Int64BitsToDouble(V); return R; }
		public int Write(byte Value, int Count) { return WriteValue(Value, Count); }
		public int Write(short Value, int Count) { return WriteValue(Value, Count); }
		public int Write(int Value, int Count) { return WriteValue(Value, Count); }
		public int Write(long Value, int Count) { return WriteValue(Value, Count); }
		public int Write(double Value, int Count) { return WriteValue(BitConverter.DoubleToInt64Bits(Value), Count); }

		public void ReadBuffer(byte[] Buffer, int Count) {
			// A Count of 0 never calls Read and never raises; any other shortfall raises
			// EReadError with the SReadError resource string.
			if (Count != 0 && Read(ref Buffer, 0, Count) != Count) throw new EReadError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SReadError"));
		}
		public void ReadBuffer(ref byte[] Buffer, int Count) { ReadBuffer(Buffer, Count); }
		/// <summary>
		/// When the typed read returns fewer bytes than Count, one more byte is requested through
		/// ReadBuffer, which raises only if that byte cannot be read either.
		/// </summary>
		public void ReadBuffer(ref byte Value, int Count) { if (Read(ref Value, Count) != Count) ReadBuffer(new byte[1], 1); }
		public void ReadBuffer(ref short Value, int Count) { if (Read(ref Value, Count) != Count) ReadBuffer(new byte[1], 1); }
		public void ReadBuffer(ref int Value, int Count) { if (Read(ref Value, Count) != Count) ReadBuffer(new byte[1], 1); }
		public void ReadBuffer(ref long Value, int Count) { if (Read(ref Value, Count) != Count) ReadBuffer(new byte[1], 1); }
		public void ReadBuffer(ref double Value, int Count) { if (Read(ref Value, Count) != Count) ReadBuffer(new byte[1], 1); }

		public void WriteBuffer(byte[] Buffer, int Count) {
			if (Count != 0 && Write(Buffer, 0, Count) != Count) throw new EWriteError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SWriteError"));
		}
		/// <summary>
		/// The value is widened to long first, so the low Count bytes of its 8-byte image go out: a
		/// short -1 with Count 2 sends 0xFF, 0xFF.
		/// </summary>
		public void WriteBuffer(byte Value, int Count) { WriteBuffer(BitConverter.GetBytes((long) Value), Count); }
		public void WriteBuffer(short Value, int Count) { WriteBuffer(BitConverter.GetBytes((long) Value), Count); }
		public void WriteBuffer(int Value, int Count) { WriteBuffer(BitConverter.GetBytes((long) Value), Count); }
		public void WriteBuffer(long Value, int Count) { WriteBuffer(BitConverter.GetBytes(Value), Count); }
		/// <summary>
		/// GetBytes(double) yields the IEEE bits, the same image that Write(double, Count) builds
		/// through DoubleToInt64Bits.
		/// </summary>
		public void WriteBuffer(double Value, int Count) { WriteBuffer(BitConverter.GetBytes(Value), Count); }

		public long Position {
			// Seeking by 0 from the current spot moves nothing and reports where the stream is.
			get { return Seek(0, TSeekOrigin.soCurrent); }
			set { Seek(value, TSeekOrigin.soBeginning); }
		}

		public long Size {
			get { return GetSize(); }
			// Goes through the overridable SetSize, so with the default no-op nothing changes.
			set { SetSize(value); }
		}

		/// <summary>The stream's size: by default found by seeking to its end and back.</summary>
		protected internal virtual long GetSize() {
			// Saves the position, seeks to the end to learn the size, then seeks back: a stream at
			// 10 of 100 bytes returns 100 and is left at 10.
			long Pos = Seek(0, TSeekOrigin.soCurrent);
			long Result = Seek(0, TSeekOrigin.soEnd);
			Seek(Pos, TSeekOrigin.soBeginning);
			return Result;
		}

		/// <summary>
		/// Copies Count bytes from Source at its position; a Count of 0 copies the whole of Source
		/// from its start.
		/// </summary>
		public long CopyFrom(TStream Source, long Count) {
			if (Count == 0) {
				// Rewinds Source first, so with Count 0 the copy covers all of Source whatever its
				// position was, and leaves Source at its end.
				Source.Position = 0;
				Count = Source.Size;
			}
			long Result = Count;
			// The buffer is capped at 0xF000 bytes; a negative Count gives a negative array length
			// and throws here before anything is copied.
			byte[] Buffer = new byte[Count > 0xF000 ? 0xF000 : Count];
			while (Count != 0) {
				// For 0x23000 bytes this yields two full chunks of 0xF000 and a last one of
				// 0x5000.
				int N = Count > Buffer.Length ? Buffer.Length : (int) Count;
				// ReadBuffer raises on a short read, so a Source with fewer than Count bytes left
				// ends in EReadError after the earlier chunks have already been written.
				Source.ReadBuffer(Buffer, N);
				WriteBuffer(Buffer, N);
				Count -= N;
			}
			// Reports the number of bytes copied, which after a Count of 0 is Source's whole size.
			return Result;
		}

		public void Free() {
			// Only streams that implement IDisposable release anything; for the others Free does
			// nothing.
			IDisposable D = this as IDisposable;
			if (D != null) D.Dispose();
		}
	}
}
