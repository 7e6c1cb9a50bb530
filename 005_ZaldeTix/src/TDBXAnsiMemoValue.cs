/*
 * Holds an ANSI memo value as a byte array that is reloaded from the bound row only when the row's
 * generation differs from the one cached here. IsNull and GetAnsiString both call GetFBytes first,
 * so each read sees the current row's data. Writes go through SetAnsiString into the base class's
 * SetDynamicBytes. The string accessors convert through the ANSI byte helpers in both directions.
 */
using Elrevia.Delphi;
using System;
using System.Runtime;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXCommon")]
	public class TDBXAnsiMemoValue : TDBXByteArrayValue
	{
		/// <summary>
		/// Reloads only when bound to a row and stale; a trailing zero byte is dropped, so 5 bytes
		/// ending in 0 become 4.
		/// </summary>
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
					GetBytes(0L, FBytes, 0L, FByteLength);
					if (FByteLength > 0L && FBytes[(int)(FByteLength - 1L)] == 0)
					{
						FBytes = FBytes.SetLength(FByteLength - 1L);
					}
				}
				// Recording the generation makes later reads reuse FBytes instead of fetching the
				// same data again.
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
			Row.SetAnsiMemo(this, GetAnsiString());
		}

		protected internal TDBXAnsiMemoValue(TDBXValueType ValueType)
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

		public override AnsiString GetAnsiString()
		{
			GetFBytes();
			AnsiString Result;
			Result.Data = Elrevia.Delphi.Units.System.__n413eda134c4adac57401114c(FBytes);
			return Result;
		}

		public override void SetAnsiString([In] AnsiString Value)
		{
			// The count is the source's data length, or zero when its data is null.
			SetDynamicBytes(0L, TDBXPlatform.AnsiStrToBytes(Value), 0L, (Value.Data == null) ? 0 : Value.Data.Length);
		}

		protected internal override string GetAsString()
		{
			return Elrevia.Delphi.Units.System.AnsiBytesToString(GetAnsiString().Data);
		}

		protected internal override void SetAsString([In] string Value)
		{
			AnsiString ansiValue;
			ansiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(Value);
			SetAnsiString(ansiValue);
		}

		public override void SetValue([In] TDBXValue Value)
		{
			if (Value.IsNull())
			{
				SetNull();
				return;
			}
			SetAnsiString(Value.GetAnsiString());
		}
	}
}
