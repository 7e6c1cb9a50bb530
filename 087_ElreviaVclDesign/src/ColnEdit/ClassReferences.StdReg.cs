// The class references, under the names the standard page registration (StdReg.Unit.Register)
// takes, of this part's editors and sprigs (no file held them).
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.TreeIntf;

namespace Elrevia.Vcl.Design.ColnEdit
{
    partial class TCollectionProperty
    {
        [System.CLSCompliant(false), ComVisible(false)]
        public new class x : TClassProperty.ct
        {
            public static x fe = new x();
            public x()
            {
                FInstanceTypeHandle = typeof(TCollectionProperty).TypeHandle;
                FClassParent = TClassProperty.ct.aac;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TCollectionProperty(ADesigner, APropCount);
            }
        }
    }
}
