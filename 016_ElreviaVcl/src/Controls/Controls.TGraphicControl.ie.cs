/*
 * Nested class ie, derived from gb, describes TGraphicControl.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.Controls
{
    public partial class TGraphicControl : TControl
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ie : gb
        {
            /// <summary>
            /// The single shared instance, created by the static constructor.
            /// </summary>
            public static ie cne;

            static ie()
            {
                cne = new Elrevia.Vcl.Controls.TGraphicControl.ie();
                // Also runs TGraphicControl's static setup, which in turn runs Unit's.
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.TGraphicControl).TypeHandle);
            }

            public ie()
            {
                // Records TGraphicControl as the instance type and gb.clb as the class parent.
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Controls.TGraphicControl).TypeHandle;
                FClassParent = gb.clb;
            }

            /// <summary>
            /// Creates a new TGraphicControl with the given owner and returns it as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TGraphicControl(AOwner);
            }
        }
    }
}
