using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Messages
{
    /// <summary>
    /// WM_HSCROLL/WM_VSCROLL: the scroll code in WParam's low word, the thumb position in its
    /// high word, the scroll bar's window in LParam (0 for a window's own bars).
    /// </summary>
    public class TWMScroll : TWMNoParams
    {
        public short ScrollCode { get { return (short)GetWParamLo(); } [param: In] set { SetWParamLo((ushort)value); } }
        public short Pos { get { return GetWParamHiSmall(); } [param: In] set { SetWParamHiSmall(value); } }
        public uint ScrollBar { get { return (uint)OriginalMessage.LParam; } [param: In] set { OriginalMessage.LParam = (int)value; } }
        public TWMScroll() {
        }
        public TWMScroll(TMessage Message) : base(Message) {
        }
    }
}
