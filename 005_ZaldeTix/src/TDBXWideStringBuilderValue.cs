/*
 * Caches one wide string value tied to a row, reloads it lazily and stores it as a .NET string.
 * IsNull and GetWideString refresh from FDbxRow only when the row's Generation differs from
 * FGeneration, and they read the text through FWideStringBuilder. A null value is cached as an
 * empty string. SetWideString updates the cache and notifies the row, and SetRowValue and
 * CopyRowValue send the value on as wide chars.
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
	internal class TDBXWideStringBuilderValue : TDBXWideStringValue
	{
		internal StringBuilder FWideStringBuilder;
		
		internal override void UpdateType()
		{
			int LMaxLength;
			LMaxLength = (int) (this.ValueType.Size + 1);
			// EnsureCapacity only grows the builder, here to one more than the type size, for
			// example 33 for a Size of 32.
			this.FWideStringBuilder.EnsureCapacity(LMaxLength);
		}
		
		internal override void SetRowValue()
		{
			this.FDbxRow.SetWideChars(this, this.FWideString);
		}
		
		internal override void CopyRowValue(TDBXRow Row)
		{
			if (this.IsNull())
			{
				Row.SetNull(this);
			}
			else
			{
				Row.SetWideChars(this, this.GetWideString());
			}
		}
		
		protected internal TDBXWideStringBuilderValue(TDBXValueType ValueType) : base(ValueType)
		{
			// The builder is created only when bit 128 of the type's flags is clear; otherwise the
			// field stays null.
			if ((int) (this.ValueType.GetFlags() & 128) == 0)
			{
				int LMaxLength;
				StringBuilder LWideStringBuilder;
				LMaxLength = (int) (this.ValueType.Size + 1);
				LWideStringBuilder = new StringBuilder(LMaxLength);
				this.FWideStringBuilder = LWideStringBuilder;
			}
		}
		
		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			if (!this.Disposed_)
			{
				TDBXPlatform.FreeAndNilWideStringBuilder(ref this.FWideStringBuilder);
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
				this.FDbxRow.GetWideString((TDBXWideStringValue) this, ref this.FWideStringBuilder, ref this.FIsNull);
				if ((int) this.FIsNull != 0)
				{
					// A null value is cached as an empty string, so IsNull is the only way to tell
					// null from empty.
					this.FWideString = "";
				}
				else
				{
					StringBuilder LWideStringBuilder;
					LWideStringBuilder = this.FWideStringBuilder;
					this.FWideString = LWideStringBuilder.ToString();
				}
				// Recording the Generation means later reads skip the row until the row moves to a
				// new generation.
				this.FGeneration = this.FDbxRow.Generation;
			}
			Result1 = (int) this.FIsNull != 0;
			Result = Result1;
			return Result;
		}
		
		public override string GetWideString()
		{
			string Result = default(string);
			string Result1;
			StringBuilder LWideStringBuilder;
			if (this.FDbxRow != null && this.FGeneration != this.FDbxRow.Generation)
			{
				this.FDbxRow.GetWideString((TDBXWideStringValue) this, ref this.FWideStringBuilder, ref this.FIsNull);
				if ((int) this.FIsNull != 0)
				{
					this.FWideString = "";
				}
				else
				{
					LWideStringBuilder = this.FWideStringBuilder;
					this.FWideString = LWideStringBuilder.ToString();
				}
				this.FGeneration = this.FDbxRow.Generation;
			}
			Result1 = this.FWideString;
			Result = Result1;
			return Result;
		}
		
		public override void SetWideString([In] string Value)
		{
			this.FIsNull = (LongBool) 0;
			this.FWideString = Value;
			this.FSetPending = true;
			if (this.FDbxRow != null)
			{
				// Syncing the Generation stops the next read from overwriting this value with the
				// row's previous one.
				this.FGeneration = this.FDbxRow.Generation;
				this.FDbxRow.ValueSet(this);
			}
		}
		
		static TDBXWideStringBuilderValue()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
		}
	}
}
