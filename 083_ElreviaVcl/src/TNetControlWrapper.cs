/*
 * Metaclass for the abstract TNetControlWrapper. Unlike the TNetControl and container metaclasses,
 * it publishes its instance through a public static Instance field. Each
 * __n44d8890f883820620ec58307 overload requests an object by reflection, passing its arguments in
 * an object array to Activator.CreateInstance, which picks the constructor whose parameters match.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.NetControl;

namespace Elrevia.Vcl
{
    [TUnitNameAttribute("Elrevia.Vcl.NetControlWrapper")]
    public abstract partial class TNetControlWrapper : TNetControl
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTNetControlWrapper : TNetControl.MetaTNetControl
        {
            /// <summary>
            /// Set once by the static constructor; it stays null until this metaclass type is
            /// initialized.
            /// </summary>
            public static MetaTNetControlWrapper Instance;
            public MetaTNetControlWrapper()
            {
                this.FInstanceTypeHandle = typeof(TNetControlWrapper).TypeHandle;
                // Takes FClassParent from TNetControl.MetaTNetControl.Instance, the level above in
                // the hierarchy.
                this.FClassParent = TNetControl.MetaTNetControl.Instance;
            }

            static MetaTNetControlWrapper()
            {
                Instance = new TNetControlWrapper.MetaTNetControlWrapper();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNetControlWrapper).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // The argument array's length and runtime types select the constructor: one
                // Component here, and owner plus parent in the next overload.
                return System.Activator.CreateInstance(typeof(TNetControlWrapper), new object[] { AOwner });
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner, TWinControl AParent)
            {
                return System.Activator.CreateInstance(typeof(TNetControlWrapper), new object[] { AOwner, AParent });
            }

            public override object __n44d8890f883820620ec58307(TWinControl AOwnerAndParent)
            {
                return System.Activator.CreateInstance(typeof(TNetControlWrapper), new object[] { AOwnerAndParent });
            }
        }
    }
}
