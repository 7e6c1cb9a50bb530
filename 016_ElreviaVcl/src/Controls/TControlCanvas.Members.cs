using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// A canvas that draws on a control: its device context is the control's window DC (a
    /// windowed control's own, a plain control's parent's, moved to the control's origin), taken
    /// when the canvas is first drawn on and given back by FreeHandle. Only the members that the
    /// other part of the class and its callers use are written.
    /// </summary>
    public partial class TControlCanvas
    {
        internal TControl FControl;
        internal uint FDeviceContext;
        internal uint FWindowHandle;

        public partial class ControlCanvasClass
        {
            internal static ControlCanvasClass atr;
        }

        protected internal override void CreateHandle()
        {
            if (FControl == null)
                base.CreateHandle();
            else
            {
                if (FDeviceContext == 0)
                {
                    TWinControl Window = FControl as TWinControl ?? FControl.Parent;
                    FWindowHandle = Window.Handle;
                    FDeviceContext = Elrevia.Vcl.Windows.Unit.GetDC(FWindowHandle);
                    if (!(FControl is TWinControl))
                        Elrevia.Vcl.Windows.Unit.SetWindowOrgEx(FDeviceContext, -FControl.Left, -FControl.Top, System.IntPtr.Zero);
                }
                Handle = FDeviceContext;
                UpdateTextFlags();
            }
        }

        /// <summary>Gives the device context back to its window; the canvas has no handle after.</summary>
        public void FreeHandle()
        {
            if (FDeviceContext != 0)
            {
                Handle = 0;
                Elrevia.Vcl.Windows.Unit.ReleaseDC(FWindowHandle, FDeviceContext);
                FDeviceContext = 0;
            }
        }
    }
}
