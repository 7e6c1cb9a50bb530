/*
 * Describes TNetControl to the class-reference system. A nested metaclass records TNetControl's
 * runtime type handle and a parent link. Its three __n44d8890f883820620ec58307 overloads build new
 * TNetControl objects from an owner, from an owner plus a parent, or from one control that is
 * both.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitNameAttribute("Elrevia.Vcl.NetControl")]
    public partial class TNetControl : TNetControlContainer
    {
        /// <summary>
        /// Metaclass for TNetControl, so a caller holding it can create controls without naming the
        /// concrete type.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTNetControl : TNetControlContainer.MetaTNetControlContainer
        {
            public MetaTNetControl()
            {
                this.FInstanceTypeHandle = typeof(TNetControl).TypeHandle;
                this.FClassParent = TNetControlContainer.MetaTNetControlContainer.p;
            }

            /// <summary>
            /// Runs once. It creates a metaclass instance first, then forces TNetControl's own
            /// static constructor, so that class is initialized whenever this metaclass is.
            /// </summary>
            static MetaTNetControl()
            {
                o = new TNetControl.MetaTNetControl();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNetControl).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                TNetControl tNetControl = new TNetControl(AOwner);
                return tNetControl;
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner, TWinControl AParent)
            {
                TNetControl tNetControl = new TNetControl(AOwner, AParent);
                return tNetControl;
            }

            public override object __n44d8890f883820620ec58307(TWinControl AOwnerAndParent)
            {
                TNetControl tNetControl = new TNetControl(AOwnerAndParent);
                return tNetControl;
            }
        }
    }
}
