// The design window's class reference, which the design windows of 087 (ToolWnds'
// TToolbarDesignWindow) derive theirs from; no file held it.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.Design.DesignWindows
{
    public partial class TDesignWindow
    {
        /// <summary>
        /// Class reference for TDesignWindow. Both factory overrides return TDesignWindow objects,
        /// so code that creates through the base reference type gets this window class.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTDesignWindow : TForm.gn
        {
            /// <summary>
            /// One shared, readonly instance, built when the class is first used.
            /// </summary>
            public static readonly MetaTDesignWindow Instance = new MetaTDesignWindow();
            public MetaTDesignWindow()
            {
                FInstanceTypeHandle = typeof(TDesignWindow).TypeHandle;
                // Sets TForm.gn.cln as the parent reference, next to the type handle set above.
                FClassParent = TForm.gn.cln;
            }
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TDesignWindow(AOwner);
            }
            /// <summary>
            /// Dummy and Reserved go to the constructor unchanged, and both default to zero.
            /// </summary>
            public override object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((va)0)] va Reserved)
            {
                return new TDesignWindow(AOwner, Dummy, Reserved);
            }
        }
    }
}
