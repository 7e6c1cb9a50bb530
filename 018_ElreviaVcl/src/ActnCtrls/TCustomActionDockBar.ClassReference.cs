/*
 * Defines the class reference for TCustomActionDockBar: a singleton object that stores the
 * instance type handle, links to TCustomActionBar's reference as its parent and creates
 * TCustomActionDockBar instances from an owner. The static constructor builds this singleton, and
 * it runs before the public field can be read.
 */
namespace Elrevia.Vcl.ActnCtrls
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.ActnMan;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.ToolWin;
    using Elrevia.Vcl.Windows;

    /// <summary>
    /// Represents the Elrevia.Vcl.ActnCtrls.TCustomActionDockBar class.
    /// </summary>
    public partial class TCustomActionDockBar : Elrevia.Vcl.ActnMan.TCustomActionBar
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class aj : Elrevia.Vcl.ActnMan.TCustomActionBar.ak
        {
            /// <summary>
            /// Assigned once by the static constructor below; TCustomActionMenuBar's reference
            /// reads it as its own parent.
            /// </summary>
            public static aj jw;

            public aj()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.ActnCtrls.TCustomActionDockBar).TypeHandle;
                // Reading ak.jx first runs TCustomActionBar.ak's static constructor if it has not
                // run yet, and that constructor is where jx gets its value.
                this.FClassParent = Elrevia.Vcl.ActnMan.TCustomActionBar.ak.jx;
            }

            static aj()
            {
                Elrevia.Vcl.ActnCtrls.TCustomActionDockBar.aj.jw = new Elrevia.Vcl.ActnCtrls.TCustomActionDockBar.aj();
                // The singleton is stored before this call, so code run by TCustomActionDockBar's
                // static constructor can already read jw.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnCtrls.TCustomActionDockBar).TypeHandle);
            }

            /// <summary>
            /// Each reference in the chain overrides this factory, so a caller that holds any
            /// reference gets an instance of the type that reference names.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TCustomActionDockBar(AOwner);
            }
        }
    }
}
