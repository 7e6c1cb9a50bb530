using System.ComponentModel;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// CM_PARENTFONTCHANGED: a WParam other than 0 says the parent's new font is carried in
    /// LParam (Font); with 0 a child reads its parent's font. No file held it.
    /// </summary>
    public class TCMParentFontChanged : TCMObjectMsg
    {
        [Browsable(false)]
        public TFont Font
        {
            get { return GetLObject() as TFont; }
            set { SetLObject(value); }
        }

        public TCMParentFontChanged() { }
        public TCMParentFontChanged(TMessage Message) : base(Message) { }
    }
}
