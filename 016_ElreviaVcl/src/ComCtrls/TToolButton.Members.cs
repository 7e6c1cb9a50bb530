using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.ComCtrls
{
    /// <summary>
    /// The tool button's fields, which no file held: written from its members and the tool bar
    /// (each is read and set by the property of its name; FToolBar is the bar that holds the
    /// button, FUpdateCount its BeginUpdate depth).
    /// </summary>
    public partial class TToolButton
    {
        internal TToolBar FToolBar;
        internal bool FAllowAllUp;
        internal bool FDown;
        internal TPopupMenu FDropdownMenu;
        internal bool FEnableDropdown;
        internal bool FGrouped;
        internal int FImageIndex;
        internal bool FIndeterminate;
        internal bool FMarked;
        internal TMenuItem FMenuItem;
        internal TToolButtonStyle FStyle;
        internal int FUpdateCount;
        internal bool FWrap;
    }

    /// <summary>The tool button's action link talks to its button; its class reference (ir).</summary>
    public partial class TToolButtonActionLink
    {
        protected internal new TToolButton FClient;

        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class ir : TControlActionLink.gc
        {
            public static readonly ir cnp = new ir();
            public ir() { FInstanceTypeHandle = typeof(TToolButtonActionLink).TypeHandle; }
        }
    }
}
