/*
 * Edits a floating-point property as text. It formats the value with the precision of its float
 * type and parses input with StrToFloat before writing it. A multi-selection counts as sharing one
 * value only when every instance holds exactly the same number.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.RTLConsts;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.Windows;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public partial class TFloatProperty : TPropertyEditor
    {
        /// <summary>The significant digits of each float type: single, double, extended, comp, currency.</summary>
        internal static readonly int[] Precisions = { 7, 15, 18, 18, 19 };

        /// <summary>
        /// Compares each further instance's value with the first using exact equality, so values
        /// that differ only in the last bit count as different.
        /// </summary>
        public override bool AllEqual()
        {
            if (PropCount > 1)
            {
                double v = GetFloatValue();
                for (int Loop = 1, _ = PropCount - 1; Loop <= _; Loop ++)
                    if (GetFloatValueAt(Loop) != v)
                        return false;
            }

            return true;
        }
        
        /// <summary>
        /// General format is used, e.g. a double property (FloatType index 1) is shown with up to
        /// 15 significant digits.
        /// </summary>
        public override string GetValue()
        {
            // The precision of the float type is taken from table Precisions, indexed by the float type.
            return Elrevia.Vcl.Units.SysUtils.FloatToStrF(GetFloatValue(), TFloatFormat.ffGeneral, Precisions[(int)(Elrevia.Vcl.TypInfo.Unit.GetTypeData(GetPropType()).FloatType())], 0);
        }
        
        /// <summary>
        /// The text is parsed by StrToFloat first, and the resulting number is written to every
        /// instance through SetFloatValue.
        /// </summary>
        public override void SetValue([In] string Value)
        {
            SetFloatValue(Elrevia.Vcl.Units.SysUtils.StrToFloat(Value));
        }

        static TFloatProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
        }
        
        public TFloatProperty(IDesigner ADesigner, int APropCount) : 
                base(ADesigner, APropCount)
        {
        }
    }
}
