using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Forms
{
    /// <summary>The screen's menu font and active form, as the menus ask. Only the members that callers use are written.</summary>
    public partial class TScreen
    {
        internal TFont FMenuFont;
        internal TCustomForm FActiveForm;

        /// <summary>
        /// The font menus are drawn in: the system's menu font (the non-client metrics), read when
        /// first asked for.
        /// </summary>
        public TFont MenuFont
        {
            get
            {
                if (FMenuFont == null)
                {
                    FMenuFont = new TFont();
                    Elrevia.Vcl.Windows.tagNONCLIENTMETRICS NCM = default(Elrevia.Vcl.Windows.tagNONCLIENTMETRICS);
                    if (Unit.GetNonClientMetrics(ref NCM))
                        FMenuFont.Handle = Elrevia.Vcl.Windows.Unit.CreateFontIndirect(ref NCM.lfMenuFont);
                    else
                        FMenuFont.Size = 8;
                }
                return FMenuFont;
            }
        }

        /// <summary>The form that has the focus; set when a form's window is activated (Win32).</summary>
        public TCustomForm ActiveForm { get { return FActiveForm; } }

        /// <summary>The active form of any kind (a form, a frame's host, a designed form): the same form here.</summary>
        public TCustomForm ActiveCustomForm { get { return FActiveForm; } }
    }
}
