using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Controls
{
    public partial class TControl
    {
        /// <summary>Undoes FreeNotification: AComponent is no longer told when this control goes.</summary>
        public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
    }
}
