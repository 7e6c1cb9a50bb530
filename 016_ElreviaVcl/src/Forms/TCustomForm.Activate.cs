using Elrevia.Delphi;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Forms
{
    public partial class TCustomForm
    {
        /// <summary>The window became active (any Active but WA_INACTIVE) or inactive: the form is told.</summary>
        [MessageMethod(6)]
        public virtual void WMActivate(ref TWMActivate Message)
        {
            if (Message.Active != 0)
                Activate();
            ActiveChanged();
        }

        /// <summary>
        /// The form's activation changed, either way (no file held it; 084's floating menu builder
        /// overrides it to follow its active item).
        /// </summary>
        protected internal virtual void ActiveChanged()
        {
        }

        /// <summary>Runs OnActivate; descendants (the designer's windows) override it.</summary>
        public virtual void Activate()
        {
            if (FOnActivate != null)
                FOnActivate(this);
        }
    }
}
