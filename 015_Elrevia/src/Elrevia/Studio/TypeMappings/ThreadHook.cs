/*
 * Installs a Win32 hook on the calling thread and turns each callback into a HookInvoked event.
 * Install creates a HookProc bound to OnHook and keeps it in a field so the garbage collector does
 * not free it while user32 holds the pointer, then registers it for the current thread id with no
 * module handle. OnHook passes negative codes straight on; otherwise the handler answers first and
 * the call chains to the next hook unless the handler returned a negative value.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.TypeMappings
{
    public class HookEventArgs : EventArgs
    {
        private HookCode code;
        private IntPtr wParam;
        private IntPtr lParam;

        public HookEventArgs(int code, IntPtr wParam, IntPtr lParam)
        {
            // The raw code is cast without a range check, so values outside HookCode still come
            // through as plain numbers.
            this.code = (HookCode)code;
            this.wParam = wParam;
            this.lParam = lParam;
        }

        public HookCode HookCode
        {
            get { return this.code; }
        }

        public IntPtr WParam
        {
            get { return this.wParam; }
        }

        public IntPtr LParam
        {
            get { return this.lParam; }
        }
    }

	public class ThreadHook
	{
        /// <summary>
        /// Handle returned by SetWindowsHookEx, used by Uninstall and by every CallNextHookEx.
        /// </summary>
        private IntPtr hhook = IntPtr.Zero;

        private HookType           code;
        private HookProc           hookDelegate;
        private HookEventHandler   eventHandler;

        public ThreadHook(HookType hookType)
        {
            this.code = hookType;
        }

        #region Dll imports

        [DllImport( "user32" )] 
        public static extern IntPtr SetWindowsHookEx(HookType code, 
                                                     HookProc func, 
                                                     IntPtr hInstance, 
                                                     int threadID);

        [DllImport("user32.dll")] 
        protected static extern int UnhookWindowsHookEx(IntPtr hhook);

        [DllImport("user32.dll")] 
        protected static extern int CallNextHookEx(IntPtr hhook,
                                                   int code, 
                                                   IntPtr wParam, 
                                                   IntPtr lParam);
        #endregion

        #region Public interface
        public void Install()
        {
            this.hookDelegate = new HookProc(this.OnHook);
            // IntPtr.Zero as module handle together with a thread id limits the hook to this
            // thread.
            this.hhook = SetWindowsHookEx(this.code, 
                                          this.hookDelegate, 
                                          IntPtr.Zero, 
                                          System.AppDomain.GetCurrentThreadId());
        }

        public void Uninstall()
        {
           ThreadHook.UnhookWindowsHookEx(this.hhook);
        }

        public event HookEventHandler HookInvoked
        {
            add { this.eventHandler += value; }
            remove { this.eventHandler -= value; }
        }

		#endregion

        #region Internal implementation
        private int OnHook(int code, IntPtr wParam, IntPtr lParam)
        {
            // Negative codes are handed to the next hook without raising the event, as the Win32
            // hook contract requires.
            if (code < 0) {
                return CallNextHookEx(this.hhook, code, wParam, lParam);
            }

            if (this.eventHandler != null)
            {
                HookEventArgs e = new HookEventArgs(code, wParam, lParam);
                int retVal = this.eventHandler(this, e);

                // A negative handler result is returned as is and the next hook is not called;
                // zero or positive lets the chain continue.
                if (retVal < 0)
                    return retVal;
            }

            return CallNextHookEx(this.hhook, code, wParam, lParam);
        }

        #endregion
    }
}
