using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>The header's state under the names its members use (no file declared them).</summary>
    public partial class THeader
    {
        /// <summary>The sections (a THeaderStrings: one title and width each).</summary>
        internal TStrings awr;
        /// <summary>The pointer's place of the last hit test, in screen then client coordinates.</summary>
        internal TPoint aws;
        /// <summary>True while a section edge is dragged.</summary>
        internal bool awt;
        internal Elrevia.Vcl.Forms.TBorderStyle awu;
        /// <summary>The section being sized and the pointer's distance from its edge.</summary>
        internal int awv;
        internal int aww;
        /// <summary>OnSizing and OnSized.</summary>
        internal TSectionEvent awx;
        internal TSectionEvent awy;
        /// <summary>AllowResize.</summary>
        internal bool b;

        /// <summary>The window style of each border style: none, WS_BORDER.</summary>
        internal static class cm
        {
            public static readonly uint[] a = { 0u, 0x00800000u };
        }
    }

    internal partial class THeaderStrings
    {
        internal THeader FHeader;

        /// <summary>The sections and the header under the names the header uses.</summary>
        internal TList axa { get { return FSections; } }
        internal THeader awz { get { return FHeader; } set { FHeader = value; } }
    }
}
