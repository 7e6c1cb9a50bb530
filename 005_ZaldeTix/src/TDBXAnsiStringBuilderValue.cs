/*
 * Caches one ANSI string value tied to a row and reloads it lazily. IsNull and GetAnsiString
 * refresh from FDbxRow only when the row's Generation differs from FGeneration, and they convert
 * FStringBuilder's text into ANSI bytes in FString. SetAnsiString updates the cache and notifies
 * the row. SetRowValue and CopyRowValue push the cached value out.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
	internal class TDBXAnsiStringBuilderValue : TDBXAnsiStringValue
	{
		internal StringBuilder FStringBuilder;
		
		internal override void SetRowValue()
		{
			this.FDbxRow.SetString(this, this.FString);
		}
		
		internal override void CopyRowValue(TDBXRow Row)
		{
			// IsNull runs first, so a stale cache is reloaded before the null flag or the text is
			// copied.
			if (this.IsNull())
			{
				Row.SetNull(this);
			}
			else
			{
				Row.SetString(this, this.GetAnsiString());
			}
		}
		
		internal override void UpdateType()
		{
			// The capacity is one more than the type size, for example 21 for a Size of 20.
			TDBXPlatform.ResizeStringBuilder(ref this.FStringBuilder, (int) (this.ValueType.Size + 1));
		}
		
		protected internal TDBXAnsiStringBuilderValue(TDBXValueType ValueType) : base(ValueType)
		{
			this.FStringBuilder = TDBXPlatform.CreateStringBuilder((int) (this.ValueType.Size + 1));
		}
		
		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			// The Disposed_ flag makes a second call do nothing.
			if (!this.Disposed_)
			{
				TDBXPlatform.FreeAndNilStringBuilder(ref this.FStringBuilder);
				base.Dispose();
				this.Disposed_ = true;
			}
		}
		
		public override bool IsNull()
		{
			bool Result = default(bool);
			bool Result1;
			if (this.FDbxRow != null && this.FGeneration != this.FDbxRow.Generation)
			{
				// The row fills the builder and the null flag by ref, so the builder is read from
				// the field only after this call.
				this.FDbxRow.GetAnsiString(this, ref this.FStringBuilder, ref this.FIsNull);
				if ((int) this.FIsNull != 0)
				{
					this.FString.Data = null;
				}
				else
				{
					StringBuilder LStringBuilder;
					LStringBuilder = this.FStringBuilder;
					this.FString.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(LStringBuilder.ToString());
				}
				this.FGeneration = this.FDbxRow.Generation;
			}
			Result1 = (int) this.FIsNull != 0;
			Result = Result1;
			return Result;
		}
		
		public override AnsiString GetAnsiString()
		{
			AnsiString Result = default(AnsiString);
			AnsiString Result1;
			StringBuilder LStringBuilder;
			if (this.FDbxRow != null && this.FGeneration != this.FDbxRow.Generation)
			{
				this.FDbxRow.GetAnsiString(this, ref this.FStringBuilder, ref this.FIsNull);
				if ((int) this.FIsNull != 0)
				{
					this.FString.Data = null;
				}
				else
				{
					LStringBuilder = this.FStringBuilder;
					this.FString.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(LStringBuilder.ToString());
				}
				this.FGeneration = this.FDbxRow.Generation;
			}
			Result1 = this.FString;
			Result = Result1;
			return Result;
		}
		
		public override void SetAnsiString([In] AnsiString Value)
		{
			this.FIsNull = (LongBool) 0;
			this.FString = Value;
			this.FSetPending = true;
			if (this.FDbxRow != null)
			{
				// Taking the row's Generation here stops the next read from replacing this value
				// with the row's older one.
				this.FGeneration = this.FDbxRow.Generation;
				this.FDbxRow.ValueSet(this);
			}
		}
		
		static TDBXAnsiStringBuilderValue()
		{
			// Makes the DBXCommon static constructor run before this type is used.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
		}
	}
}
