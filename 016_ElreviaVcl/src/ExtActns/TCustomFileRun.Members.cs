using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;

namespace Elrevia.Vcl.ExtActns
{
    // What the file-run action (ExtActns.cs) reads and no file held: its browse dialog, the control
    // whose window owns what it runs, and the ShowWindow command of each TShowCmd.
    public partial class TCustomFileRun
    {
        internal TOpenDialog FBrowseDlg;
        internal TWinControl FParentControl;
    }

    internal static class TShowCommands
    {
        // SW_HIDE, SW_MAXIMIZE, SW_MINIMIZE, SW_RESTORE, SW_SHOW, SW_SHOWDEFAULT, SW_SHOWMAXIMIZED,
        // SW_SHOWMINIMIZED, SW_SHOWMINNOACTIVE, SW_SHOWNA, SW_SHOWNOACTIVATE, SW_SHOWNORMAL
        internal static readonly int[] ShowCommands = { 0, 3, 6, 9, 5, 10, 3, 2, 7, 8, 4, 1 };
    }
}
