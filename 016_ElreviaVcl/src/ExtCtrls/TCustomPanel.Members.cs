using System;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>
    /// The panel's own state under the names its members use, and the unit's tables it reads:
    /// the window style of each border style, the DrawText flags of each alignment.
    /// </summary>
    public partial class TCustomPanel
    {
        /// <summary>Set while a dock into an auto-sized panel runs.</summary>
        internal bool awd;
        internal Elrevia.Vcl.Controls.TBevelCut awe;
        internal Elrevia.Vcl.Controls.TBevelCut awf;
        internal Elrevia.Vcl.Controls.TBevelWidth awg;
        internal Elrevia.Vcl.Controls.TBorderWidth awh;
        internal Elrevia.Vcl.Forms.TBorderStyle awi;
        /// <summary>FullRepaint.</summary>
        internal bool awj;
        internal Elrevia.Vcl.Classes.TAlignment awk;
        internal Elrevia.Vcl.Classes.TVerticalAlignment awl;
        /// <summary>Locked.</summary>
        internal bool c;
        /// <summary>ParentBackground was set explicitly.</summary>
        internal bool d;

        /// <summary>The colours of one bevel: top and left, bottom and right.</summary>
        internal struct cj
        {
            public TColor TopColor;
            public TColor BottomColor;
        }

        /// <summary>The window style of each border style: none, WS_BORDER.</summary>
        internal static class ci
        {
            public static readonly uint[] a = { 0u, 0x00800000u };
        }

        /// <summary>DrawText flags: a by TAlignment (DT_LEFT, DT_RIGHT, DT_CENTER), b by TVerticalAlignment (DT_TOP, DT_BOTTOM, DT_VCENTER).</summary>
        internal static class cl
        {
            public static readonly int[] a = { 0x0, 0x2, 0x1 };
            public static readonly int[] b = { 0x0, 0x8, 0x4 };
        }

        public partial class TCustomPanelClass
        {
            public static TCustomPanelClass cpt;
        }
    }
}
