/*
 * A reversible byte-by-byte cypher. Init loads up to 16 key characters into a 16-byte key buffer
 * and zeros an eight-word state. Assemble folds the key and the state into a value through Code,
 * and Cypher or Decypher XOR a byte with that value's high and low bytes. After every byte the key
 * buffer is XORed with the plaintext byte, so the two directions stay in step only when both start
 * from the same key and process the same bytes in the same order. Reset goes back to the initial
 * key state.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Data.Common;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;
using System.Resources;
#pragma warning disable 1591

namespace ZaldeTix
{
	/// <summary>
	///   <para>
	///   Byte-wise stream cypher driven by a text key of up to 16 characters.
	///   </para>
	/// </summary>
	[TUnitNameAttribute("ZaldeTix.DBXEncryption")]
	public sealed partial class TPC1Cypher
	{

		/// <summary>
		/// XOR of every key character, truncated to a byte and rebuilt by SetEncryptionKey. For the
		/// key "AB" it is 0x41 ^ 0x42 = 0x03.
		/// </summary>
		internal byte TEMPXORVeri;

		internal int FSi;

		internal int FX1a2;

		internal int[] FX1a0;

		internal byte[] FCle;

		internal string FCypherKey;

		internal const byte Keylen = 16;

		public TPC1Cypher()
		{
			// AllocateState has to run before any key is set, because Init writes into FCle and
			// FX1a0.
			this.AllocateState();
			this.SetEncryptionKey(DBXEncryption.GenerateKey(16));
		}

		public TPC1Cypher([In] string Key)
		{
			this.AllocateState();
			this.SetEncryptionKey(Key);
		}

		private void AllocateState()
		{
			// Rebuilds the state as eight ints and the key as 16 bytes, copying any existing
			// contents. During construction both are null, so the arrays start zeroed.
			int[] oldState = this.FX1a0;
			int[] state = new int[8];
			if (oldState != null)
			{
				int stateCount = Math.Min(oldState.Length, 8);
				if (stateCount > 0)
				{
					Array.Copy(oldState, state, stateCount);
				}
			}
			this.FX1a0 = state;
			byte[] oldKey = this.FCle;
			byte[] keyBytes = new byte[16];
			if (oldKey != null)
			{
				int keyCount = Math.Min(oldKey.Length, 16);
				if (keyCount > 0)
				{
					Array.Copy(oldKey, keyBytes, keyCount);
				}
			}
			this.FCle = keyBytes;
		}

		public byte Cypher([In] byte C)
		{
			int index;
			// The keystream byte is computed before the key changes; then every key byte absorbs
			// the plaintext byte. For example, high 0x12 and low 0x34 give 0x26, so the input 0x41
			// becomes 0x67.
			int mixed = this.Assemble();
			int high = mixed >> 8 & 255;
			int low = mixed & 255;
			index = 0;
			do
			{
				this.FCle[index] = (byte)((uint)this.FCle[index] & 255u ^ (uint)C & 255u);
				index++;
			}
			while (index != 16);
			byte result = (byte)((int)C ^ (high ^ low));
			return result;
		}

		public byte Decypher([In] byte C)
		{
			int index;
			int mixed = this.Assemble();
			int high = mixed >> 8 & 255;
			byte plain;
			int low = mixed & 255;
			// Uses the same keystream as Cypher, but updates the key with the recovered plaintext
			// rather than the input, which keeps both directions in step.
			plain = (byte)((int)C ^ (high ^ low));
			index = 0;
			do
			{
				this.FCle[index] = (byte)((uint)this.FCle[index] & 255u ^ (uint)plain & 255u);
				index++;
			}
			while (index != 16);
			byte result = plain;
			return result;
		}

		public bool SetEncryptionKey([In] string Key)
		{
			// A nil key raises TDBXError. Otherwise the key is kept for Reset and
			// GetEncryptionKey, and the result is whatever Init returns.
			if (DBXPlatform.StringIsNil(Key))
			{
				throw new TDBXError(0, DBXClientResStrs.SKeyNotNull);
			}
			this.FCypherKey = Key;
			int limit;
			int position;
			bool result = this.Init();
			this.TEMPXORVeri = 0;
			int first = 1;
			limit = ((Key != null) ? Key.Length : 0);
			position = first;
			if (limit >= position)
			{
				limit++;
				do
				{
					this.TEMPXORVeri = (byte)((uint)this.TEMPXORVeri ^ (uint)Key[position - 1]);
					position++;
				}
				while (position != limit);
			}
			return result;
		}

		public void Reset()
		{
			this.Init();
		}

		protected internal string GetEncryptionKey()
		{
			string result = this.FCypherKey;
			return result;
		}

		internal bool Init()
		{
			int index;
			int last;
			int keyLength;
			int stateLast;
			bool result;
			string Key = this.FCypherKey;
			// Only the first 16 characters count, and each char is cast to its low byte. A shorter
			// key is padded with spaces, so "abc" gives a, b and c followed by 13 spaces.
			keyLength = Math.Min((Key != null) ? Key.Length : 0, 16);
			int start = 0;
			last = keyLength - 1;
			index = start;
			if (last >= index)
			{
				last++;
				do
				{
					this.FCle[index] = (byte)this.FCypherKey[1 + index - 1];
					index++;
				}
				while (index != last);
			}
			index = keyLength;
			if (index <= 15)
			{
				do
				{
					this.FCle[index] = 32;
					index++;
				}
				while (index != 16);
			}
			int stateStart = 0;
			int[] state = this.FX1a0;
			stateLast = ((state != null) ? state.Length : 0) - 1;
			index = stateStart;
			if (stateLast >= index)
			{
				stateLast++;
				do
				{
					this.FX1a0[index] = 0;
					index++;
				}
				while (index != stateLast);
			}
			this.FSi = 0;
			this.FX1a2 = 0;
			// True when the key had fewer than 16 characters and was padded; false when it filled
			// all 16 bytes.
			result = !(keyLength == 16);
			return result;
		}

		internal int Assemble()
		{
			// Eight steps chain big-endian byte pairs of the key. Each state word is the previous
			// word, already rewritten by Code, XORed with the next pair, so the calls must stay in
			// this order. The callers use only the low 16 bits of the combined result.
			this.FX1a0[0] = (((int)this.FCle[0] & 255) << 8 | ((int)this.FCle[1] & 255));
			int mixed = this.Code(0);
			this.FX1a0[1] = (this.FX1a0[0] ^ (((int)this.FCle[2] & 255) << 8 | ((int)this.FCle[3] & 255)));
			mixed ^= this.Code(1);
			this.FX1a0[2] = (this.FX1a0[1] ^ (((int)this.FCle[4] & 255) << 8 | ((int)this.FCle[5] & 255)));
			mixed ^= this.Code(2);
			this.FX1a0[3] = (this.FX1a0[2] ^ (((int)this.FCle[6] & 255) << 8 | ((int)this.FCle[7] & 255)));
			mixed ^= this.Code(3);
			this.FX1a0[4] = (this.FX1a0[3] ^ (((int)this.FCle[8] & 255) << 8 | ((int)this.FCle[9] & 255)));
			mixed ^= this.Code(4);
			this.FX1a0[5] = (this.FX1a0[4] ^ (((int)this.FCle[10] & 255) << 8 | ((int)this.FCle[11] & 255)));
			mixed ^= this.Code(5);
			this.FX1a0[6] = (this.FX1a0[5] ^ (((int)this.FCle[12] & 255) << 8 | ((int)this.FCle[13] & 255)));
			mixed ^= this.Code(6);
			this.FX1a0[7] = (this.FX1a0[6] ^ (((int)this.FCle[14] & 255) << 8 | ((int)this.FCle[15] & 255)));
			mixed ^= this.Code(7);
			int result = mixed;
			return result;
		}

		internal int Code([In] int I)
		{
			int swap;
			// The swaps leave FSi holding 346 times the incoming state word. FX1a2 ends as the old
			// FSi plus (FX1a2 + I) * 20021 plus that product. FX1a0[I] gets the state word times
			// 20021, passed through IncrAfter, and the result XORs those last two. Int overflow
			// wraps in the default unchecked context.
			int sum = this.FX1a2 + I;
			int factor;
			int multiplier;
			int result;
			int value = this.FX1a0[I];
			factor = 346;
			multiplier = 20021;
			swap = value;
			value = this.FSi;
			this.FSi = swap;
			swap = value;
			value = sum;
			sum = swap;
			if (value != 0)
			{
				value *= multiplier;
			}
			swap = value;
			value = factor;
			factor = swap;
			if (value != 0)
			{
				value *= this.FSi;
				factor += value;
			}
			swap = value;
			value = this.FSi;
			this.FSi = swap;
			value *= multiplier;
			sum += factor;
			DBXPlatform.IncrAfter(ref value);
			this.FX1a2 = sum;
			this.FX1a0[I] = value;
			result = (value ^ sum);
			return result;
		}

		[Browsable(false)]
		public string EncryptionKey
		{
			get
			{
				string value = this.GetEncryptionKey();
				return value;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			TClass result = TObjectHelper.ClassType(this);
			return result;
		}

		[TMethodAttribute(4)]
		public static string ClassName(c Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}

		[TMethodAttribute(4)]
		public static bool ClassNameIs(c Self, [In] string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[TMethodAttribute(4)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(c Self)
		{
			TClass result = TObjectHelper.ClassParent(Self);
			return result;
		}

		[TMethodAttribute(4)]
		public static Type ClassInfo(c Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		[TMethodAttribute(4)]
		public static bool InheritsFrom(c Self, TClass AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[TMethodAttribute(4)]
		public static MemberInfo MethodAddress(c Self, [In] string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		[TMethodAttribute(4)]
		public static string MethodName(c Self, MemberInfo ACode)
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

		static TPC1Cypher()
		{
			// Runs the DBXEncryption unit's class constructor as part of this type's static
			// initialization.
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXEncryption).TypeHandle);
		}
	}
}
