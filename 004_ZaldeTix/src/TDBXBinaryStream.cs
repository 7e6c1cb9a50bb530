/*
 * Reads packed database field values from a byte buffer, one field at a time, with each read
 * starting at the offset FOff. Every Read or Skip call decodes the header byte at FOff, hands the
 * actual unpacking to TDBXFieldPacker, and moves FOff past the field; most of them also advance
 * FCurrentOrdinal by one. In most headers the low five bits give the payload length, so a field
 * spans 1 + (header & 31) bytes. Decimal values are unpacked into the shared buffer
 * FBigDecimalBuffer and then read through the BigDecimal properties, and the nanoseconds of a
 * timestamp are kept in FNanos until the next ReadTimestamp.
 */
using Elrevia.Delphi;
using ZaldeTix;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ZaldeTix.Units;
using TClass = Elrevia.Delphi.ClassReference;

namespace ZaldeTix {
	[TUnitName("ZaldeTix.DBXStream")]
	public partial class TDBXBinaryStream : System.IDisposable {
		/// <summary>
		/// Set by the first Dispose so that later calls do nothing.
		/// </summary>
		protected internal bool Disposed_;
		
		/// <summary>
		/// Chooses whether SkipNullTermString scans for a string terminator in steps of two bytes
		/// or three.
		/// </summary>
		protected internal bool FTwoByteStringTerminator;
		
		protected internal byte[] FBuf;
		protected internal int FBufLength;
		protected internal int FOff;
		protected internal int FCurrentOrdinal;
		protected internal byte[] FBigDecimalBuffer;
		/// <summary>
		/// A one-element array so that TDBXFieldPacker.UnpackBigDecimal can write the magnitude
		/// byte count into element 0.
		/// </summary>
		protected internal int[] FBigDecimalLength;
		protected internal int FBigDecimalScale;
		protected internal int FBigDecimalSignum;
		internal int FNanos;
		internal int FMinBufSize;
		/// <summary>
		/// Gives FBigDecimalBuffer 32 bytes and FBigDecimalLength one slot; any existing contents
		/// are kept up to those lengths.
		/// </summary>
		public TDBXBinaryStream() {
			var __self = this;
			var __src0001 = FBigDecimalBuffer;
			var __dest0002 = new byte[32];
			int __len0002;
			if(__src0001 != null) {
				if((__len0002 = __src0001.Length)>32) {
					__len0002 = 32;
				}
				if(__len0002>0) {
					Array.Copy(__src0001, __dest0002, __len0002);
				}
			}
			__self.FBigDecimalBuffer = __dest0002;
			var __src0003 = FBigDecimalLength;
			var __dest0004 = new int[1];
			if(__src0003 != null) {
				int __len0004;
				if((__len0004 = __src0003.Length)>1) {
					__len0004 = 1;
				}
				if(__len0004>0) {
					Array.Copy(__src0003, __dest0004, __len0004);
				}
			}
			__self.FBigDecimalLength = __dest0004;
		}
		[TIdentifier("Destroy")]
		public virtual void Dispose() {
			// Drops every buffer only once; after this, any read indexes a null FBuf and throws
			// NullReferenceException.
			if(!Disposed_) {
				FBigDecimalBuffer = null;
				FBigDecimalLength = null;
				FBuf = null;
				Disposed_ = true;
			}
		}
        public void Growbuf([In] int BytesNeeded)
        {
			byte[] __NewBuf = default;
			var __src0001 = __NewBuf;
			var __src0002 = FBuf;
			// The new size is the old length plus BytesNeeded, clamped at zero; for example,
			// FBufLength 16 and BytesNeeded 8 give a 24-byte array that keeps the first 16 bytes.
			var __srcLen = FBufLength + BytesNeeded;
			var __dest0001 = __src0002;
			var __destLen = __srcLen;
			if(__srcLen<0) {
				__destLen = 0;
			}
			var __dest0002 = new byte[__destLen];
			if(__srcLen>0 && __dest0001 != null) {
				int __len0002;
				if((__len0002 = __dest0001.Length)>__srcLen) {
					__len0002 = __srcLen;
				}
				if(__len0002>0) {
					Array.Copy(__dest0001, __dest0002, __len0002);
				}
			}
			__src0001 = __dest0002;
			TDBXPlatform.CopyByteArray(FBuf, 0, __src0001, 0, FBufLength);
			FBuf = __src0001;
			// FBufLength follows the real array length, not the requested size.
			FBufLength = (__src0001==null)?0:(__src0001.Length);
        }
		/// <summary>
		/// Moves the offset without counting a field, so CurrentOrdinal stays the same.
		/// </summary>
		public int Skip([In] int Length) {
			FOff += Length;
			var __ret = Length;
			return __ret;
		}
		public bool ReadBoolean() {
			// The value is bit 64 of the single header byte, and the field is one byte long.
			var __ret = (FBuf[FOff++] & 64)!=0;
			FCurrentOrdinal++;
			return __ret;
		}
		public byte ReadByte() {
			var __TempPacket = (FBuf[FOff] & 31);
			var __Result = TDBXFieldPacker.UnpackAsciiShort(FBuf, FOff);
			FOff = FOff + 1 + __TempPacket;
			FCurrentOrdinal++;
			// The value is decoded as a short and then cast, so anything outside 0–255 is cut down
			// to its low byte.
			var __ret = (byte)__Result;
			return __ret;
		}
        public short ReadInt8()
        {
			var __TempPacket = (FBuf[FOff] & 31);
			var __Result = TDBXFieldPacker.UnpackAsciiShort(FBuf, FOff);
			FOff = FOff + 1 + __TempPacket;
			FCurrentOrdinal++;
			var __ret = __Result;
			return __ret;
        }
		public int ReadInt32() {
			var __TempPacket = (FBuf[FOff] & 31);
			var __Result = TDBXFieldPacker.UnpackAsciiInt(FBuf, FOff);
			FOff = FOff + 1 + __TempPacket;
			FCurrentOrdinal++;
			var __ret = __Result;
			return __ret;
		}
		public short ReadInt16() {
			var __TempPacket = (FBuf[FOff] & 31);
			var __Result = TDBXFieldPacker.UnpackAsciiShort(FBuf, FOff);
			FOff = FOff + 1 + __TempPacket;
			FCurrentOrdinal++;
			var __ret = __Result;
			return __ret;
		}
		public long ReadInt64() {
			var __TempPacket = (FBuf[FOff] & 31);
			var __Result = TDBXFieldPacker.UnpackAsciiLong(FBuf, FOff);
			FOff = FOff + 1 + __TempPacket;
			FCurrentOrdinal++;
			var __ret = __Result;
			return __ret;
		}
		public float ReadSingle() {
			var __TempPacket = (FBuf[FOff] & 31);
			var __Result = TDBXFieldPacker.UnpackFloat(FBuf, FOff);
			FOff = FOff + 1 + __TempPacket;
			FCurrentOrdinal++;
			var __ret = __Result;
			return __ret;
		}
		public long ReadDoubleAsInt64() {
			var __TempPacket = (FBuf[FOff] & 31);
			var __Result = TDBXFieldPacker.UnpackDoubleAsInt64(FBuf, FOff);
			FOff = FOff + 1 + __TempPacket;
			FCurrentOrdinal++;
			var __ret = __Result;
			return __ret;
		}
		public double ReadDouble() {
			var __TempPacket = (FBuf[FOff] & 31);
			var __Result = TDBXFieldPacker.UnpackDouble(FBuf, FOff);
			FOff = FOff + 1 + __TempPacket;
			FCurrentOrdinal++;
			var __ret = __Result;
			return __ret;
		}
		public long ReadTimestamp() {
			var __Start = FOff;
			// The outer header at __Start gives the total length; the next byte is the header of a
			// nested long that holds the main value.
			var __TempPacket = (FBuf[FOff++] & 31);
			long __Result;
			var __TempPacket_Temp = (FBuf[FOff] & 31);
			__Result = TDBXFieldPacker.UnpackAsciiLong(FBuf, FOff++);
			FOff = FOff + __TempPacket_Temp;
			FNanos = 0;
			// Nanoseconds are present only when the outer length goes past the nested long; for
			// example, total 8 with a 3-byte long leaves FOff at 5 and 8 > 5, so four bytes at
			// 5..8 are read and FOff ends at 9.
			if((__Start + __TempPacket) > FOff) {
				FNanos = TDBXFieldPacker.UnpackInt(FBuf, FOff);
				FOff = FOff + 4;
			}
			FCurrentOrdinal++;
			var __ret = __Result;
			return __ret;
		}
		public int ReadTimestampNanos() {
			// Returns the value from the most recent ReadTimestamp, which is 0 if that field
			// carried no nanoseconds.
			var __ret = FNanos;
			return __ret;
		}
		public void ReadBigDecimalBuffer() {
			var N = FBuf[FOff];
			// The payload holds a scale byte and then the magnitude, so the magnitude is one byte
			// shorter than the header length.
			var __TempPacket = (N & 31) - 1;
			FBigDecimalScale = FBuf[FOff + 1] & 127;
			// Clear bit 64 means negative; a positive header with no magnitude bytes means zero.
			// For example, header 0x45 has five payload bytes, signum 1, and moves FOff by 6.
			if((N & 64) == 0) {
				FBigDecimalSignum = -1;
			} else {
				if(__TempPacket>0) {
					FBigDecimalSignum = 1;
				} else {
					FBigDecimalSignum = 0;
				}
			}
			TDBXFieldPacker.UnpackBigDecimal(FBuf, FOff, FBigDecimalBuffer, FBigDecimalLength);
			FOff = FOff + 1 + __TempPacket + 1;
			FCurrentOrdinal++;
		}
		public bool BigDecimalFitsInInt64() {
			int __ret;
			// False when the magnitude is longer than 8 bytes, or exactly 8 with the top bit of
			// the first byte set, since that would be negative as a signed long; for example, 8
			// bytes starting with 0x80 return false.
			if(FBigDecimalLength[0]>=8 && (FBigDecimalLength[0]!=8 || (FBigDecimalBuffer[0] & 128)!=0)) {
				__ret = 0;
			} else {
				__ret = 1;
			}
			return __ret != 0;
		}
		protected internal void SetMinBufferSize([In] int Size) {
			var __self = this;
			// The buffer only grows; when Size is not larger than FBufLength, nothing changes,
			// FMinBufSize included.
			if(FBufLength<Size) {
				var __src0002 = FBuf;
				var __dest0001 = __src0002;
				var __destLen = Size;
				if(Size<0) {
					__destLen = 0;
				}
				var __dest0002 = new byte[__destLen];
				if(Size>0 && __dest0001 != null) {
					int __len0002;
					if((__len0002 = __dest0001.Length)>Size) {
						__len0002 = Size;
					}
					if(__len0002>0) {
						Array.Copy(__dest0001, __dest0002, __len0002);
					}
				}
				__self.FBuf = __dest0002;
				FBufLength = Size;
				FMinBufSize = Size;
			}
		}
		protected internal int SkipNullTermString() {
			var __Start = FOff;
			// The scan starts one byte past the header at FOff, and the count returned is measured
			// from FOff.
			if(FTwoByteStringTerminator) {
				__Start++;
				// Steps in two-byte units until it finds a zero pair; for example, at FOff 0 the
				// bytes [0, 'a', 0, 0, 0] stop at 3 and return 5.
				while(FBuf[__Start] != 0 || FBuf[__Start + 1] != 0) {
					__Start = __Start + 2;
				}
				__Start++;
			} else {
				__Start++;
				// In the three-byte mode, steps in three-byte units until it finds three zero
				// bytes.
				while(FBuf[__Start] != 0 || FBuf[__Start+1] != 0 || FBuf[__Start+2] != 0) {
					__Start = __Start + 3;
				}
			}
			__Start++;
			var __ret = __Start - FOff;
			return __ret;
		}
		protected internal void SkipField() {
			int __SkipCount = default;
			var N = FBuf[FOff];
			// The header bits are tested in this order, so a byte with several flags takes the
			// first match; for example, 0x60 is treated as a short field because bit 32 is tested
			// before bit 64.
			if((N & 128)!=0) {
				__SkipCount = 1;
			} else if((N & 32) == 32) {
				__SkipCount = (N & 31)+1;
			} else if(N==2) {
				__SkipCount = 1;
			} else if((N & 16)==16) {
				// A two-byte big-endian length follows the header; for example, 0x10 0x01 0x02
				// skips 258 + 3 = 261 bytes.
				__SkipCount = ((FBuf[FOff + 1] & 255) << 8 | FBuf[FOff + 2] & 255)+3;
			} else if((N & 64)==64) {
				// A four-byte big-endian length follows the header, and the 5 adds the header and
				// length bytes.
				__SkipCount = ((FBuf[FOff + 1] & 255)<<24 | (FBuf[FOff+2] & 255)<<16 | (FBuf[FOff+3] & 255)<<8 | FBuf[FOff+4])+5;
			} else if((N & 8)==8) {
				__SkipCount = TDBXFieldPacker.GetBlobHeaderLength(FBuf, FOff);
			} else if(N==0) {
				__SkipCount = SkipNullTermString();
			} else {
				// An unknown header moves nothing, yet the ordinal still advances.
				__SkipCount = 0;
			}
			FOff += __SkipCount;
			FCurrentOrdinal++;
		}
		protected internal long GetBigDecimalBufferAsInt64() {
			long __ret;
			int __Len, __i, __Stop;
			// At most the first 8 magnitude bytes are used; callers should check
			// BigDecimalFitsInInt64 first.
			if(FBigDecimalLength[0]<8) {
				__Len = FBigDecimalLength[0];
			} else {
				__Len = 8;
			}
			__ret = 0;
			var __First = 0;
			__Len--;
			__i = __First;
			__Stop = __Len;
			if(__i<=__Stop) {
				__Stop++;
				do {
					__ret <<= 8;
					// Builds the value big-endian; for example, bytes 0x01 0x02 give 258. A length
					// of zero returns 0, and the sign is held apart in BigDecimalSignum.
					__ret |= (long)FBigDecimalBuffer[__i] & 255;
					__i++;
				}
				while(__i!=__Stop);
			}
			return __ret;
		}
		protected internal int GetBigDecimalLength() {
			int __ret;
			__ret = FBigDecimalLength[0];
			return __ret;
		}
		[Browsable(false)]
		public int MinBufferSize {
			get {
				int __ret;
				__ret = FMinBufSize;
				return __ret;
			}
			[param: In]
            set {
				SetMinBufferSize(value);
			}
		}
		[Browsable(false)]
		public byte[] Buffer {
			get {
				byte[] __ret;
				// Hands out the same array the reads use, so writing into it changes what later
				// reads return.
				__ret = FBuf;
				return __ret;
			}
		}
		[Browsable(false)]
		public int BufferOffset {
			get {
				int __ret;
				__ret = FOff;
				return __ret;
			}
		}
		[Browsable(false)]
		public byte[] BigDecimalBuffer {
			get {
				byte[] __ret;
				__ret = FBigDecimalBuffer;
				return __ret;
			}
		}
		[Browsable(false)]
		public long BigDecimalBufferAsInt64 {
			get {
				long __ret;
				__ret = GetBigDecimalBufferAsInt64();
				return __ret;
			}
		}
		[Browsable(false)]
		public int BigDecimalLength {
			get {
				int __ret;
				__ret = GetBigDecimalLength();
				return __ret;
			}
		}
		[Browsable(false)]
		public int BigDecimalSignum {
			get {
				int __ret;
				__ret = FBigDecimalSignum;
				return __ret;
			}
		}
		[Browsable(false)]
		public int BigDecimalScale {
			get {
				int __ret;
				__ret = FBigDecimalScale;
				return __ret;
			}
		}
		[Browsable(false)]
		public int CurrentOrdinal {
			get {
				int __ret;
				__ret = FCurrentOrdinal;
				return __ret;
			}
		}
		public void Free() {
			// Passes this instance to TObjectHelper, like the class-level helpers below, which
			// cast Self to TClass first.
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(TClass))]
		public TClass ClassType() {
			TClass __ret;
			__ret = TObjectHelper.ClassType(this);
			return __ret;
		}
		[TMethod(4u)]
		public static string ClassName(v Self) {
			var __ret = TObjectHelper.ClassName((TClass)Self);
			return __ret;
		}
		[TMethod(4u)]
		public static bool ClassNameIs(v Self, [In] string Name) {
			var __ret = TObjectHelper.ClassNameIs((TClass)Self, Name);
			return __ret;
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(v Self) {
			TClass __ret;
			__ret = TObjectHelper.ClassParent((TClass)Self);
			return __ret;
		}
		[TMethod(4u)]
		public static Type ClassInfo(v Self) {
			Type __ret;
			__ret = TObjectHelper.ClassInfo((TClass)Self);
			return __ret;
		}
		[TMethod(4u)]
		public static bool InheritsFrom(v Self, TClass AClass) {
			var __ret = TObjectHelper.InheritsFrom((TClass)Self, AClass);
			return __ret;
		}
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(v Self, [In] string AName) {
			var __ret = TObjectHelper.MethodAddress((TClass)Self, AName);
			return __ret;
		}
		[TMethod(4u)]
		public static string MethodName(v Self, System.Reflection.MemberInfo ACode) {
			var __ret = TObjectHelper.MethodName((TClass)Self, ACode);
			return __ret;
		}
		public Object FieldAddress([In] string AName) {
			Object __ret;
			__ret = TObjectHelper.FieldAddress(this, AName);
			return __ret;
		}
		public void Dispatch(ref Object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TDBXBinaryStream() {
			// Runs DBXStream's static constructor first, so its static setup is done before this
			// type is used.
			RuntimeHelpers.RunClassConstructor(typeof(DBXStream).TypeHandle);
		}
}
}

//end of file
