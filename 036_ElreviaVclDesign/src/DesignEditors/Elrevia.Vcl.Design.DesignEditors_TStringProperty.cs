/*
 * Edits a string property as plain text, reading and writing it unchanged. A multi-selection
 * counts as equal only when every instance's string compares identical to the first. Short-string
 * types cap the edit length at their declared maximum.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.Windows;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public partial class TStringProperty : TPropertyEditor
    {
        public override bool AllEqual()
        {
            if (PropCount > 1)
            {
                string v = GetStrValue();
                // Each further instance's string is compared with the first by CompareStr; any
                // nonzero result means the selection differs.
                for (int Loop = 1, _ = PropCount - 1; Loop <= _; Loop ++)
                    if (Elrevia.Delphi.Units.System.CompareStr(GetStrValueAt(Loop), v) != 0)
                        return false;
            }

            return true;
        }
        
        public override int GetEditLimit()
        {
            // Only tkString types have a declared maximum length; other string kinds fall back to
            // the base limit of 2047.
            if (TTypeInfoHelper.Kind(GetPropType()) == Elrevia.Vcl.TypInfo.TTypeKind.tkString)
                return Elrevia.Vcl.TypInfo.Unit.GetTypeData(GetPropType()).MaxLength();
            else
                return base.GetEditLimit();
        }
        
        public override string GetValue()
        {
            return GetStrValue();
        }
        
        public override void SetValue([In] string Value)
        {
            SetStrValue(Value);
        }

        static TStringProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
        }
        
        public TStringProperty(IDesigner ADesigner, int APropCount) : 
                base(ADesigner, APropCount)
        {
        }
    }
}
