using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// The form's icon (written from its callers: a dock tab set makes a docked form's tab image
    /// from it). Made empty on first use; setting it copies the given icon.
    /// </summary>
    public partial class TCustomForm
    {
        internal TIcon FIcon;

        public TIcon Icon
        {
            get
            {
                if (FIcon == null)
                    FIcon = new TIcon();
                return FIcon;
            }
            set { Icon.Assign(value); }
        }
    }
}
