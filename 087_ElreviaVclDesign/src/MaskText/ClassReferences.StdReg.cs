// The class references, under the names the standard page registration (StdReg.Unit.Register)
// takes, of this part's editors and sprigs (no file held them).
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.TreeIntf;

namespace Elrevia.Vcl.Design.MaskText
{
    partial class TMaskTextProperty
    {
        [System.CLSCompliant(false), ComVisible(false)]
        public new class ac : TStringProperty.cp
        {
            public static ac fj = new ac();
            public ac()
            {
                FInstanceTypeHandle = typeof(TMaskTextProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TMaskTextProperty(ADesigner, APropCount);
            }
        }
    }
}
