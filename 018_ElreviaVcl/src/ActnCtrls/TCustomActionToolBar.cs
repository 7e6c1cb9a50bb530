using System.ComponentModel;

namespace Elrevia.Vcl.ActnCtrls
{
    /// <summary>
    /// The tool bar of the action manager's bars: a dock bar whose items are buttons. No file held
    /// its body (TActionToolBar derives from it); written from its callers.
    /// </summary>
    public partial class TCustomActionToolBar : TCustomActionDockBar
    {
        public TCustomActionToolBar(Component AOwner) : base(AOwner)
        {
        }
    }
}
