using System.ComponentModel;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Forms
{
    public partial class Unit
    {
        /// <summary>The program's application object, which actions fall back on.</summary>
        public static TApplication Application;
    }

    /// <summary>
    /// The application object: the last place an action is offered to before it goes to the
    /// forms. Only the members that callers use are written.
    /// </summary>
    public partial class TApplication : Component
    {
        public TActionEvent OnActionExecute;
        public TActionEvent OnActionUpdate;

        public TApplication(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        /// <summary>True when OnActionExecute took the action.</summary>
        public virtual bool ExecuteAction(TBasicAction Action)
        {
            bool Handled = false;
            if (OnActionExecute != null)
                OnActionExecute(Action, ref Handled);
            return Handled;
        }

        /// <summary>True when OnActionUpdate took the action.</summary>
        public virtual bool UpdateAction(TBasicAction Action)
        {
            bool Handled = false;
            if (OnActionUpdate != null)
                OnActionUpdate(Action, ref Handled);
            return Handled;
        }

        /// <summary>
        /// Offers the action to the application's forms (to execute or to update); true when one
        /// of them took it. The forms (TCustomForm) are not written yet, so none takes it.
        /// </summary>
        public bool DispatchAction(bool Execute, TBasicAction Action, bool Active)
        {
            return false;
        }
    }
}
