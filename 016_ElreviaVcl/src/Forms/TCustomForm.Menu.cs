using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.Forms
{
    /// <summary>The form's main menu, in no file; written from its caller (063's connection editor, run as its own window).</summary>
    public partial class TCustomForm
    {
        internal TMainMenu FMenu;

        public TMainMenu Menu { get { return FMenu; } set { FMenu = value; } }
    }
}
