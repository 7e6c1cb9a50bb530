using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Forms
{
    public partial class TCustomForm
    {
        internal TNotifyEvent FOnShow;
        /// <summary>Told when the form is shown (Show); 018's customize dialog hands its own handler on to its form.</summary>
        public event TNotifyEvent OnShow { add { FOnShow += value; } remove { FOnShow -= value; } }
        public TNotifyEvent get_OnShow() { return FOnShow; }
        public void set_OnShow(TNotifyEvent Value) { FOnShow = Value; }

        protected internal virtual void DoShow()
        {
            if (FOnShow != null) FOnShow(this);
        }
    }
}
