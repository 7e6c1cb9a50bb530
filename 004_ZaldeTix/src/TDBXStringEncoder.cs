/*
 * Encodes a string into bytes: one byte per char until the first char above 254, then a 255 marker
 * followed by every remaining char as two bytes, high byte first. Output goes to the caller's
 * array when it fits. Otherwise it goes to an internal buffer that GrowEncodeBufTo enlarges,
 * moving bytes already written to its start. FReadOff and FEncodeOff mark where the encoded string
 * begins and ends, and Encode's result says which array holds it.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
using DBXPlatform = ZaldeTix.Units.DBXPlatform;
namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXStream")]
	public partial class TDBXStringEncoder : IDisposable
	{
		protected internal bool Disposed_;
		/// <summary>
		/// -1 means no internal buffer has been sized yet; otherwise this is the content size asked
		/// for, two below the array length.
		/// </summary>
		protected internal int FEncodeLength;
		protected internal byte[] FEncodeBuf;
		/// <summary>
		/// During Encode this is the index of the last byte written; afterwards it is one past the
		/// end.
		/// </summary>
		protected internal int FEncodeOff;
		protected internal int FReadOff;
		public TDBXStringEncoder()
		{
			FEncodeLength = -1;
		}
		public byte[] ExtractEncodeBuffer()
		{
			// Returns to the constructor's state so the next growth allocates afresh; the caller
			// now owns the returned array.
			FEncodeLength = -1;
			FEncodeOff = 0;
			FReadOff = 0;
			byte[] Result;
			byte[] s = FEncodeBuf;
			FEncodeBuf = null;
			Result = s;
			return Result;
		}
		public bool Encode([In] string Source, [In] byte[] InDest, [In] int DestOff, [In] int InMaxBytes, [In] bool NullTerm)
		{
			bool Result = default;
			char c;
			var oDest = InDest;
			var iMaxBytes = InMaxBytes;
			FReadOff = DestOff;
			FEncodeOff = DestOff;
			var iLen = Source == null ? 0 : Source.Length;
			var k = iLen;
			// A source longer than the caller's space goes into the internal buffer from the
			// start; growing also rebases FEncodeOff and FReadOff to 0.
			if (iLen > iMaxBytes)
			{
				GrowEncodeBufTo(null, iLen);
				oDest = FEncodeBuf;
				iMaxBytes = FEncodeLength;
			}
			FEncodeOff--;
			iLen++;
			var ij = -1;
			for (;DBXPlatform.Decr(ref iLen) > 0;)
			{
				ij++;
				c = Source[1 + ij - 1];
				// A char of exactly 255 is escaped too, so a single-byte 255 is always the marker.
				if (c > 254)
				{
					// Needed size is the bytes already written plus the marker plus two per
					// remaining char: for two plain chars followed by one above 254, k=3 and
					// iLen=1, so 2+1+2 = 5.
					var i = k + iLen + 1;
					if (i > iMaxBytes)
					{
						GrowEncodeBufTo(oDest, i);
						oDest = FEncodeBuf;
					}
					oDest[DBXPlatform.Incr(ref FEncodeOff)] = 255;
					iLen++;
					// Steps back so the wide loop re-reads the char that triggered the switch.
					ij--;
					while (DBXPlatform.Decr(ref iLen) > 0)
					{
						c = Source[1 + DBXPlatform.Incr(ref ij) - 1];
						oDest[DBXPlatform.Incr(ref FEncodeOff)] = (byte)(c >> 8);
						oDest[DBXPlatform.Incr(ref FEncodeOff)] = (byte)(c & 255);
					}
					// Wide mode ends with two zero bytes and single-byte mode with one; the two
					// spare bytes GrowEncodeBufTo allots cover this.
					if (NullTerm)
					{
						oDest[DBXPlatform.Incr(ref FEncodeOff)] = 0;
						oDest[DBXPlatform.Incr(ref FEncodeOff)] = 0;
					}
					FEncodeOff++;
					// True means the string is in EncodeBuf starting at FReadOff; false means it
					// is in the caller's array.
					Result = oDest == FEncodeBuf;
					return Result;
				}
				FEncodeOff++;
				oDest[FEncodeOff] = (byte)c;
			}
			if (NullTerm)
			{
				oDest[DBXPlatform.Incr(ref FEncodeOff)] = 0;
			}
			FEncodeOff++;
			Result = oDest == FEncodeBuf;
			return Result;
		}
		[TIdentifierAttribute("Destroy")]
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FEncodeBuf = null;
				Disposed_ = true;
			}
		}
		internal void GrowEncodeBufTo([In] byte[] OldBuf, [In] int NewLength)
		{
			if (FEncodeLength < NewLength)
			{
				FEncodeLength = NewLength;
				var self = this;
				var previousBuf = self.FEncodeBuf;
				var targetLength = NewLength + 2;
				var allocLength = targetLength;
				if (targetLength < 0) allocLength = 0;
				var newBuf = new byte[allocLength];
				if (targetLength > 0 && previousBuf != null)
				{
					var copyLength = previousBuf.Length;
					if (copyLength > targetLength) copyLength = targetLength;
					if (copyLength > 0) Array.Copy(previousBuf, newBuf, copyLength);
				}
				self.FEncodeBuf = newBuf;
			}
			// Example: DestOff 10 with two bytes written gives FEncodeOff 11 and FReadOff 10, so
			// two bytes move to index 0 and FEncodeOff becomes 1.
			if (OldBuf != null) TDBXPlatform.CopyByteArray(OldBuf, FReadOff, FEncodeBuf, 0, FEncodeOff + 1 - FReadOff);
			FEncodeOff -= FReadOff;
			FReadOff = 0;
		}
		[Browsable(false)]
		public byte[] EncodeBuf
		{
			get
			{
				byte[] Result;
				Result = FEncodeBuf;
				return Result;
			}
		}
		[Browsable(false)]
		public int EncodeOff
		{
			get
			{
				int Result;
				Result = FEncodeOff;
				return Result;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(TClass))]
		public TClass ClassType()
		{
			TClass Result;
			Result = TObjectHelper.ClassType(this);
			return Result;
		}
		[TMethodAttribute(4u)]
		public static string ClassName(MetaClass Self)
		{
			string Result;
			Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			bool Result;
			Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(TClass))]
		public static TClass ClassParent(MetaClass Self)
		{
			TClass Result;
			Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		[TMethodAttribute(4u)]
		public static global::System.Type ClassInfo(MetaClass Self)
		{
			global::System.Type Result;
			Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(MetaClass Self, TClass AClass)
		{
			bool Result;
			Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			MemberInfo Result;
			Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		[TMethodAttribute(4u)]
		public static string MethodName(MetaClass Self, MemberInfo ACode)
		{
			string Result;
			Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		public object FieldAddress([In] string AName)
		{
			object Result;
			Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TDBXStringEncoder()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXStream).TypeHandle);
		}
	}
}
