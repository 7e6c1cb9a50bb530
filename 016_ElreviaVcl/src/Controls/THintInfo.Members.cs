using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>What a control is asked about its hint (CM_HINTSHOW): the control, where the
    /// cursor is, the text and the rectangle the hint stays for.</summary>
    public partial struct THintInfo
    {
        public TControl HintControl;
        public TPoint CursorPos;
        public TRect CursorRect;
        public string HintStr;
    }
}
