using System;
using System.ComponentModel;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// What the message dialogs and the input query ask of a form (written from the Dialogs unit's
    /// calls): its canvas for measuring text, KeyPreview, Position (centred on the screen when
    /// shown), its help file, ShowModal and Free.
    /// </summary>
    public partial class TCustomForm
    {
        internal TCanvas FCanvas;
        internal bool FKeyPreview;
        internal TPosition FPosition = TPosition.poDefaultPosOnly;
        internal string FHelpFile = "";
        internal TFormState FFormState;

        /// <summary>The form's state; fsModal while ShowModal runs.</summary>
        public TFormState FormState { get { return FFormState; } }

        /// <summary>The form's canvas, made on first use and bound to the form.</summary>
        public TCanvas Canvas
        {
            get
            {
                if (FCanvas == null)
                {
                    FCanvas = new TControlCanvas();
                    ((TControlCanvas)FCanvas).Control = this;
                }
                return FCanvas;
            }
        }

        /// <summary>Whether the form sees its controls' keys first (OnKeyDown ... before the control).</summary>
        public bool KeyPreview { get { return FKeyPreview; } set { FKeyPreview = value; } }

        public bool stored_KeyPreview() { return FKeyPreview; }

        /// <summary>Where the form is placed when it shows; poScreenCenter centres it on the screen at once.</summary>
        public TPosition Position
        {
            get { return FPosition; }
            set
            {
                FPosition = value;
                if (value == TPosition.poScreenCenter && Unit.Screen != null)
                {
                    Left = (Unit.Screen.Width - Width) / 2;
                    Top = (Unit.Screen.Height - Height) / 2;
                }
            }
        }

        public string HelpFile { get { return FHelpFile; } set { FHelpFile = value; } }

        /// <summary>
        /// Shows the form with the application's other windows disabled and runs the message loop
        /// until a ModalResult is set (a button's, or mrCancel when the application ends); the
        /// form is then hidden, the windows enabled again, and the result answered.
        /// </summary>
        public int ShowModal()
        {
            if (Visible || !Enabled)
                throw new Elrevia.Vcl.Classes.EInvalidOperation("Cannot make a visible window modal");
            uint ActiveWindow = Elrevia.Vcl.Windows.Unit.GetActiveWindow();
            object WindowList = Unit.DisableTaskWindows(0);
            try
            {
                FFormState |= TFormState.fsModal;
                Show();
                FModalResult = 0;
                do
                {
                    Unit.Application.HandleMessage();
                    if (Unit.Application.Terminated)
                        FModalResult = TModalResult.mrCancel;
                } while (FModalResult == 0);
                return (int)FModalResult;
            }
            finally
            {
                FFormState &= ~TFormState.fsModal;
                Hide();
                Unit.EnableTaskWindows(WindowList);
                if (ActiveWindow != 0)
                    Elrevia.Vcl.Windows.Unit.SetActiveWindow(ActiveWindow);
            }
        }

        public void Free()
        {
            Dispose();
        }
    }

    public partial class TForm
    {
        public TForm(Component AOwner, int Dummy, va Reserved) : base(AOwner, Dummy, Reserved)
        {
        }
    }

    public partial class TScreen
    {
        /// <summary>The screen's size in pixels (SM_CXSCREEN, SM_CYSCREEN).</summary>
        public int Width { get { return Elrevia.Vcl.Windows.Unit.GetSystemMetrics(0); } }
        public int Height { get { return Elrevia.Vcl.Windows.Unit.GetSystemMetrics(1); } }
    }

    public partial class TApplication
    {
        internal string FTitle;

        /// <summary>The application's title: the program's name until one is set.</summary>
        public string Title
        {
            get { return FTitle ?? System.IO.Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]); }
            set { FTitle = value; }
        }
    }
}
