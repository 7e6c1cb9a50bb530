using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// What the menus ask of a form: its style (an MDI frame lists its children in WindowMenu),
    /// its MDI client window, its border icons and its main menu. Only the members that callers use are written.
    /// </summary>
    public partial class TCustomForm
    {
        public TFormStyle FormStyle;
        public TMenuItem WindowMenu;
        public TMainMenu Menu;
        public TBorderIcons BorderIcons = TBorderIcons.biSystemMenu | TBorderIcons.biMinimize | TBorderIcons.biMaximize;
        internal uint FClientHandle;

        /// <summary>The MDI client window of an MDI frame form; 0 while it has none.</summary>
        public uint ClientHandle { get { return FClientHandle; } }
    }
}
