using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.Printers
{
    #region TPrinterCanvas

    /// <remarks>
    /// Original type: TPrinterCanvas
    /// </remarks>
    internal partial class TPrinterCanvas : Elrevia.Vcl.Graphics.TCanvas
    {

        static TPrinterCanvas()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TPrinterCanvas( TPrinter APrinter )
        {
            Printer = APrinter;
        }
        #region Protected methods

        protected internal override void CreateHandle()
        {
            // The printer must reach its information-context state first, so that yc is a valid DC
            // for the font check and for the canvas handle.
            Printer.a(TPrinterState.psHandleIC);
            UpdateFont();
            Handle = ((uint)Printer.yc);
        }

        /// <summary>
        /// The printer is asked to prepare before the base handling runs. The font is then matched
        /// to the printer's resolution again, since the handle may now be a different DC.
        /// </summary>
        protected internal override void Changing()
        {
            Printer.a(true);
            base.Changing();
            UpdateFont();
        }

        public void UpdateFont()
        {
            // GetDeviceCaps index 90 is the printer's logical pixels per inch. The font is
            // rescaled only when that differs from its current PixelsPerInch.
            if (Elrevia.Vcl.Windows.Unit.GetDeviceCaps(Printer.yc, 90) != Font.PixelsPerInch)
            {
                // The point size is saved first, because changing PixelsPerInch changes how Size
                // maps to pixels. Writing the size back keeps the printed font the same size in
                // points.
                var LogPixels = Font.Size;
                Font.PixelsPerInch = Elrevia.Vcl.Windows.Unit.GetDeviceCaps(Printer.yc, 90);
                Font.Size = (LogPixels);
            }
        }
        #endregion

        #region Helpers
        [CLSCompliant(false)]
        [ComVisible(false)]
        protected internal new partial class fy : Elrevia.Vcl.Graphics.TCanvas.eq
        {
            #region Constructor / destructor

            public fy()
            {
                FInstanceTypeHandle = typeof(TPrinterCanvas).TypeHandle;
                FClassParent = Elrevia.Vcl.Graphics.TCanvas.eq.cjq;
            }

            static fy() 
            {
                cky = new TPrinterCanvas.fy();

                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrinterCanvas).TypeHandle);
            }
            #endregion

            #region Factory methods

            public virtual object __n44d8890f883820620ec58307(TPrinter APrinter)
            {
                return new TPrinterCanvas(APrinter);
            }
            #endregion
        }

        #endregion
    }
    #endregion
}
