// TCommonDialogAction, which the StdActns and ExtActns dialog actions derive from: moved unchanged
// out of the flat StdActns.cs (whose other classes the per-unit StdActns files hold again).
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.StdActns
{
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdActns")]
    public partial class TCommonDialogAction : TCustomAction
    {
        // INTERNAL
        internal bool FExecuteResult;
        internal TNotifyEvent FOnAccept;
        internal TNotifyEvent FOnCancel;
        internal TNotifyEvent FBeforeExecute;
        internal Elrevia.Vcl.Dialogs.TCommonDialog FDialog;

        // METHODS

        protected internal virtual void DoAccept()
        {
            if (FOnAccept != null)
                FOnAccept((object)this);
        }
        protected internal virtual void DoCancel()
        {
            if (FOnCancel != null)
                FOnCancel((object)this);
        }
        protected internal virtual Elrevia.Vcl.Dialogs.TCommonDialog.iw GetDialogClass()
        {

            Elrevia.Vcl.Dialogs.TCommonDialog.iw result = null;
            return result;
        }
        /// <summary>
        /// The base handler runs first. A dialog removed while this action is not itself being
        /// destroyed is recreated at once, so FDialog is not left pointing at a freed component.
        /// </summary>
        protected override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if ((0 == ((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDestroying))
                && Operation == TOperation.opRemove && object.Equals(AComponent, FDialog))
                SetupDialog();
        }
        protected internal virtual void SetupDialog()
        {
            Elrevia.Vcl.Dialogs.TCommonDialog.iw dialogClass = GetDialogClass();
            // GetDialogClass returns null in this class, so a plain TCommonDialogAction never gets
            // a dialog. FDialog then stays null and ExecuteTarget does nothing.
            if (null != dialogClass)
            {
                FDialog = (dialogClass.__n44d8890f883820620ec58307(this)) as Elrevia.Vcl.Dialogs.TCommonDialog;
                // The component name is derived from the dialog's class name. A null class name
                // yields a length of 0.
                TComponentHelper.set_Name(FDialog, Elrevia.Delphi.Units.System.Copy(Elrevia.Vcl.Dialogs.TCommonDialog.ClassName(dialogClass),
                  2, Elrevia.Vcl.Dialogs.TCommonDialog.ClassName(dialogClass)?.Length ?? 0));
                // Marks the dialog as a subcomponent, so its properties are streamed as part of
                // this action.
                FDialog.SetSubComponent(true);
                // The dialog will now report its removal back through Notification. Destroy undoes
                // this so the dialog never calls back into a destroyed action.
                FDialog.FreeNotification(this);
            }
        }
        public TCommonDialogAction(System.ComponentModel.Component AOwner)
          : base(AOwner)
        {
            // SetupDialog runs inside the base constructor, so the virtual GetDialogClass
            // dispatches to the derived override before any derived constructor body runs.
            // TFileSaveAs depends on this: FDialog already exists when its own constructor renames
            // it.
            SetupDialog();
            // The action stays enabled without an OnExecute handler because ExecuteTarget supplies
            // its own behaviour.
            DisableIfNoHandler = false;
            Enabled = true;
        }
        public override void Destroy()
        {
            // Disposed_ makes repeated Destroy calls no-ops.
            if (!Disposed_)
            {
                // The free-notification link is dropped before the base teardown, while FDialog is
                // still reachable.
                if (FDialog != null)
                    FDialog.RemoveFreeNotification(this);
                base.Destroy();
                Disposed_ = true;
            }
        }
        public override bool HandlesTarget(object Target)
        {

            // Accepts every target, including null. The action works on its own dialog, not on the
            // target.
            bool result = true;
            return result;
        }
        public override void ExecuteTarget(object Target)
        {
            // The result is reset first, so a missing dialog reads as not accepted rather than as
            // the previous run's outcome.
            FExecuteResult = false;
            if (FDialog != null)
            {

                // BeforeExecute runs before the dialog is shown, so a handler can still change the
                // dialog's settings.
                if (FBeforeExecute != null)
                    FBeforeExecute(this);
                FExecuteResult = FDialog.Execute();
                // After each dialog run, exactly one of OnAccept and OnCancel fires.
                if (FExecuteResult)
                    DoAccept();
                else
                    DoCancel();
            }
        }
        /// <summary>
        /// Holds the outcome of the last ExecuteTarget. It is false before the first run and
        /// whenever no dialog exists.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool ExecuteResult
        {
            get
            {

                bool result = FExecuteResult;
                return result;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public event TNotifyEvent BeforeExecute
        {
            // Synchronized accessors lock on the instance, so get, set, add and remove on one
            // action do not interleave.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {

                set_BeforeExecute(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_BeforeExecute() == value)
                    set_BeforeExecute(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_BeforeExecute()
        {

            TNotifyEvent result = FBeforeExecute;
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_BeforeExecute(TNotifyEvent Value)
        {
            FBeforeExecute = Value;
        }
        [System.ComponentModel.Browsable(false)]
        public event TNotifyEvent OnAccept
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {

                set_OnAccept(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnAccept() == value)
                    set_OnAccept(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnAccept()
        {

            TNotifyEvent result = FOnAccept;
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnAccept(TNotifyEvent Value)
        {
            FOnAccept = Value;
        }
        [System.ComponentModel.Browsable(false)]
        public event TNotifyEvent OnCancel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {

                set_OnCancel(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnCancel() == value)
                    set_OnCancel(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnCancel()
        {

            TNotifyEvent result = FOnCancel;
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCancel(TNotifyEvent Value)
        {
            FOnCancel = Value;
        }

        static TCommonDialogAction()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
        }
    }

    // The class-reference alias of TCommonDialog: moved unchanged out of Elrevia.Vcl.StdActns.pas_Unit.cs.
    public class TCommonDialogClass : Elrevia.Delphi.TAliasTypeBase
    {
        public TCommonDialogClass() :
            base()
        {
        }
        public System.Type GetOriginalType()
        {
            return typeof(Elrevia.Vcl.Dialogs.TCommonDialog.iw);
        }
    }
}
