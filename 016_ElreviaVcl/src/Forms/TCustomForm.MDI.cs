using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// What the window actions (StdActns) and the action main menu bar ask of an MDI frame form:
    /// its children (the screen's forms of style fsMDIChild, while the frame has its MDI client
    /// window), the active one, and the arrangements, sent to the MDI client window. A child's
    /// window state is shown at once when the child shows. Only the members that callers use are
    /// written.
    /// </summary>
    public partial class TCustomForm : IMDIForm
    {
        /// <summary>The form's style, for IMDIForm (the action main menu bar asks it of its form).</summary>
        public TFormStyle GetFormStyle() { return FormStyle; }

        const uint WM_MDICASCADE = 0x0227;
        const uint WM_MDIICONARRANGE = 0x0228;
        const uint WM_MDIGETACTIVE = 0x0229;
        protected internal static readonly int[] ShowCommands = { 1, 6, 3 }; // SW_SHOWNORMAL, SW_MINIMIZE, SW_SHOWMAXIMIZED

        internal TWindowState FWindowState;

        public TWindowState WindowState
        {
            get { return FWindowState; }
            set
            {
                if (FWindowState != value)
                {
                    FWindowState = value;
                    if (Showing)
                        Elrevia.Vcl.Windows.Unit.ShowWindow(Handle, ShowCommands[(int)value]);
                }
            }
        }

        bool IsMDIFrame { get { return FormStyle == TFormStyle.fsMDIForm && FClientHandle != 0; } }

        /// <summary>The number of MDI children; 0 for a form that is no MDI frame.</summary>
        public int MDIChildCount
        {
            get
            {
                int result = 0;
                if (IsMDIFrame)
                    for (int i = 0; i < Unit.Screen.FormCount; i++)
                        if (Unit.Screen.get_Forms(i).FormStyle == TFormStyle.fsMDIChild)
                            result++;
                return result;
            }
        }

        /// <summary>The I-th MDI child in the screen's form order; null when there is none.</summary>
        public TForm get_MDIChildren(int I)
        {
            if (IsMDIFrame)
                for (int i = 0; i < Unit.Screen.FormCount; i++)
                {
                    TForm form = Unit.Screen.get_Forms(i);
                    if (form.FormStyle == TFormStyle.fsMDIChild && I-- == 0)
                        return form;
                }
            return null;
        }

        public TForm this[int Index] { get { return get_MDIChildren(Index); } }

        /// <summary>The child the MDI client window names active; null for no frame or no child.</summary>
        public TForm ActiveMDIChild
        {
            get
            {
                if (!IsMDIFrame)
                    return null;
                return Elrevia.Vcl.Controls.Unit.FindControl((uint)Elrevia.Vcl.Windows.Unit.SendMessage(FClientHandle, WM_MDIGETACTIVE, 0, 0)) as TForm;
            }
        }

        public void Cascade()
        {
            if (IsMDIFrame)
                Elrevia.Vcl.Windows.Unit.SendMessage(FClientHandle, WM_MDICASCADE, 0, 0);
        }

        public void ArrangeIcons()
        {
            if (IsMDIFrame)
                Elrevia.Vcl.Windows.Unit.SendMessage(FClientHandle, WM_MDIICONARRANGE, 0, 0);
        }
    }
}
