using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Forms
{
    public partial class Unit
    {
        /// <summary>The class of the hint windows the application shows; the unit's start sets it.</summary>
        public static THintWindow.jt HintWindowClass;
    }

    /// <summary>
    /// What the Forms unit's hint hook, hint watcher, timers and end ask of the application
    /// (written from those callers in Forms/Unit.cs).
    /// </summary>
    public partial class TApplication
    {
        /// <summary>The application's icon; the unit's end frees it.</summary>
        internal TIcon akc;

        /// <summary>The control a hint shows for, else null; the hint watcher cancels it when the mouse leaves.</summary>
        internal TControl akh;

        /// <summary>A library the application holds, else 0; the unit's end frees it.</summary>
        internal int akz;

        /// <summary>Whether the icon was given to the application's window (WM_SETICON); the unit's end takes it back.</summary>
        internal bool ala;

        /// <summary>When set, the unit installs no hint hook and starts no hint watcher.</summary>
        internal bool alb;

        /// <summary>Hides the hint window and forgets the control the hint was for.</summary>
        public void CancelHint()
        {
            if (akh != null)
            {
                HideHint();
                akh = null;
            }
        }

        /// <summary>A message that ends a hint (a key, a click, a command) cancels it; true for such a message.</summary>
        public bool IsHintMsg(ref Elrevia.Vcl.Windows.tagMSG Msg)
        {
            bool Result = FHintWindow != null && FHintWindow.IsHintMsg(ref Msg);
            if (Result)
                CancelHint();
            return Result;
        }

        /// <summary>The hint timer went off: the hint's time is up.</summary>
        internal void k()
        {
            CancelHint();
        }

        /// <summary>The one-shot timer's work: the application's idle step runs once.</summary>
        internal void a()
        {
            bool Done = true;
            if (OnIdle != null)
                OnIdle(this, ref Done);
        }

        /// <summary>The application's own hook on its main window: it handles no message itself, so each goes on.</summary>
        internal bool a(ref Elrevia.Vcl.Messages.TMessage Message)
        {
            return false;
        }
    }
}
