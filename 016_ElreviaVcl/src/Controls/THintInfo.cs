namespace Elrevia.Vcl.Controls
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Menus;
    
    [StructLayout(LayoutKind.Auto)]
    public struct THintInfo
    {
        // The control the hint is for, the mouse position in it, the area the hint stays up
        // for, and its text (read and set by a control's CM_HINTSHOW handler).
        public TControl HintControl;
        public Elrevia.Vcl.Types.TPoint CursorPos;
        public Elrevia.Vcl.Types.TRect CursorRect;
        public string HintStr;
        static THintInfo()
        {
            // Runs Unit's static constructor first, so its module setup is complete before
            // THintInfo is touched; repeated calls do not rerun it.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
