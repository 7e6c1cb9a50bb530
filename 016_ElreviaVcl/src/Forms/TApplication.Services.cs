using System.Collections.Generic;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// What a service application (SvcMgr) and the unit's end ask of the application: its hint
    /// switch, the hooks on its main window, its exception handler, its teardown. Only the members
    /// that callers use are written.
    /// </summary>
    public partial class TApplication
    {
        internal List<TWindowHook> FWindowHooks = new List<TWindowHook>();

        /// <summary>Whether hints are shown.</summary>
        public bool ShowHint { get; set; } = true;

        /// <summary>
        /// Adds a hook that sees each message of the application's window before it is handled
        /// (the window procedure is Win32); the newest hook is asked first.
        /// </summary>
        public void HookMainWindow(TWindowHook Hook)
        {
            if (!FWindowHooks.Contains(Hook))
                FWindowHooks.Insert(0, Hook);
        }

        /// <summary>Removes the hook; a delegate for the same method and target is the same hook.</summary>
        public void UnhookMainWindow(TWindowHook Hook)
        {
            FWindowHooks.Remove(Hook);
        }

        public void set_OnException(TExceptionEvent Value)
        {
            OnException = Value;
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }
    }
}
