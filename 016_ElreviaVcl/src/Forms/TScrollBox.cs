using System.ComponentModel;

namespace Elrevia.Vcl.Forms
{
    /// <summary>A scrolling container control (the data module form's component container).</summary>
    public partial class TScrollBox : TScrollingWinControl
    {
        public TScrollBox(Component AOwner) : base(AOwner)
        {
            SetBounds(0, 0, 185, 41);
        }
    }
}
