using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.StdActns
{
    // The fields the edit and window actions (ComCtrls/ComCtrls.CoolBand.StdActns.cs) keep under
    // their hashed names: the edit control and the MDI frame form they are bound to.
    public partial class TEditAction
    {
        internal TCustomEdit bti;
    }

    public partial class TWindowAction
    {
        internal TCustomForm btj;
    }
}
