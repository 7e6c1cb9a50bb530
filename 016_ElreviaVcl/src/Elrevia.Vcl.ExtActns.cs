/*
 * TTabControlAccess adds no members to TCustomTabControl; it only declares an internal subclass of
 * it. Its nested descriptor aci stores an instance of itself in bjd, links to
 * TCustomTabControl.vi.bcd and builds instances for an owner. Both static constructors force the
 * next type initializer, ending with the ExtActns unit type.
 */
using System;
using System.CodeDom.Compiler;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    internal class TTabControlAccess : TCustomTabControl
    {
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class aci : vi
        {
            static aci()
            {
                bjd = new TTabControlAccess.aci();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTabControlAccess).TypeHandle);
            }
            public aci()
                : base()
            {
                FInstanceTypeHandle = typeof(TTabControlAccess).TypeHandle;
                FClassParent = TCustomTabControl.vi.bcd;
            }
            /// <summary>
            /// Returns a TTabControlAccess typed as object, so callers holding a vi reference
            /// receive the derived component.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result;
                result = new TTabControlAccess(AOwner);
                return result;
            }
        }

        public TTabControlAccess(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
        static TTabControlAccess()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtActns).TypeHandle);
        }
    }
}
