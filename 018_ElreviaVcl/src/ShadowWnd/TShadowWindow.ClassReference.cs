/*
 * Defines the class reference for TShadowWindow, parented to TCustomControl's reference cme. Its
 * static constructor fills the jt singleton and then runs TShadowWindow's static constructor. Two
 * factories create windows: one from an owner alone, and one from an owner, a TControlSide and a
 * dk Kind.
 */
namespace Elrevia.Vcl.ShadowWnd
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Windows;

    /// <summary>
    /// Represents the Elrevia.Vcl.ShadowWnd.TShadowWindow class.
    /// </summary>
    public partial class TShadowWindow : Elrevia.Vcl.Controls.TCustomControl
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ag : Elrevia.Vcl.Controls.TCustomControl.hd
        {
            /// <summary>
            /// Assigned once by the static constructor and kept for the life of the type.
            /// </summary>
            public static ag jt;

            public ag()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.ShadowWnd.TShadowWindow).TypeHandle;
                // Reading hd.cme runs that reference's static constructor first if needed, so the
                // parent link follows TShadowWindow's base class, TCustomControl.
                this.FClassParent = Elrevia.Vcl.Controls.TCustomControl.hd.cme;
            }

            static ag()
            {
                Elrevia.Vcl.ShadowWnd.TShadowWindow.ag.jt = new Elrevia.Vcl.ShadowWnd.TShadowWindow.ag();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ShadowWnd.TShadowWindow).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TShadowWindow(AOwner);
            }

            /// <summary>
            /// Passes all three arguments unchanged to the matching TShadowWindow constructor.
            /// Kind's declared default is default(dk).
            /// </summary>
            public virtual object __n275859441bf9dfbc5f08f4b5(System.ComponentModel.Component AOwner, Elrevia.Vcl.ShadowWnd.TControlSide ControlSide, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(default(dk))] dk Kind)
            {
                return new TShadowWindow(AOwner, ControlSide, Kind);
            }
        }
    }
}
