/*
 * Turns the byte form written by TDBXStringEncoder back into UTF-16 little-endian bytes in a
 * growable buffer. DecodeBytes copies each byte as a char followed by 0 until it meets a 255
 * marker, and DecodeCharsToBytes then reads the rest as big-endian byte pairs. Input may arrive in
 * several chunks, because the mode, the write offset and a leftover half char are kept in fields
 * between calls. Call InitByteDecoder (or DecodeToWideBytes) before each string, then take the
 * result with ExtractDecodeByteBuffer.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using DBXPlatform = ZaldeTix.Units.DBXPlatform;
namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXStream")]
	public class TDBXStringDecoder : ZaldeTix.TDBXCharDecoder
	{
		/// <summary>
		/// High-water mark of FDecodeByteOff, raised each time InitByteDecoder starts a new string.
		/// </summary>
		internal int FMaxOff;
		internal byte[] FDecodeByteBuf;
		/// <summary>
		/// Index of the last byte written, -1 when nothing is written yet; the byte count is this
		/// plus 1.
		/// </summary>
		internal int FDecodeByteOff;
		internal int FDecodeByteLength;
		public void InitWideCharsDecoder([In] char[] OutBuf)
		{
			FDecodeBuf = OutBuf;
			FDecodeLength = OutBuf == null ? 0 : OutBuf.Length;
			InitDecoder();
		}
		public void InitByteDecoder()
		{
			if (FDecodeByteOff > FMaxOff)
			{
				FMaxOff = FDecodeByteOff;
			}
			FDecodeByteOff = -1;
			FHitChar = false;
			FHasHalfChar = false;
			FAddQuotes = false;
		}
		/// <summary>
		/// Reallocates to ExpectedSize and keeps as much of the old contents as fits; a negative
		/// size yields an empty array.
		/// </summary>
		public void InitByteDecoder([In] int ExpectedSize)
		{
			var self = this;
			var oldBuf = self.FDecodeByteBuf;
			var newLength = ExpectedSize;
			if (ExpectedSize < 0) newLength = 0;
			var newBuf = new byte[newLength];
			if (ExpectedSize > 0 && oldBuf != null)
			{
				var copyLength = oldBuf.Length;
				if (copyLength > ExpectedSize) copyLength = ExpectedSize;
				if (copyLength > 0) Array.Copy(oldBuf, newBuf, copyLength);
			}
			self.FDecodeByteBuf = newBuf;
			FDecodeByteLength = ExpectedSize;
			InitByteDecoder();
		}
		public bool DecodeToWideBytes([In] byte[] InBuf, [In] int InOff, [In] byte[] OutBuf, [In] int MaxBytes)
		{
			// Once the output has to grow, FDecodeByteBuf becomes a new array and OutBuf stops
			// receiving bytes, so read the result through ExtractDecodeByteBuffer.
			FDecodeByteBuf = OutBuf;
			FDecodeByteLength = OutBuf == null ? 0 : OutBuf.Length;
			InitByteDecoder();
			var Result = DecodeBytes(InBuf, InOff, MaxBytes);
			return Result;
		}
		public bool DecodeBytes([In] byte[] InBuf, [In] int InOff, [In] int MaxBytes)
		{
			bool Result = default;
			byte c;
			var InOut0 = InOff;
			var InMaxOff = InOut0 + MaxBytes;
			var InOut1 = FDecodeByteOff;
			// FHitChar survives between calls, so after a marker every later chunk of the same
			// string goes straight to the pair decoder.
			if (FHitChar)
			{
				Result = DecodeCharsToBytes(InBuf, InOut0, FDecodeByteBuf, InOut1, InMaxOff);
			}
			else
			{
				InOut0--;
				for (;DBXPlatform.Incr(ref InOut0) < InMaxOff;)
				{
					c = InBuf[InOut0];
					if (c == 0 && FNullTerminated)
					{
						FDecodeByteOff = InOut1;
						Result = true;
						return Result;
					}
					// The encoder never stores a char of 255 or above as a single byte, so a 255
					// here is always the marker and never data.
					if (c == 255)
					{
						FHitChar = true;
						InOut0++;
						var x = DecodeCharsToBytes(InBuf, InOut0, FDecodeByteBuf, InOut1, InMaxOff);
						Result = x;
						return Result;
					}
					if ((InOut1 + 2) >= FDecodeByteLength)
					{
						GrowDecodeByteBuf();
					}
					// Byte mode widens each byte: 0x41 is written as 0x41 then 0x00. The grow
					// check above keeps both writes inside the array.
					FDecodeByteBuf[DBXPlatform.Incr(ref InOut1)] = (byte)(c & 255);
					FDecodeByteBuf[DBXPlatform.Incr(ref InOut1)] = 0;
				}
				if ((InOut1 + 2) >= FDecodeByteLength)
				{
					GrowDecodeByteBuf();
				}
				FDecodeByteOff = InOut1;
				Result = true;
			}
			return Result;
		}
		public byte[] ExtractDecodeByteBuffer()
		{
			byte[] Result;
			byte[] s = FDecodeByteBuf;
			FDecodeBuf = null;
			FDecodeByteBuf = null;
			// Length 0 makes the next write grow the buffer to 16. The offset is not reset, so
			// read DecodeByteOff before the next InitByteDecoder to know how much of the returned
			// array holds data.
			FDecodeByteLength = 0;
			Result = s;
			return Result;
		}
		[TIdentifierAttribute("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FDecodeBuf = null;
				base.Dispose();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Doubles FDecodeByteLength, starting at 16 when it is zero, and grows only when the byte
		/// length is below the new size.
		/// </summary>
		internal void GrowDecodeByteBuf()
		{
			var iNewLength = FDecodeByteLength << 1;
			// When doubling overflows to a negative length it falls back to 16, which is not above
			// the current length, so nothing grows.
			if (iNewLength < 1) iNewLength = 16;
			byte[] pbNewBuf = default;
			if (FDecodeByteLength < iNewLength)
			{
				FDecodeByteLength = iNewLength;
				byte[] pbOldBuf = FDecodeByteBuf;
				var allocLength = iNewLength;
				if (iNewLength < 0) allocLength = 0;
				var allocated = new byte[allocLength];
				if (iNewLength > 0 && pbOldBuf != null)
				{
					var copyLength = pbOldBuf.Length;
					if (copyLength > iNewLength) copyLength = iNewLength;
					if (copyLength > 0) Array.Copy(pbOldBuf, allocated, copyLength);
				}
				pbNewBuf = allocated;
				if (FDecodeBuf != null) TDBXPlatform.CopyByteArray(FDecodeByteBuf, 0, pbNewBuf, 0, FDecodeOff);
				FDecodeByteBuf = pbNewBuf;
			}
		}
		internal bool DecodeCharsToBytes([In] byte[] InBuf, [In] int InOff, [In] byte[] DecodeByteBuf, [In] int InOutOff, [In] int InMaxOff)
		{
			bool Result;
			char c;
			var InOut0 = InOff;
			var InOut1 = InOutOff;
			var InMaxOff1 = InMaxOff;
			DBXPlatform.DecrAfter(ref InOut0);
			// InMaxOff1 is two below the end. The loop runs while at least two unread bytes
			// remain, and a single leftover byte is kept as FHalfChar.
			InMaxOff1 -= 2;
			// Completes the char whose high byte ended the previous chunk; the stored high byte is
			// written second.
			if (FHasHalfChar)
			{
				if (DBXPlatform.Incr(ref FDecodeByteOff) >= FDecodeByteLength)
				{
					FDecodeByteOff = InOut1;
					Result = false;
					return Result;
				}
				if ((InOut1 + 2) >= FDecodeByteLength)
				{
					GrowDecodeByteBuf();
				}
				// The argument array can be stale after a grow, so writes go to the current field.
				DecodeByteBuf = FDecodeByteBuf;
				DecodeByteBuf[DBXPlatform.Incr(ref InOut1)] = (byte)(InBuf[DBXPlatform.Incr(ref InOut0)] & 255);
				DecodeByteBuf[DBXPlatform.Incr(ref InOut1)] = FHalfChar;
				FHasHalfChar = false;
			}
			if (InOut0 < InMaxOff1)
			{
				do
				{
					// Pairs arrive high byte first and are written low byte first: input 0x12 0x34
					// gives char 0x1234 and output 0x34 0x12.
					c = (char)((InBuf[DBXPlatform.Incr(ref InOut0)] & 255) << 8 | InBuf[DBXPlatform.Incr(ref InOut0)] & 255);
					if (c == 0 && FNullTerminated)
					{
						FDecodeByteOff = InOut1;
						Result = true;
						return Result;
					}
					if ((InOut1 + 2) >= FDecodeByteLength)
					{
						GrowDecodeByteBuf();
					}
					DecodeByteBuf = FDecodeByteBuf;
					DecodeByteBuf[DBXPlatform.Incr(ref InOut1)] = (byte)(c & 255);
					DecodeByteBuf[DBXPlatform.Incr(ref InOut1)] = (byte)(c >> 8);
				} while (InOut0 < InMaxOff1);
			}
			if (InOut0 == InMaxOff1)
			{
				FHalfChar = InBuf[DBXPlatform.Incr(ref InOut0)];
				FHasHalfChar = true;
			}
			if ((InOut1 + 2) >= FDecodeByteLength)
			{
				GrowDecodeByteBuf();
			}
			FDecodeByteOff = InOut1;
			Result = true;
			return Result;
		}
		[Browsable(false)]
		public int DecodeLength
		{
			get
			{
				int Result;
				Result = FDecodeLength;
				return Result;
			}
		}
		[Browsable(false)]
		public int DecodeByteOff
		{
			get
			{
				int Result;
				Result = FDecodeByteOff;
				return Result;
			}
		}
		static TDBXStringDecoder()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXStream).TypeHandle);
		}
		public TDBXStringDecoder()
		{
		}
	}
}
