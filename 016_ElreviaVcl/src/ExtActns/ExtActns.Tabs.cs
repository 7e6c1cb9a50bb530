using Elrevia.Vcl.ComCtrls;

namespace Elrevia.Vcl.ExtActns
{
    /// <summary>
    /// Asked by a tab action before it moves to a tab (no file held it; written from its caller in
    /// ExtActns.TabAndPictureActions.cs): clearing Enabled keeps the action from moving to that tab.
    /// </summary>
    public delegate void TValidateTabEvent(object Sender, TCustomTabControl TabControl, ref bool Enabled);

    /// <summary>The tab index step of a tab action by direction: back -1, forward +1.</summary>
    internal static class TabStep
    {
        internal static readonly int[] ByDirection = { -1, 1 };
    }
}
