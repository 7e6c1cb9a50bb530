/*
 * Holds a wide memo value as two bytes per character, low byte first. The bytes are reloaded from
 * the bound row only when the row's generation differs from the one cached. Reads strip a trailing
 * two-byte zero terminator. Writes encode each character and store the bytes through
 * SetDynamicBytes, so string and byte forms stay consistent.
 */
using Elrevia.Delphi;
using System;
using System.Runtime;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXCommon")]
	public class TDBXWideMemoValue : TDBXByteArrayValue
	{
		internal void GetFBytes()
		{
			if (FDbxRow != null && FGeneration != FDbxRow.Generation)
			{
				FDbxRow.GetByteLength(this, ref FByteLength, ref FIsNull);
				if ((int)FIsNull != 0)
				{
					FBytes = null;
				}
				else
				{
					FBytes = FBytes.SetLength(FByteLength);
					// GetBytes is skipped for an empty value.
					if (FByteLength > 0L)
					{
						GetBytes(0L, FBytes, 0L, FByteLength);
					}
					// For example, 6 bytes ending in 0,0 are cut to 4, while a single trailing
					// zero byte or a 1-byte value is left unchanged.
					if (FByteLength > 1L && FBytes[(int)(FByteLength - 1L)] == 0 && FBytes[(int)(FByteLength - 2L)] == 0)
					{
						FBytes = FBytes.SetLength(FByteLength - 2L);
					}
				}
				FGeneration = FDbxRow.Generation;
			}
		}

		internal override void CopyRowValue(TDBXRow Row)
		{
			if (IsNull())
			{
				Row.SetNull(this);
				return;
			}
			Row.SetWideMemo(this, GetWideString());
		}

		protected internal TDBXWideMemoValue(TDBXValueType ValueType)
			: base(ValueType)
		{
		}

		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FBytes = null;
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override bool IsNull()
		{
			GetFBytes();
			return (int)FIsNull != 0;
		}

		public override string GetWideString()
		{
			GetFBytes();
			return TDBXPlatform.BytesToWideStr(FBytes);
		}

		public override void SetWideString([In] string Value)
		{
			int byteIndex;
			int charIndex;
			int length = (Value != null) ? Value.Length : 0;
			byte[] bytes = null;
			// Each character takes two bytes, so "AB" becomes 41 00 42 00; a null string gives an
			// empty array.
			bytes = bytes.SetLength(length << 1);
			byteIndex = 0;
			for (charIndex = 0; charIndex < length; charIndex++)
			{
				uint character = Value[charIndex];
				bytes[byteIndex] = (byte)character;
				byteIndex++;
				bytes[byteIndex] = (byte)(character >> 8);
				byteIndex++;
			}
			// The count equals the buffer length, and it is zero for a null string.
			SetDynamicBytes(0L, bytes, 0L, (Value?.Length ?? 0) << 1);
		}

		protected internal override string GetAsString()
		{
			return GetWideString();
		}

		protected internal override void SetAsString([In] string Value)
		{
			SetWideString(Value);
		}

		public override void SetValue([In] TDBXValue Value)
		{
			if (Value.IsNull())
			{
				SetNull();
				return;
			}
			SetWideString(Value.GetWideString());
		}
	}
}
