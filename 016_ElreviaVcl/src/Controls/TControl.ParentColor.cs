using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    public partial class TControl
    {
        /// <summary>The parent's colour changed: a control that takes it (ParentColor) shows it again.</summary>
        [Elrevia.Delphi.MessageMethod(45065)]
        public virtual void CMParentColorChanged(ref TMessage Message)
        {
            if (FParentColor)
                Invalidate();
        }
    }
}
