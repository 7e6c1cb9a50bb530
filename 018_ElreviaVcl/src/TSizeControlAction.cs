using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
    internal class TSizeControlAction : TWindowAction
    {
        /// <summary>
        /// Owned by this action: Destroy frees it, so a client item assigned here must not be freed
        /// elsewhere as well.
        /// </summary>
        internal TActionClientItem FClientItem;
        internal TCustomActionMainMenuBar FMenu;
        internal cw FMDIAction;

        public override void Destroy()
        {
            // Disposed_ makes Destroy run once; a second call skips the freeing and the base
            // teardown.
            if (!Disposed_)
        {
            {
                // ClientItem may be unset, in which case only the base teardown runs.
                if (ClientItem != null)
                {
                    ClientItem.Free();
                }

                base.Destroy();
            }
            Disposed_ = true;
        }
        }

        public override void ExecuteTarget(object Target)
        {
            // Each case acts on the window of Form; a cw value not listed here makes Execute do
            // nothing.
            switch (MDIAction)
            {
                case cw.maActivate:
                    // Activation and restore are sent to the form's parent window, with the form's
                    // own handle as the message argument, rather than to the form itself.
                    Elrevia.Vcl.Units.Windows.SendMessage(Elrevia.Vcl.Units.Windows.GetParent(Form.Handle), 546 /*WM_MDIACTIVATE*/, Form.Handle, IntPtr.Zero);
                    break;

                case cw.maClose:
                    Form.Close();
                    break;

                case cw.maRestore:
                    Elrevia.Vcl.Units.Windows.SendMessage(Elrevia.Vcl.Units.Windows.GetParent(Form.Handle), 547 /*WM_MDIRESTORE*/, Form.Handle, IntPtr.Zero);
                    break;

                // Minimizing acts on the form's own handle directly, with no message to the
                // parent.
                case cw.maMinimize:
                    Elrevia.Vcl.Units.Windows.ShowWindow(Form.Handle, 6 /*SW_MINIMIZE*/);
                    break;
            }
        }

        /// <summary>
        /// Every target is accepted, whatever its type or null, so the action never depends on
        /// focus.
        /// </summary>
        public override bool HandlesTarget(object Target)
        {
            bool Result = true;
            return Result;
        }

        /// <summary>
        /// Each update re-enables the action unconditionally.
        /// </summary>
        public override void UpdateTarget(object Target)
        {
            Enabled = true;
        }

        [Browsable(false)]
        public cw MDIAction
        {
            get
            {
                cw Result = FMDIAction;
                return Result;
            }
            set
            {
                FMDIAction = value;
            }
        }

        [Browsable(false)]
        public TActionClientItem ClientItem
        {
            get
            {
                TActionClientItem Result = FClientItem;
                return Result;
            }
            set
            {
                FClientItem = value;
            }
        }

        [Browsable(false)]
        public TCustomActionMainMenuBar Menu
        {
            get
            {
                TCustomActionMainMenuBar Result = FMenu;
                return Result;
            }
            set
            {
                FMenu = value;
            }
        }

        /// <summary>
        /// Forces the ActnMenus unit's static initialization to run before this type is first used.
        /// </summary>
        static TSizeControlAction()
        {
            {
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMenus).TypeHandle);
            }
        }

        public TSizeControlAction(Component AOwner)
            : base(AOwner)
        {
        }
    }
}
