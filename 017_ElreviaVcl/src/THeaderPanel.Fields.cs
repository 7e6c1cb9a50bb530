using Elrevia.Vcl.ExtCtrls;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The header's panel (owned by the header's owner, which frees it) and the class reference's
    /// shared instance, which the header's members and the collapse panel use and no file held.
    /// </summary>
    public partial class THeaderPanel
    {
        internal TPanel FPanel;

        public partial class HeaderPanelClass
        {
            public static HeaderPanelClass Instance2;
        }
    }
}
