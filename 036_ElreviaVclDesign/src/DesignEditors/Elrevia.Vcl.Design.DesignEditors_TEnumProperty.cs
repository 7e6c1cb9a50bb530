/*
 * Edits an enumeration property by name. Ordinals are shown as enum names from the property's type
 * data, and the listed names feed the value list. A chosen name is converted back to its ordinal,
 * checked against the type's range and written with SetOrdValue.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
    using System;
    using System.Reflection;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.RTLConsts;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.Windows;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public partial class TEnumProperty : TOrdinalProperty
    {
        public override TPropertyAttributes GetAttributes()
        {
            // For a PropertyInfo with no setter, the value list and revert are removed and
            // read-only display flags are added.
            TPropertyAttributes result = TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSortList | TPropertyAttributes.paRevertable;
            if ((FPropList[0].PropInfo is PropertyInfo) && !Elrevia.Vcl.TypInfo.Unit.CanWrite(FPropList[0].PropInfo))
            {
                result &= ~(TPropertyAttributes.paValueList | TPropertyAttributes.paRevertable);
                result |= TPropertyAttributes.paReadOnly | TPropertyAttributes.paDisplayReadOnly;
            }
            return result;
        }
        
        public override string GetValue()
        {
            int value = GetOrdValue();
            TTypeData typeData = Elrevia.Vcl.TypInfo.Unit.GetTypeData(GetPropType());
            // An ordinal outside MinValue..MaxValue is shown as the maximum's name, e.g. range
            // 0..2 with stored 5 shows the name of 2.
            if ((value < typeData.MinValue()) || (value > typeData.MaxValue()))
                value = (int)typeData.MaxValue();
            return Elrevia.Vcl.TypInfo.Unit.GetEnumName(GetPropType(), value);
        }
        
        public override void GetValues(TGetStrProc Proc)
        {
            Type propType = GetPropType();
            TTypeData typeData = Elrevia.Vcl.TypInfo.Unit.GetTypeData(propType);
            // When the type's minimum is negative, only the names of ordinals 0 and 1 are offered;
            // otherwise every name from minimum to maximum is listed in order.
            if (typeData.MinValue() < 0)
            {
                Proc(Elrevia.Vcl.TypInfo.Unit.GetEnumName(propType, 0));
                Proc(Elrevia.Vcl.TypInfo.Unit.GetEnumName(propType, 1));
            }
            else
            {
                for (int _ = (int)typeData.MaxValue(), Value = (int)typeData.MinValue(); Value <= _; Value ++)
                    Proc(Elrevia.Vcl.TypInfo.Unit.GetEnumName(propType, Value));
            }
        }
        
        public override void SetValue([In] string Value)
        {
            int intval = Elrevia.Vcl.TypInfo.Unit.GetEnumValue(GetPropType(), Value);
            TTypeData typeData = Elrevia.Vcl.TypInfo.Unit.GetTypeData(GetPropType());
            // A name whose value falls outside MinValue..MaxValue is rejected with EPropertyError
            // and nothing is written.
            if ((intval < typeData.MinValue()) || (intval > typeData.MaxValue()))
                throw new EPropertyError(Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidPropertyValue"));
            SetOrdValue(intval);
        }

        static TEnumProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
        }
        
        public TEnumProperty(IDesigner ADesigner, int APropCount) : 
                base(ADesigner, APropCount)
        {
        }
    }
}
