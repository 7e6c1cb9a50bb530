/*
 * Edits a character-valued ordinal property as text. Printable characters appear as themselves and
 * others as '#' plus the decimal code. Text in either form is parsed back, range-checked against
 * the property type and stored.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public class TCharProperty : TOrdinalProperty
	{
		public override string GetValue()
		{
            string text;
			char ch1 = unchecked((char)this.GetOrdValue());
            // Codes 33 through 127 show as the character, so 65 gives "A". Space (32) or 200 fall
            // through to the "#%d" form, so 32 gives "#32".
            if ((ch1 >= 33) && (ch1 < 128))
			{
                text = System.Convert.ToChar((int)ch1).ToString();
			}
			else
			{
				text = "";
				string text2 = "#%d";
				object[] objArray1 = new object[] { (ushort)ch1 };
				SysUtils.FmtStr(ref text, text2, objArray1);
			}
			return text;
		}

		public override void SetValue([In] string Value)
		{
			int num1;
			// Empty text stores 0 and one character stores its code. "#65" stores 65 because Copy
			// starts at the second character. Any other text is rejected.
			if ((Value == null ? 0 : Value.Length) == 0)
			{
				num1 = 0;
			}
			else if ((Value == null ? 0 : Value.Length) == 1)
			{
				num1 = (int)Value[0];
			}
			else if (Value[0] == '#')
			{
				num1 = SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy(Value, 2, int.MaxValue));
			}
			else
			{
				throw new EPropertyError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidPropertyValue"));
			}
			TTypeData data1 = TypInfo.GetTypeData(this.GetPropType());
			// A value outside the type's bounds raises SOutOfRange with the minimum and maximum as
			// arguments.
			if ((num1 < data1.MinValue()) || (num1 > data1.MaxValue()))
			{
				throw EPropertyError.CreateFmt(EPropertyError.__n063de4274ec83fd204eb4737.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.DesignEditors), "Elrevia.Vcl.Design.DesignEditors:SOutOfRange"), new object[] { data1.MinValue(), data1.MaxValue() });
			}
			this.SetOrdValue(num1);
		}

		static TCharProperty()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
		}

		public TCharProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}
	}
}
