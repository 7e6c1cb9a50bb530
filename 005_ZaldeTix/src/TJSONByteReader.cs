using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXJSON")]
	public partial class TJSONByteReader
	{
		internal byte[] FData;
		
		internal int FOffset;
		
		/// <summary>
		/// Exclusive end index in FData; every bound check compares FOffset with it directly.
		/// </summary>
		internal int FRange;
		
		/// <summary>
		/// When false, PeekByte returns raw bytes without decoding.
		/// </summary>
		internal bool FIsUTF8;
		
		/// <summary>
		/// Holds the escape text of the sequence being replayed; FUtf8offset is the next byte to
		/// return and FUtf8length is the number of bytes filled.
		/// </summary>
		internal byte[] FUtf8data;
		
		internal int FUtf8offset;
		
		internal int FUtf8length;
		
		public TJSONByteReader() : base()
		{
		}
		
		public TJSONByteReader([In] byte[] Data, [In] int Offset, [In] int Range) : base()
		{
			this.FData = Data;
			this.FOffset = Offset;
			this.FRange = Range;
			// A leading UTF-8 byte order mark switches this reader into UTF-8 mode.
			this.ConsumeBOM();
		}
		
		public TJSONByteReader([In] byte[] Data, [In] int Offset, [In] int Range, [In] bool IsUTF8) : base()
		{
			this.FData = Data;
			this.FOffset = Offset;
			this.FRange = Range;
			this.FIsUTF8 = IsUTF8;
			// Here the mark is skipped only when the caller has already asked for UTF-8.
			if (IsUTF8)
			{
				this.ConsumeBOM();
			}
		}
		
		public virtual byte ConsumeByte()
		{
			byte Result = default(byte);
			byte Result1;
			byte LByte;
			// PeekByte may decode a whole sequence and move FOffset, so MoveOffset then steps
			// inside the buffer. For C3 A9 the first call returns the backslash and the buffer
			// index becomes 1.
			LByte = this.PeekByte();
			this.MoveOffset();
			Result1 = LByte;
			Result = Result1;
			return Result;
		}
		
		public virtual byte PeekByte()
		{
			byte Result = default(byte);
			byte Result1;
			long LCodePoint;
			int LHighSurrogate;
			int LLowSurrogate;
			// Callers check Empty before peeking, since indexing past the array throws.
			if (!this.FIsUTF8)
			{
				Result1 = this.FData[this.FOffset];
			}
			else
			{
				// Bytes left in the buffer are replayed before anything new is decoded.
				if (this.FUtf8offset < this.FUtf8length)
				{
					Result1 = this.FUtf8data[this.FUtf8offset];
				}
				else
				{
					// Only bytes with the high bit set start a sequence; plain ASCII falls through
					// to the raw read below.
					if ((int) (((int) (this.FData[this.FOffset]) ) & ((int) (128)) ) != 0)
					{
						this.FUtf8offset = 0;
						// A lead byte of the form 110xxxxx starts a two-byte sequence, which needs
						// one continuation byte inside the range.
						if ((int) (((int) (this.FData[this.FOffset]) ) & ((int) (224)) ) == (int) (192))
						{
							// A sequence whose continuation bytes would fall at or beyond FRange
							// is reported as a bad start at the lead byte's offset.
							if ((int) (this.FOffset + 1) >= this.FRange)
							{
								throw new TJSONException(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUTF8Start"), (object[]) (new object[]{new TDBXInt32Object(this.FOffset)})));
							}
							// Each continuation byte must match 10xxxxxx; the error carries the
							// sequence length and that byte's offset.
							if ((int) (((int) (this.FData[this.FOffset + 1]) ) & ((int) (192)) ) != (int) (128))
							{
								throw new TJSONException(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUTF8UnexpectedByte"), (object[]) (new object[]{new TDBXInt32Object(2), new TDBXInt32Object(this.FOffset + 1)})));
							}
							// Writes a backslash, a u and four hex digits. For C3 A9 the lower
							// three digits come out as 0, 14 and 9, giving the value E9.
							this.SetUtf8DataLength(6);
							this.FUtf8length = 6;
							this.FUtf8data[0] = 92;
							this.FUtf8data[1] = 117;
							this.FUtf8data[2] = TJSONString.Hex(TInt15.MinValue);
							this.FUtf8data[3] = TJSONString.Hex((TInt15) (byte) (((int) (((int) (this.FData[this.FOffset]) ) & ((int) (28)) ) ) >> 2));
							this.FUtf8data[4] = TJSONString.Hex((TInt15) (byte) ((((int) (((int) (this.FData[this.FOffset]) ) & ((int) (3)) ) ) << 2 | ((int) (((int) (this.FData[this.FOffset + 1]) ) & ((int) (48)) ) ) >> 4)));
							this.FUtf8data[5] = TJSONString.Hex((TInt15) (byte) (((int) (this.FData[this.FOffset + 1]) ) & ((int) (15)) ));
							// FOffset jumps past the whole sequence now, so Offset already points
							// beyond it while the escape is still being replayed.
							this.FOffset += 2;
						}
						else
						{
							// A lead byte of the form 1110xxxx starts a three-byte sequence that
							// fills all four hex digits: E2 82 AC yields 2, 0, 10 and 12, giving
							// 20AC.
							if ((int) (((int) (this.FData[this.FOffset]) ) & ((int) (240)) ) == (int) (224))
							{
								if ((int) (this.FOffset + 2) >= this.FRange)
								{
									throw new TJSONException(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUTF8Start"), (object[]) (new object[]{new TDBXInt32Object(this.FOffset)})));
								}
								if ((int) (((int) (this.FData[this.FOffset + 1]) ) & ((int) (192)) ) != (int) (128))
								{
									throw new TJSONException(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUTF8UnexpectedByte"), (object[]) (new object[]{new TDBXInt32Object(3), new TDBXInt32Object(this.FOffset + 1)})));
								}
								if ((int) (((int) (this.FData[this.FOffset + 2]) ) & ((int) (192)) ) != (int) (128))
								{
									throw new TJSONException(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUTF8UnexpectedByte"), (object[]) (new object[]{new TDBXInt32Object(3), new TDBXInt32Object(this.FOffset + 2)})));
								}
								this.SetUtf8DataLength(6);
								this.FUtf8length = 6;
								this.FUtf8data[0] = 92;
								this.FUtf8data[1] = 117;
								this.FUtf8data[2] = TJSONString.Hex((TInt15) (byte) (((int) (this.FData[this.FOffset]) ) & ((int) (15)) ));
								this.FUtf8data[3] = TJSONString.Hex((TInt15) (byte) (((int) (((int) (this.FData[this.FOffset + 1]) ) & ((int) (60)) ) ) >> 2));
								this.FUtf8data[4] = TJSONString.Hex((TInt15) (byte) ((((int) (((int) (this.FData[this.FOffset + 1]) ) & ((int) (3)) ) ) << 2 | ((int) (((int) (this.FData[this.FOffset + 2]) ) & ((int) (48)) ) ) >> 4)));
								this.FUtf8data[5] = TJSONString.Hex((TInt15) (byte) (((int) (this.FData[this.FOffset + 2]) ) & ((int) (15)) ));
								this.FOffset += 3;
							}
							else
							{
								if ((int) (((int) (this.FData[this.FOffset]) ) & ((int) (248)) ) == (int) (240))
								{
									if ((int) (this.FOffset + 3) >= this.FRange)
									{
										throw new TJSONException(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUTF8Start"), (object[]) (new object[]{new TDBXInt32Object(this.FOffset)})));
									}
									if ((int) (((int) (this.FData[this.FOffset + 1]) ) & ((int) (192)) ) != (int) (128))
									{
										throw new TJSONException(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUTF8UnexpectedByte"), (object[]) (new object[]{new TDBXInt32Object(4), new TDBXInt32Object(this.FOffset + 1)})));
									}
									if ((int) (((int) (this.FData[this.FOffset + 2]) ) & ((int) (192)) ) != (int) (128))
									{
										throw new TJSONException(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUTF8UnexpectedByte"), (object[]) (new object[]{new TDBXInt32Object(4), new TDBXInt32Object(this.FOffset + 2)})));
									}
									if ((int) (((int) (this.FData[this.FOffset + 3]) ) & ((int) (192)) ) != (int) (128))
									{
										throw new TJSONException(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUTF8UnexpectedByte"), (object[]) (new object[]{new TDBXInt32Object(4), new TDBXInt32Object(this.FOffset + 3)})));
									}
									LCodePoint = (long) (this.FData[this.FOffset] & 7);
									LCodePoint = LCodePoint << 6 | (long) (this.FData[this.FOffset + 1] & 63);
									LCodePoint = LCodePoint << 6 | (long) (this.FData[this.FOffset + 2] & 63);
									LCodePoint = LCodePoint << 6 | (long) (this.FData[this.FOffset + 3] & 63);
									// For F0 9F 98 80 the code point 1F600 minus 10000 is F600.
									// Its top ten bits give the high surrogate D83D and its low
									// ten bits give DE00.
									LCodePoint -= 65536;
									LHighSurrogate = 55296;
									LHighSurrogate |= (int) (LCodePoint >> 10) & 1023;
									LLowSurrogate = 56320;
									LLowSurrogate |= (int) (LCodePoint & 1023);
									// Twelve bytes hold two escapes of six bytes each.
									this.SetUtf8DataLength(12);
									this.FUtf8length = 12;
									this.FUtf8data[0] = 92;
									this.FUtf8data[1] = 117;
									this.FUtf8data[2] = TJSONString.Hex((TInt15) (byte) ((LHighSurrogate & 61440) >> 12));
									this.FUtf8data[3] = TJSONString.Hex((TInt15) (byte) ((LHighSurrogate & 3840) >> 8));
									this.FUtf8data[4] = TJSONString.Hex((TInt15) (byte) ((LHighSurrogate & 240) >> 4));
									this.FUtf8data[5] = TJSONString.Hex((TInt15) (byte) (LHighSurrogate & 15));
									this.FUtf8data[6] = 92;
									this.FUtf8data[7] = 117;
									this.FUtf8data[8] = TJSONString.Hex((TInt15) (byte) ((LLowSurrogate & 61440) >> 12));
									this.FUtf8data[9] = TJSONString.Hex((TInt15) (byte) ((LLowSurrogate & 3840) >> 8));
									this.FUtf8data[10] = TJSONString.Hex((TInt15) (byte) ((LLowSurrogate & 240) >> 4));
									this.FUtf8data[11] = TJSONString.Hex((TInt15) (byte) (LLowSurrogate & 15));
									this.FOffset += 4;
								}
								else
								{
									// Any other lead byte, such as a stray 10xxxxxx continuation
									// byte, is rejected with its offset.
									throw new TJSONException(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUTF8InvalidHeaderByte"), (object[]) (new object[]{new TDBXInt32Object(this.FOffset)})));
								}
							}
						}
						// FUtf8offset was reset to 0 above, so the first escape byte, the
						// backslash, is returned.
						Result1 = this.FUtf8data[this.FUtf8offset];
					}
					else
					{
						Result1 = this.FData[this.FOffset];
					}
				}
			}
			Result = Result1;
			return Result;
		}
		
		public virtual bool Empty()
		{
			bool Result = default(bool);
			bool Result1;
			// The reader is empty only when both the raw data and any buffered escape are used up.
			Result1 = this.FOffset >= this.FRange && this.FUtf8offset >= this.FUtf8length;
			Result = Result1;
			return Result;
		}
		
		public virtual bool HasMore([In] int Size)
		{
			bool Result = default(bool);
			bool Result1;
			// Returns true when the raw position plus Size is still below FRange, or when the
			// buffer holds that many bytes past its index. With FOffset 5, FRange 8 and no buffer,
			// a Size of 2 gives true and a Size of 3 gives false.
			if (this.FOffset + Size < this.FRange)
			{
				Result1 = true;
			}
			else
			{
				if (this.FUtf8offset + Size < this.FUtf8length)
				{
					Result1 = true;
				}
				else
				{
					Result1 = false;
				}
			}
			Result = Result1;
			return Result;
		}
		
		protected internal virtual int GetOffset()
		{
			// Returns the raw position only, which runs ahead of the bytes returned so far while a
			// buffered escape is being replayed.
			int Result = default(int);
			int Result1;
			Result1 = this.FOffset;
			Result = Result1;
			return Result;
		}
		
		internal void ConsumeBOM()
		{
			// Requires at least one byte after the three-byte mark EF BB BF, so a range that holds
			// only the mark is neither skipped nor switched to UTF-8.
			if (this.FOffset + 3 < this.FRange && this.FData[this.FOffset] == 239 && this.FData[this.FOffset + 1] == 187 && this.FData[this.FOffset + 2] == 191)
			{
				this.FIsUTF8 = true;
				this.FOffset += 3;
			}
		}
		
		internal void MoveOffset()
		{
			// The buffer comes first, in the same order PeekByte uses, so both agree on which byte
			// is current.
			if (this.FUtf8offset < this.FUtf8length)
			{
				this.FUtf8offset++;
			}
			else
			{
				this.FOffset++;
			}
		}
		
		internal void SetUtf8DataLength(int Length)
		{
			byte[] LData;
			int LCount;
			// Allocates a fresh array of exactly Length bytes and keeps as many old bytes as fit.
			LData = new byte[Length];
			if (this.FUtf8data != null)
			{
				LCount = this.FUtf8data.Length;
				if (LCount > Length)
				{
					LCount = Length;
				}
				if (LCount > 0)
				{
					global::System.Array.Copy(this.FUtf8data, LData, LCount);
				}
			}
			this.FUtf8data = LData;
		}
		
		[Browsable(false)]
		public int Offset
		{
			get
			{
				int Result = default(int);
				int Result1;
				Result1 = this.GetOffset();
				Result = Result1;
				return Result;
			}
		}
		
		public void Free()
		{
			// Free, ClassType and the other object-style members pass straight through to
			// TObjectHelper.
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4)]
		public static string ClassName(cx Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(cx Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(cx Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4)]
		public static global::System.Type ClassInfo(cx Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(cx Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4)]
		public static global::System.Reflection.MemberInfo MethodAddress(cx Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4)]
		public static string MethodName(cx Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TJSONByteReader()
		{
			// Makes the DBXJSON static constructor run before this type is used.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXJSON).TypeHandle);
		}
	}
}
