using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Forms
{
    /// <summary>The screen's hint font, as the status bar takes it for its system font.</summary>
    public partial class TScreen
    {
        internal TFont FHintFont;

        /// <summary>The system's status font (the non-client metrics), read when first asked for.</summary>
        public TFont HintFont
        {
            get
            {
                if (FHintFont == null)
                {
                    FHintFont = new TFont();
                    Elrevia.Vcl.Windows.tagNONCLIENTMETRICS NCM = default(Elrevia.Vcl.Windows.tagNONCLIENTMETRICS);
                    if (Unit.GetNonClientMetrics(ref NCM))
                        FHintFont.Handle = Elrevia.Vcl.Windows.Unit.CreateFontIndirect(ref NCM.lfStatusFont);
                    else
                        FHintFont.Size = 8;
                }
                return FHintFont;
            }
        }
    }
}
