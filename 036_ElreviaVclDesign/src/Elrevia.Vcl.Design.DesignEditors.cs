/*
 * Property editors that show ordinal, character, enumeration, floating-point and string property
 * values as text and parse edited text back, across a selection of PropCount objects. Each editor
 * reads through GetOrdValue, GetFloatValue or GetStrValue and the matching At(I) variants for
 * later selection indexes. AllEqual compares the plain getter's value with indexes 1 to
 * PropCount-1, so a multi-selection counts as equal only when every value matches. Setters check
 * parsed values against the property type's MinValue and MaxValue from TypInfo.GetTypeData before
 * calling the Set method, raising EPropertyError for bad text or out-of-range values.
 */
namespace Elrevia.Vcl.Design
{
    public class TOrdinalProperty : TPropertyEditor
    {
        public override bool AllEqual()
        {
            int I;
            int V;
            int Last;
            bool result;
            result = false;
            // With a PropCount of 0 or 1 the loop is skipped and the result is true.
            if (this.PropCount > 1)
            {
                V = GetOrdValue();
                Last = this.PropCount - 1;
                for (I = 1; I <= Last; I++)
                {
                    if (GetOrdValueAt(I) != V)
                    {
                        // Stops at the first index whose value differs, returning the false set
                        // above.
                        return result;
                    }
                }
            }

            result = true;
            return result;
        }

        public override int GetEditLimit()
        {
            int result;
            // Fixed limit for every ordinal editor, whatever the property type.
            result = 63;
            return result;
        }

        public TOrdinalProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }

    public class TCharProperty : TOrdinalProperty
    {
        public override string GetValue()
        {
            string StrStr = null;
            char Ch;
            Ch = (char)GetOrdValue();
            // Codes below 33 (space included) and from 128 up show as '#' and the decimal code, so
            // a tab (9) displays as "#9" while 'A' displays as "A".
            if (Ch < 33 || Ch >= 128)
            {
                Elrevia.Vcl.Units.SysUtils.FmtStr(ref StrStr, "#%d", new object[] { (ushort)Ch });
            }
            else
            {
                StrStr = Ch.ToString();
            }

            return StrStr;
        }

        public override void SetValue(string Value)
        {
            TTypeData TK;
            int Ch;
            // Empty input gives code 0, a single character is taken literally (so "#" alone means
            // the '#' character), and longer text must start with '#' followed by a decimal
            // number, as in "#65" giving 65.
            if (string.IsNullOrEmpty(Value))
            {
                Ch = 0;
            }
            else if (Value.Length == 1)
            {
                Ch = Value[0];
            }
            else if (Value[0] == '#')
            {
                Ch = Elrevia.Vcl.Units.SysUtils.StrToInt(Value.Substring(1));
            }
            else
            {
                throw new EPropertyError(Elrevia.Vcl.Units.RTLConsts.SInvalidPropertyValue);
            }

            TK = Elrevia.Vcl.Units.TypInfo.GetTypeData(GetPropType());
            // Literal characters and '#' codes both go through this check against the char type's
            // own range.
            if (Ch < TK.MinValue() || Ch > TK.MaxValue())
            {
                throw EPropertyError.CreateFmt(EPropertyError.PropertyErrorKind.OutOfRange,
                    Elrevia.Vcl.Design.Units.DesignEditors.SOutOfRange,
                    new object[] { TK.MinValue(), TK.MaxValue() });
            }

            SetOrdValue(Ch);
        }

        public TCharProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }

    public class TEnumProperty : TOrdinalProperty
    {
        public override TPropertyAttributes GetAttributes()
        {
            TPropertyAttributes Result;
            Result = TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSortList | TPropertyAttributes.paRevertable;
            // A real PropertyInfo that cannot be written becomes read-only, and the value list and
            // revert option are removed so no new value can be picked.
            if (sr[0].PropInfo is System.Reflection.PropertyInfo && !Elrevia.Vcl.Units.TypInfo.CanWrite(sr[0].PropInfo))
            {
                Result = (Result | TPropertyAttributes.paReadOnly | TPropertyAttributes.paDisplayReadOnly)
                    & ~(TPropertyAttributes.paValueList | TPropertyAttributes.paRevertable);
            }

            return Result;
        }

        public override string GetValue()
        {
            int Value;
            string result;
            Value = GetOrdValue();
            TTypeData TK = Elrevia.Vcl.Units.TypInfo.GetTypeData(GetPropType());
            // Any stored value outside the type range, above or below, is shown as the name for
            // MaxValue; with a range 0 to 3, a stored 7 shows the name for 3.
            if (Value < TK.MinValue() || Value > TK.MaxValue())
            {
                Value = (int)TK.MaxValue();
            }

            result = Elrevia.Vcl.Units.TypInfo.GetEnumName(GetPropType(), Value);
            return result;
        }

        public override void GetValues(TGetStrProc Proc)
        {
            int V;
            int MaxValue;
            System.Type Info = GetPropType();
            TTypeData TD = Elrevia.Vcl.Units.TypInfo.GetTypeData(Info);
            // When the type's MinValue is negative, only the names for 0 and 1 are offered.
            if (TD.MinValue() < 0L)
            {
                Proc(Elrevia.Vcl.Units.TypInfo.GetEnumName(Info, 0));
                Proc(Elrevia.Vcl.Units.TypInfo.GetEnumName(Info, 1));
            }
            else
            {
                MaxValue = (int)TD.MaxValue();
                // Otherwise every name from MinValue to MaxValue inclusive is passed to Proc in
                // order.
                for (V = (int)TD.MinValue(); V <= MaxValue; V++)
                {
                    Proc(Elrevia.Vcl.Units.TypInfo.GetEnumName(Info, V));
                }
            }
        }

        public override void SetValue(string Value)
        {
            int V;
            V = Elrevia.Vcl.Units.TypInfo.GetEnumValue(GetPropType(), Value);
            TTypeData TD = Elrevia.Vcl.Units.TypInfo.GetTypeData(GetPropType());
            // A result outside the type range raises EPropertyError, so SetOrdValue is not called.
            if (V < TD.MinValue() || V > TD.MaxValue())
            {
                throw new EPropertyError(Elrevia.Vcl.Units.RTLConsts.SInvalidPropertyValue);
            }

            SetOrdValue(V);
        }

        public TEnumProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }

    public class TFloatProperty : TPropertyEditor
    {
        public override bool AllEqual()
        {
            double V;
            int I;
            int Last;
            bool result;
            result = false;
            if (this.PropCount > 1)
            {
                V = GetFloatValue();
                Last = this.PropCount - 1;
                for (I = 1; I <= Last; I++)
                {
                    // Exact double comparison; because NaN never equals itself, a NaN value makes
                    // AllEqual false.
                    if (GetFloatValueAt(I) != V)
                    {
                        return result;
                    }
                }
            }

            result = true;
            return result;
        }

        public override string GetValue()
        {
            TTypeData TK = Elrevia.Vcl.Units.TypInfo.GetTypeData(GetPropType());
            // Uses general format with the precision stored in FloatFormats.Precisions for the
            // property's FloatType, so each float kind shows its own digit count.
            return Elrevia.Vcl.Units.SysUtils.FloatToStrF(GetFloatValue(), TFloatFormat.ffGeneral, FloatFormats.Precisions[(int)TK.FloatType()], 0);
        }

        public override void SetValue(string Value)
        {
            // The parsed number is stored with no range check in this editor.
            SetFloatValue(Elrevia.Vcl.Units.SysUtils.StrToFloat(Value));
        }

        public TFloatProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }

    public class TStringProperty : TPropertyEditor
    {
        public override bool AllEqual()
        {
            string V;
            int I;
            int Last;
            bool result;
            result = false;
            if (this.PropCount > 1)
            {
                V = GetStrValue();
                Last = this.PropCount - 1;
                for (I = 1; I <= Last; I++)
                {
                    // Ordinal comparison, so values that differ only in letter case count as
                    // different.
                    if (string.CompareOrdinal(GetStrValueAt(I), V) != 0)
                    {
                        return result;
                    }
                }
            }

            result = true;
            return result;
        }

        public override int GetEditLimit()
        {
            int result;
            // Only tkString properties use the type's MaxLength; every other string kind falls
            // back to the inherited limit.
            if (TTypeInfoHelper.Kind(GetPropType()) == TTypeKind.tkString)
            {
                result = Elrevia.Vcl.Units.TypInfo.GetTypeData(GetPropType()).MaxLength();
            }
            else
            {
                result = base.GetEditLimit();
            }

            return result;
        }

        public override string GetValue()
        {
            return GetStrValue();
        }

        public override void SetValue(string Value)
        {
            SetStrValue(Value);
        }

        public TStringProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }
}
