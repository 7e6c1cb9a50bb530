/*
 * Declares a shape's visual style: normal and selection colors, font, border, drop shadow, opacity
 * and line dash. Most settings have a UseDefault flag that ties them to another style passed to
 * setDefaultStyle. StyleChanged takes no arguments, so a listener learns that something changed
 * but not what. Each color with opacity has a read-only WOOpacity counterpart next to the settable
 * one.
 */
namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
    public interface IShapeStyle
    {
        event StyleChangedHandler StyleChanged;
        /// <summary>
        /// defStyle is itself an IShapeStyle, so one style can point to another as its default.
        /// </summary>
        void setDefaultStyle(IShapeStyle defStyle, bool subscribe);
        System.Drawing.Color BackgroundColor { get; set; }
        System.Drawing.Color BackgroundColorWOOpacity { get; }
        System.Drawing.Color ForegroundColor { get; set; }
        System.Drawing.Color ForegroundColorWOOpacity { get; }
        System.Drawing.Color SelectionBackgroundColor { get; set; }
        System.Drawing.Color SelectionBackgroundColorWOOpacity { get; }
        System.Drawing.Color SelectionForegroundColor { get; set; }
        System.Drawing.Color SelectionForegroundColorWOOpacity { get; }
        /// <summary>
        /// Font is read-only, so it is changed through these two setters or the separate name,
        /// style and size properties; PT and PX give the size in points or in pixels.
        /// </summary>
        void setFontPT(string name, float size, System.Drawing.FontStyle style);
        void setFontPX(string name, float size, System.Drawing.FontStyle style);
        System.Drawing.Font Font { get; }
        string FontName { get; set; }
        System.Drawing.FontStyle FontStyle { get; set; }
        float FontSizePT { get; set; }
        float FontSizePX { get; set; }
        /// <summary>
        /// The two size-difference properties are set-only, so a change can be applied but not read
        /// back.
        /// </summary>
        float FontSizeDiffPT { set; }
        float FontSizeDiffPX { set; }
        /// <summary>
        /// FontStyle is a flags enum, so one call can name several styles at once, e.g. Bold |
        /// Italic.
        /// </summary>
        void updateStyle(System.Drawing.FontStyle style, bool toAdd);
        bool NeedDrawBorder { get; set; }
        float BorderWidth { get; set; }
        bool NeedDropShadow { get; set; }
        int ShadowDistance { get; set; }
        System.Drawing.Color ShadowColor { get; set; }
        System.Drawing.Color ShadowColorWOOpacity { get; }
        bool UseBackAsSelectionBack { get; set; }
        bool UseForeAsSelectionFore { get; set; }
        float Opacity { get; set; }
        System.Drawing.Drawing2D.DashStyle LineStyle { get; set; }
        float[] LinePattern { get; set; }
        /// <summary>
        /// UseDefault flags exist for font, the four colors, border, shadow and opacity. None
        /// exists for LineStyle, LinePattern or the two selection fallback flags.
        /// </summary>
        bool UseDefaultFont { get; set; }
        bool UseDefaultBackColor { get; set; }
        bool UseDefaultForeColor { get; set; }
        bool UseDefaultSBackColor { get; set; }
        bool UseDefaultSForeColor { get; set; }
        bool UseDefaultNeedDrawBorder { get; set; }
        bool UseDefaultBorderWidth { get; set; }
        bool UseDefaultNeedDropShadow { get; set; }
        bool UseDefaultShadowDistance { get; set; }
        bool UseDefaultShadowColor { get; set; }
        bool UseDefaultOpacity { get; set; }
    }
}
