/*
 * Provides metaclass support for TNetControlContainer, built the same way as TNetControl's. The
 * nested metaclass records the container's type handle and takes its parent link from the Instance
 * of TWinControl.__n5ba6374a88a2a02f3be7817a. Its three __n44d8890f883820620ec58307 overloads
 * construct a TNetControlContainer from the given owner and parent arguments.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitNameAttribute("Elrevia.Vcl.NetControlContainer")]
    public partial class TNetControlContainer : TWinControl
    {
        /// <summary>
        /// Derives from the nested TWinControl class, so it overrides the same three creation
        /// overloads.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTNetControlContainer : TWinControl.__n5ba6374a88a2a02f3be7817a
        {
            public MetaTNetControlContainer()
            {
                this.FInstanceTypeHandle = typeof(TNetControlContainer).TypeHandle;
                this.FClassParent = TWinControl.__n5ba6374a88a2a02f3be7817a.Instance;
            }

            /// <summary>
            /// Creates the metaclass instance first, then forces TNetControlContainer's static
            /// constructor, so both are initialized together.
            /// </summary>
            static MetaTNetControlContainer()
            {
                p = new TNetControlContainer.MetaTNetControlContainer();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNetControlContainer).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                TNetControlContainer tNetControlContainer = new TNetControlContainer(AOwner);
                return tNetControlContainer;
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner, TWinControl AParent)
            {
                TNetControlContainer tNetControlContainer = new TNetControlContainer(AOwner, AParent);
                return tNetControlContainer;
            }

            public override object __n44d8890f883820620ec58307(TWinControl AOwnerAndParent)
            {
                TNetControlContainer tNetControlContainer = new TNetControlContainer(AOwnerAndParent);
                return tNetControlContainer;
            }
        }
    }
}
