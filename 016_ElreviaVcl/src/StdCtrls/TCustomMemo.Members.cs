using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.StdCtrls
{
    /// <summary>The memo's fields under the names its members use (written from them).</summary>
    public partial class TCustomMemo
    {
        internal TStrings a;          // Lines
        internal Elrevia.Vcl.Classes.TAlignment bnx;      // Alignment
        internal TScrollStyle bny;    // ScrollBars
        internal bool bnz;            // WordWrap
        internal bool b;              // WantReturns
        internal bool c;              // WantTabs

        public partial class oh
        {
            public static oh ctd;
        }
    }

    internal partial class TMemoStrings
    {
        /// <summary>The memo whose window holds the lines.</summary>
        internal TCustomMemo a;
    }

    public partial class Unit
    {
        /// <summary>The memo's tables under the names it reads them: word wrap drops ES_AUTOHSCROLL, the alignment by reading order, the scroll bars.</summary>
        internal static uint[] h { get { return AutoHScrolls; } }
        internal static uint[,] ded { get { return BiDiAlignments; } }
        internal static uint[] g { get { return ScrollBarStyles; } }
    }
}
