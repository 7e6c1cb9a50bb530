/*
 * Decodes a byte stream into a growing char array, and holds the constant tables and error type
 * that go with that stream format. TDBXCharDecoder copies one byte per char until it meets a 255
 * marker byte. From then on it reads two-byte big-endian chars, and it keeps an odd trailing byte
 * between calls so the input may arrive in pieces. InitDecoder must run before the first Decode,
 * because it sets the write index to -1. The buffer grows on demand by doubling, and PreventGrowth
 * can block that growth. TDBXFieldHeader and TDBXJSonErrorCodes carry only constants,
 * TDBXJSonError keeps a JSON error code beside the base error, and each static constructor first
 * runs the DBXStream class constructor.
 */
namespace ZaldeTix
{
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using ZaldeTix.Units;

	[TUnitName("ZaldeTix.DBXStream")]
	public abstract partial class TDBXCharDecoder : System.IDisposable
	{
		/// <summary>
		/// Set by Dispose so that a second call does nothing.
		/// </summary>
		internal protected bool Disposed_;
		/// <summary>
		/// Becomes true once the 255 marker byte is read, and from then on every Decode call goes
		/// straight to DecodeChars.
		/// </summary>
		internal protected bool FHitChar;
		/// <summary>
		/// FHasHalfChar and FHalfChar hold a lone trailing byte left at the end of a slice; that
		/// byte becomes the high byte of the next char.
		/// </summary>
		internal protected bool FHasHalfChar;
		internal protected byte FHalfChar;
		/// <summary>
		/// Capacity that growth checks compare against; it is kept apart from FDecodeBuf.Length and
		/// is raised only by GrowDecodeBufTo.
		/// </summary>
		internal protected int FDecodeLength;
		/// <summary>
		/// When set, a zero byte in single-byte mode or a zero char in two-byte mode ends decoding
		/// without being stored.
		/// </summary>
		internal protected bool FNullTerminated;
		/// <summary>
		/// Index of the last char written, not a count: -1 means empty, so the number of decoded
		/// chars is FDecodeOff + 1.
		/// </summary>
		internal protected int FDecodeOff;
		internal protected char[] FDecodeBuf;
		internal protected bool FAddQuotes;
		/// <summary>
		/// While true, every call to GrowDecodeBufTo throws, even one that would not need to
		/// enlarge the buffer.
		/// </summary>
		internal bool FPreventGrowth;
		/// <summary>
		/// Resets the per-value state only. FNullTerminated, the buffer and its capacity stay as
		/// they are, so one buffer serves many values.
		/// </summary>
		public void InitDecoder()
		{
			this.FDecodeOff = -1;
			this.FHitChar = false;
			this.FHasHalfChar = false;
			this.FAddQuotes = false;
		}
		/// <summary>
		/// Makes the buffer hold at least InNewSize chars. It returns true whenever it returns and
		/// throws when growth is blocked, so callers' false branches are reached only through that
		/// exception path.
		/// </summary>
		public bool GrowDecodeBufTo([In] int InNewSize)
		{
			int L1 = InNewSize;
			if (this.FPreventGrowth)
			{
				throw new Exception("Unexpected growth");
			}
			// A size below one, as from doubling a zero capacity, becomes 16, so the first write
			// on a fresh decoder gets 16 slots.
			if (L1 < 1)
			{
				L1 = 16;
			}
			bool Result_ = default(bool);
			char[] LBuffer = default(char[]);
			// A request no larger than the current capacity leaves the buffer untouched.
			if (this.FDecodeLength < L1)
			{
				this.FDecodeLength = L1;
				char[] L4 = LBuffer;
				int L3 = L1;
				if (L1 < 0)
				{
					L3 = 0;
				}
				char[] L5 = new char[L3];
				char[] L2 = L5;
				if (L1 > 0 && L4 != null)
				{
					int L6;
					if ((L6 = L4.Length) > L1)
					{
						L6 = L1;
					}
					if (L6 > 0)
					{
						Array.Copy(L4, L2, L6);
					}
				}
				LBuffer = L5;
				// Callers have already advanced FDecodeOff to the slot they are about to fill, so
				// copying FDecodeOff chars carries over exactly indices 0..FDecodeOff-1. For
				// example, with 16 slots full, FDecodeOff becomes 16, the buffer grows to 32, 16
				// chars are copied and the new char lands at 16.
				if (this.FDecodeBuf != null)
				{
					TDBXPlatform.CopyCharArray(this.FDecodeBuf, 0, LBuffer, 0, this.FDecodeOff);
				}
				this.FDecodeBuf = LBuffer;
			}
			Result_ = true;
			return Result_;
		}
		/// <summary>
		/// Appends the chars decoded from Buf[InBufOff, InBufOff + MaxBytes) and returns true once
		/// the slice is used up or a null terminator is met. Example: bytes 41 FF 00 42 store 'A',
		/// switch modes at FF, then store 'B' from 00 42.
		/// </summary>
		public bool Decode([In] byte[] Buf, [In] int InBufOff, [In] int MaxBytes)
		{
			int I = InBufOff;
			byte B;
			// Exclusive end of the slice; a zero MaxBytes decodes nothing and returns true.
			int MaxOff = I + MaxBytes;
			if (this.FHitChar)
			{
				return this.DecodeChars(Buf, I, MaxOff);
			}
			if (I < MaxOff)
			{
				do
				{
					B = Buf[I];
					if (B == 0 && this.FNullTerminated)
					{
						return true;
					}
					// The marker byte is consumed but not stored, and the rest of this slice is
					// handed to two-byte decoding.
					if (B == 255)
					{
						this.FHitChar = true;
						I += 1;
						return this.DecodeChars(Buf, I, MaxOff);
					}
					// Advances the write index before the capacity check, then doubles capacity
					// when the new index falls outside it.
					if (DBXPlatform.Incr(ref this.FDecodeOff) >= this.FDecodeLength && !this.GrowDecodeBufTo(this.FDecodeLength << 1))
					{
						return false;
					}
					// Each byte becomes a char in the range 0 to 255.
					this.FDecodeBuf[this.FDecodeOff] = (char)(B & 255);
					I++;
				}
				while (I < MaxOff);
			}
			return true;
		}
		/// <summary>
		/// Appends a '\0' after the decoded chars; it grows by one slot only when the buffer is
		/// already full.
		/// </summary>
		public void AddNullChar()
		{
			this.FDecodeOff++;
			if (this.FDecodeOff >= this.FDecodeLength)
			{
				this.GrowDecodeBufTo(this.FDecodeLength + 1);
			}
			this.FDecodeBuf[this.FDecodeOff] = '\0';
		}

		[TIdentifierAttribute("Destroy")]
		public virtual void Dispose()
		{
			// The buffer reference is dropped only on the first call.
			if (!this.Disposed_)
			{
				this.FDecodeBuf = null;
				this.Disposed_ = true;
			}
		}
		internal bool DecodeChars([In] byte[] Buf, [In] int InBufOff, [In] int InMaxOff)
		{
			char Ch2;
			int MaxOff;
			int I = InBufOff;
			MaxOff = InMaxOff;
			DBXPlatform.DecrAfter(ref I);
			// With MaxOff two below the end, the test I < MaxOff means at least two unread bytes
			// remain.
			MaxOff -= 2;
			// Completes a char split across calls: the saved byte becomes the high byte, and the
			// first byte of this slice becomes the low byte.
			if (this.FHasHalfChar)
			{
				I++;
				Ch2 = (char)(this.FHalfChar << 8 | Buf[I] & 255);
				this.FDecodeOff++;
				if (this.FDecodeOff >= this.FDecodeLength && !this.GrowDecodeBufTo(this.FDecodeLength << 1))
				{
					return false;
				}
				this.FDecodeBuf[this.FDecodeOff] = Ch2;
				this.FHasHalfChar = false;
			}
			if (I < MaxOff)
			{
				do
				{
					// The first byte read is the high byte, so 00 42 gives 'B' and 30 42 gives
					// U+3042.
					Ch2 = (char)((Buf[DBXPlatform.Incr(ref I)] & 255) << 8 | Buf[DBXPlatform.Incr(ref I)] & 255);
					if (Ch2 == 0 && this.FNullTerminated)
					{
						return true;
					}
					this.FDecodeOff++;
					if (this.FDecodeOff >= this.FDecodeLength && !this.GrowDecodeBufTo(this.FDecodeLength << 1))
					{
						return false;
					}
					this.FDecodeBuf[this.FDecodeOff] = Ch2;
				}
				while (I < MaxOff);
			}
			// Exactly one byte is left. For example, with InBufOff 2 and end 5, one pair is read
			// and Buf[4] is saved as FHalfChar for the next call.
			if (I == MaxOff)
			{
				I++;
				this.FHalfChar = Buf[I];
				this.FHasHalfChar = true;
			}
			return true;
		}

		/// <summary>
		/// Index of the last valid char in DecodeBuf, or -1 when nothing has been decoded.
		/// </summary>
		[Browsable(false)]
		public int DecodeOff
		{
			get
			{
				int result = this.FDecodeOff;
				return result;
			}
		}

		/// <summary>
		/// The array can be longer than the decoded text; read it only up to DecodeOff.
		/// </summary>
		[Browsable(false)]
		public char[] DecodeBuf
		{
			get
			{
				char[] result = this.FDecodeBuf;
				return result;
			}
		}

		/// <summary>
		/// Set this when the buffer has been sized ahead of time; any later growth request then
		/// throws.
		/// </summary>
		[Browsable(false)]
		public bool PreventGrowth
		{
			set
			{
				this.FPreventGrowth = value;
			}
		}
		/// <summary>
		/// These members forward to TObjectHelper with this instance or the given MetaClass and add
		/// no logic of their own.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}
		[TMethod(4u)]
		public static string ClassName(MetaClass Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		[TMethod(4u)]
		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		[TMethod(4u)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(MetaClass Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}
		[TMethod(4u)]
		public static Type ClassInfo(MetaClass Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		[TMethod(4u)]
		public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		[TMethod(4u)]
		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		[TMethod(4u)]
		public static string MethodName(MetaClass Self, MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		public object FieldAddress([In] string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the DBXStream class constructor to run before this type is first used.
		/// </summary>
		static TDBXCharDecoder()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXStream).TypeHandle);
		}
		public TDBXCharDecoder()
		{
		}
	}

	[TUnitName("ZaldeTix.DBXStream")]
	public partial class TDBXColumnFlags
	{
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}
		[TMethod(4u)]
		public static string ClassName(MetaClass Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		[TMethod(4u)]
		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		[TMethod(4u)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(MetaClass Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}
		[TMethod(4u)]
		public static Type ClassInfo(MetaClass Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		[TMethod(4u)]
		public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		[TMethod(4u)]
		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		[TMethod(4u)]
		public static string MethodName(MetaClass Self, MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		public object FieldAddress([In] string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the DBXStream class constructor to run before this type is first used.
		/// </summary>
		static TDBXColumnFlags()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXStream).TypeHandle);
		}
		public TDBXColumnFlags()
		{
		}
	}
	[TUnitName("ZaldeTix.DBXStream")]
	public partial class TDBXFieldHeader
	{
		/// <summary>
		/// FNullMask (192) covers both FNullValue (128) and FAssignedNull (192), so masking a
		/// header byte with it tells the two cases apart.
		/// </summary>
		public const byte FNullValue = (byte)128;
		public const byte FAssignedNull = (byte)192;
		public const byte FNullMask = (byte)192;
		/// <summary>
		/// FPositive and FJSONField share the value 64 and read the same bit.
		/// </summary>
		public const byte FPositive = (byte)64;
		public const byte FNullTermStringField = (byte)0;
		public const byte FTinyField = (byte)32;
		public const byte FBigField = (byte)16;
		public const byte FJSONField = (byte)64;
		public const byte FCallbackField = (byte)2;
		public const byte FBlobHeader = (byte)8;
		public const byte FBlobRefHeader = (byte)12;
		/// <summary>
		/// FBlobMask is 64 | 32 | 16 | 8, which spans FJSONField, FTinyField, FBigField and
		/// FBlobHeader; FBlobRefHeader (12) is FBlobHeader with bit 4 added.
		/// </summary>
		public const byte FBlobMask = (byte)120;
		public const byte FTinyHeaderLength = (byte)1;
		public const byte FNullTermLength = (byte)4;
		public const byte FOldNullTermLength = (byte)2;
		public const byte FJSONBlockLength = (byte)5;
		/// <summary>
		/// Each overhead is its length plus one: 4 + 1 = 5 and 2 + 1 = 3.
		/// </summary>
		public const byte FNullTermOverHead = (byte)5;
		public const byte FOldNullTermOverHead = (byte)3;
		/// <summary>
		/// Keeps the low five bits of a header byte, giving values 0 to 31.
		/// </summary>
		public const byte FTinyHeaderLengthMask = (byte)31;
		public const byte FBigHeaderLength = (byte)3;
		public const byte FSmallBlobHeaderLength = (byte)5;
		public const byte FMaxHeaderLength = (byte)14;
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}
		[TMethod(4u)]
		public static string ClassName(MetaClass Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		[TMethod(4u)]
		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		[TMethod(4u)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(MetaClass Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}
		[TMethod(4u)]
		public static Type ClassInfo(MetaClass Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		[TMethod(4u)]
		public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		[TMethod(4u)]
		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		[TMethod(4u)]
		public static string MethodName(MetaClass Self, MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		public object FieldAddress([In] string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the DBXStream class constructor to run before this type is first used.
		/// </summary>
		static TDBXFieldHeader()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXStream).TypeHandle);
		}
		public TDBXFieldHeader()
		{
		}
	}

	[TUnitName("ZaldeTix.DBXStream")]
	public class TDBXJSonError : TDBXError
	{
		internal int FJSonErrorCode;
		internal const byte FSerialVersionUID = (byte)1;
		/// <summary>
		/// The base error always receives the fixed code 30, and the caller's JSON-specific code is
		/// kept separately and exposed through JSonErrorCode.
		/// </summary>
		public TDBXJSonError([In] int ErrorCode, [In] string Message, [In] Exception Ex) : base(30, Message, Ex)
		{
			this.FJSonErrorCode = ErrorCode;
		}
		[Browsable(false)]
		public int JSonErrorCode
		{
			get
			{
				int result = this.FJSonErrorCode;
				return result;
			}
		}
		static TDBXJSonError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXStream).TypeHandle);
		}
	}

	[TUnitName("ZaldeTix.DBXStream")]
	public partial class TDBXJSonErrorCodes
	{
		/// <summary>
		/// Values run from 1 to 5, then 7; no constant here has the value 6.
		/// </summary>
		public const byte ServerError = (byte)1;
		public const byte ParseError = (byte)2;
		public const byte BadCall = (byte)3;
		public const byte MemberOutOfSequence = (byte)4;
		public const byte ServiceError = (byte)5;
		public const byte ProcedureNotFound = (byte)7;
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}
		[TMethod(4u)]
		public static string ClassName(MetaClass Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		[TMethod(4u)]
		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		[TMethod(4u)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(MetaClass Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}
		[TMethod(4u)]
		public static Type ClassInfo(MetaClass Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		[TMethod(4u)]
		public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		[TMethod(4u)]
		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		[TMethod(4u)]
		public static string MethodName(MetaClass Self, MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		public object FieldAddress([In] string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the DBXStream class constructor to run before this type is first used.
		/// </summary>
		static TDBXJSonErrorCodes()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXStream).TypeHandle);
		}
		public TDBXJSonErrorCodes()
		{
		}
	}
}
