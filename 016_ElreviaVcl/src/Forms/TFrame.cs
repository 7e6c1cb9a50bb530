using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// The frame a designer makes and derives from (TCustomFrame's layout rules), which no file
    /// held: written from its callers (TCustomFrame's root ancestor; 036 registers its module under
    /// this class reference).
    /// </summary>
    [TUnitName("Elrevia.Vcl.Forms")]
    public partial class TFrame : TCustomFrame
    {
        public TFrame(Component AOwner) : base(AOwner)
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTFrame : TCustomFrame.MetaTCustomFrame
        {
            public static new MetaTFrame Instance = new MetaTFrame();
            public MetaTFrame()
            {
                FInstanceTypeHandle = typeof(TFrame).TypeHandle;
                FClassParent = TCustomFrame.MetaTCustomFrame.Instance;
            }
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TFrame(AOwner);
            }
        }
    }
}

namespace Elrevia.Vcl.Controls
{
    public partial class TWinControl
    {
        /// <summary>
        /// Marks the control and its windowed children as having their windows made again
        /// (csRecreating), or clears the mark.
        /// </summary>
        protected internal void UpdateRecreatingFlag(bool Recreating)
        {
            if (Recreating)
                ControlState = ControlState | TControlState.csRecreating;
            else
                ControlState = ControlState & ~TControlState.csRecreating;
            for (int I = 0; I < ControlCount; I++)
                if (get_Controls(I) is TWinControl)
                    ((TWinControl)get_Controls(I)).UpdateRecreatingFlag(Recreating);
        }
    }
}
