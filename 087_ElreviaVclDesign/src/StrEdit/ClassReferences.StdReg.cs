// The class references, under the names the standard page registration (StdReg.Unit.Register)
// takes, of this part's editors and sprigs (no file held them).
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.TreeIntf;

namespace Elrevia.Vcl.Design.StrEdit
{
    partial class TStringListProperty
    {
        /// <summary>
        /// Factory for TStringListProperty, in fp, with TClassProperty.ct.aac as its parent. al
        /// below derives from it.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class ai : TClassProperty.ct
        {
            public static ai fp = new ai();
            public ai()
            {
                FInstanceTypeHandle = typeof(TStringListProperty).TypeHandle;
                FClassParent = TClassProperty.ct.aac;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TStringListProperty(ADesigner, APropCount);
            }
        }
    }
    partial class TValueListProperty
    {
        /// <summary>
        /// Derives from ai, so new al() runs ai's constructor first and then replaces both fields.
        /// Reading ai.fp triggers ai's static initializer if needed, which makes the string list
        /// factory instance TValueListProperty's parent.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class al : TStringListProperty.ai
        {
            public static al fs = new al();
            public al()
            {
                FInstanceTypeHandle = typeof(TValueListProperty).TypeHandle;
                FClassParent = TStringListProperty.ai.fp;
            }
            /// <summary>
            /// Overrides ai's version, so a TValueListProperty rather than a TStringListProperty is
            /// built.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TValueListProperty(ADesigner, APropCount);
            }
        }
    }
}
