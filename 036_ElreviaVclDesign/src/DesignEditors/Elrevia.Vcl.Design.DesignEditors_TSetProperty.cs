/*
 * Edits a set-typed property. The value is shown as a bracketed, comma-separated list of member
 * names. The set expands into one TSetElementProperty sub-editor per possible element of its
 * element type, and the attributes keep the set text itself read-only.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
    using System;
    using System.Reflection;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.Windows;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public partial class TSetProperty : TOrdinalProperty
    {
        public override TPropertyAttributes GetAttributes()
        {
            TPropertyAttributes result = TPropertyAttributes.paSubProperties | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paReadOnly | TPropertyAttributes.paRevertable;
            if ((FPropList[0].PropInfo is PropertyInfo) && !Elrevia.Vcl.TypInfo.Unit.CanWrite(FPropList[0].PropInfo))
                result |= TPropertyAttributes.paReadOnly | TPropertyAttributes.paDisplayReadOnly;
            return result;
        }
        
        public override void GetProperties(TGetPropProc Proc)
        {
            // The element type comes from CompType. Each element ordinal i gets a sub-editor,
            // along with its bit offset i minus the minimum.
            TTypeData typeData = Elrevia.Vcl.TypInfo.Unit.GetTypeData(Elrevia.Vcl.TypInfo.Unit.GetTypeData(GetPropType()).CompType());
            for (int _ = (int)typeData.MaxValue(), i = (int)typeData.MinValue(); i <= _; i ++)
                Proc(new TSetElementProperty(this, i, (int)(i - typeData.MinValue())) as IProperty);
        }
        
        public override string GetValue()
        {
            // Bit i of the ordinal stands for element minimum plus i; e.g. minimum 0 and value 5
            // (binary 101) gives "[" + name of 0 + "," + name of 2 + "]".
            int Value = GetOrdValue();
            string Result_ = "[";
            Type elType = Elrevia.Vcl.TypInfo.Unit.GetTypeData(GetPropType()).CompType();
            TTypeData typeData = Elrevia.Vcl.TypInfo.Unit.GetTypeData(elType);
            int mask, minValue = (int)typeData.MinValue();
            for (int _ = (int)typeData.MaxValue() - minValue, i = 0; i <= _; i ++)
            {
                mask = 1 << i;
                if ((Value & mask) != 0)
                {
                    // Result_ still has length 1 only before the first name, so a comma precedes
                    // every name but the first.
                    if (Result_?.Length != 1)
                        Result_ += ",";
                    Result_ += Elrevia.Vcl.TypInfo.Unit.GetSetElementName(elType, (i + minValue));
                }
            }

            Result_ += "]";
            return Result_;
        }

        static TSetProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
        }
        
        public TSetProperty(IDesigner ADesigner, int APropCount) : 
                base(ADesigner, APropCount)
        {
        }
    }
}
