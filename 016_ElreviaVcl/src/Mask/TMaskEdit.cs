using System.ComponentModel;

namespace Elrevia.Vcl.Mask
{
    /// <summary>
    /// The masked edit component: TCustomMaskEdit with its mask published. Written from its callers
    /// (087's mask and mask text editors, whose test edits it is): its constructor and EditMask.
    /// </summary>
    public partial class TMaskEdit : TCustomMaskEdit
    {
        public TMaskEdit(Component AOwner) : base(AOwner)
        {
        }

        public new string EditMask { get { return base.EditMask; } set { base.EditMask = value; } }
    }
}
