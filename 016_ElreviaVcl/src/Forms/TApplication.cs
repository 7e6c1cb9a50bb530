using System.ComponentModel;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Delphi;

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
        internal TForm FMainForm;
        internal bool FTerminate;
        public bool ShowMainForm = true;

        public TApplication(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        /// <summary>The first form made by CreateForm; closing it ends the application.</summary>
        public TForm MainForm { get { return FMainForm; } }

        public bool Terminated { get { return FTerminate; } }

        public void Terminate()
        {
            FTerminate = true;
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Makes a form (or any component) of InstanceClass owned by the application. The first
        /// form becomes the main form, with its window made at once.
        /// </summary>
        public void CreateForm([TAliasType(typeof(TComponentClass))] ClassReference InstanceClass, ref object Reference)
        {
            Component Instance = TComponentHelper.CreateInstance(InstanceClass, this);
            Reference = Instance;
            if (FMainForm == null && Instance is TForm)
            {
                ((TForm)Instance).HandleNeeded();
                FMainForm = (TForm)Instance;
            }
        }

        /// <summary>Shows the main form and handles messages until the application is terminated.</summary>
        public void Run()
        {
            if (FMainForm != null)
            {
                if (ShowMainForm)
                    FMainForm.Visible = true;
                while (!FTerminate)
                    HandleMessage();
            }
        }

        /// <summary>Handles one message; when none is queued, OnIdle runs and, once it is done, waits for the next.</summary>
        public void HandleMessage()
        {
            bool Done = true;
            if (!ProcessMessage())
            {
                if (OnIdle != null)
                    OnIdle(this, ref Done);
                if (Done)
                    Elrevia.Vcl.Windows.Unit.WaitMessage();
            }
        }

        public void ProcessMessages()
        {
            while (ProcessMessage()) { }
        }

        /// <summary>Takes one message off the queue and dispatches it unless OnMessage handled it; WM_QUIT ends the application.</summary>
        internal bool ProcessMessage()
        {
            Elrevia.Vcl.Windows.tagMSG Msg;
            if (Elrevia.Vcl.Windows.Unit.PeekMessage(out Msg, 0, 0, 0, 1) == 0)
                return false;
            bool Handled = false;
            if (Msg.message == 18)
                FTerminate = true;
            else
            {
                if (OnMessage != null)
                    OnMessage(ref Msg, ref Handled);
                if (!Handled)
                {
                    Elrevia.Vcl.Windows.Unit.TranslateMessage(ref Msg);
                    Elrevia.Vcl.Windows.Unit.DispatchMessage(ref Msg);
                }
            }
            return true;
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
        /// of them took it. The form it goes to is the active one, which Win32 activation sets; that
        /// does not run here, so none takes it.
        /// </summary>
        public bool DispatchAction(bool Execute, TBasicAction Action, bool Active)
        {
            return false;
        }
    }
}
