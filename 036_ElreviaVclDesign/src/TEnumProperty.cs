/*
 * Edits an enumerated property by name. It maps the stored ordinal to its name, lists the names
 * for the drop-down, and maps a chosen name back to an ordinal after a range check.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public class TEnumProperty : TOrdinalProperty
	{
		public override TPropertyAttributes GetAttributes()
		{
			// By default it offers a sorted value list, multi-select and revert. The read-only
			// branch applies only when PropInfo is a PropertyInfo that cannot be written, and it
			// also removes the value list and revert.
			TPropertyAttributes attributes1 = (TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect) | TPropertyAttributes.paSortList | TPropertyAttributes.paRevertable;
			if (((this.FPropList[0].PropInfo is PropertyInfo)) && !TypInfo.CanWrite(this.FPropList[0].PropInfo))
			{
				attributes1 = (attributes1 | TPropertyAttributes.paReadOnly | TPropertyAttributes.paDisplayReadOnly) & ~(TPropertyAttributes.paValueList | TPropertyAttributes.paRevertable);
			}
			return attributes1;
		}

		public override string GetValue()
		{
			int num1 = this.GetOrdValue();
            Type pptr1 = this.GetPropType();
            TTypeData data1 = TypInfo.GetTypeData(pptr1);
			// An ordinal outside MinValue..MaxValue is shown as the last name, so with bounds 0..2
			// a stored 5 displays the name of 2.
			if ((num1 < data1.MinValue()) || (num1 > data1.MaxValue()))
			{
				num1 = (int)data1.MaxValue();
			}
			string text1 = TypInfo.GetEnumName(pptr1, num1);
			return text1;
		}

		public override void GetValues(TGetStrProc Proc)
		{
			int num2;
			int num3;
            Type pptr1 = this.GetPropType();
			TTypeData data1 = TypInfo.GetTypeData(pptr1);
			// A negative minimum yields only the names of 0 and 1. Otherwise every ordinal from
			// MinValue to MaxValue inclusive goes to Proc, so 0..2 gives three calls.
			if (data1.MinValue() < 0L)
			{
				Proc.Invoke(TypInfo.GetEnumName(pptr1, 0));
				Proc.Invoke(TypInfo.GetEnumName(pptr1, 1));
			}
			else
			{
				int num = (int)data1.MinValue();
				num2 = (int)data1.MaxValue();
				num3 = num;
				if (num2 >= num3)
				{
					// The bound is raised by one so the do-while stops right after MaxValue.
					num2++;
					do
					{
						Proc.Invoke(TypInfo.GetEnumName(pptr1, num3));
						num3++;
					}
					while (num3 != num2);
				}
			}
		}

		public override void SetValue([In] string Value)
		{
			int num1 = TypInfo.GetEnumValue(this.GetPropType(), Value);
			TTypeData data1 = TypInfo.GetTypeData(this.GetPropType());
			// Whatever GetEnumValue returns for the text, a result outside the type's bounds
			// raises SInvalidPropertyValue and nothing is written.
			if ((num1 < data1.MinValue()) || (num1 > data1.MaxValue()))
			{
				throw new EPropertyError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidPropertyValue"));
			}
			this.SetOrdValue(num1);
		}

		static TEnumProperty()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
		}

		public TEnumProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}
	}
}
