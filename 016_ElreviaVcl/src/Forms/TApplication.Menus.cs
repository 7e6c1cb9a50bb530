using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// What the menus ask of the application: its hint, its help, its exception handling, its
    /// window and reading order. Only the members that callers use are written.
    /// </summary>
    public partial class TApplication
    {
        public TExceptionEvent OnException;
        public THelpEvent OnHelp;
        public TNotifyEvent OnHint;
        public string HelpFile = "";
        internal string FHint = "";
        internal uint FHandle;
        public Elrevia.Vcl.Classes.TBiDiMode BiDiMode;

        /// <summary>The application's own window; 0 while it has none. A host that owns the window hands in its own.</summary>
        public uint Handle { get { return FHandle; } set { FHandle = value; } }

        /// <summary>The long hint of what is under the mouse or selected; a change is told to OnHint.</summary>
        public string Hint
        {
            get { return FHint; }
            set
            {
                if (FHint != value)
                {
                    FHint = value;
                    if (OnHint != null)
                        OnHint(this);
                }
            }
        }

        /// <summary>
        /// Handles the exception being raised (System.SharedException): EAbort is dropped, any
        /// other goes to OnException, or is shown when nobody handles it.
        /// </summary>
        public void HandleException(object Sender)
        {
            Exception E = Elrevia.Delphi.Units.System.SharedException as Exception;
            if (E == null || E is EAbort)
                return;
            if (OnException != null)
                OnException(Sender, E);
            else
                ShowException(E);
        }

        /// <summary>Shows the exception's message in a message box (Win32).</summary>
        public void ShowException(Exception E)
        {
            string Msg = E.Message;
            if (Msg.Length > 0 && Msg[Msg.Length - 1] > '.')
                Msg = Msg + ".";
            Elrevia.Vcl.Windows.Unit.MessageBox(FHandle, Msg, "", 0x10);
        }

        /// <summary>
        /// Asks OnHelp first; unless it says no more help is wanted, the help file is called
        /// (WinHelp, Win32). True when the help was given.
        /// </summary>
        public bool HelpCommand(int Command, int Data)
        {
            bool CallHelp = true;
            bool Result = false;
            if (OnHelp != null)
                Result = OnHelp((ushort)Command, Data, ref CallHelp);
            if (CallHelp && HelpFile != "")
                Result = Elrevia.Vcl.Windows.Unit.WinHelp(FHandle, HelpFile, (uint)Command, (uint)Data) != (LongBool)0;
            return Result;
        }

        /// <summary>Shows the help topic of this context (HELP_CONTEXT).</summary>
        public bool HelpContext(THelpContext Context)
        {
            return HelpCommand(1, (int)Context);
        }

        /// <summary>Right alignment only on a Middle East locale with bdRightToLeft.</summary>
        public bool UseRightToLeftAlignment()
        {
            return Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && BiDiMode == Elrevia.Vcl.Classes.TBiDiMode.bdRightToLeft;
        }
    }
}
