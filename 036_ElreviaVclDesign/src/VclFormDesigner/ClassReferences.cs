// The VCL form designer's members that the ComponentDesigner unit's interfaces name and that it
// holds as protected methods of its base (TComponentDesigner, TComponentRoot), and the frame
// record of TVCLRootDesigner.AdjustComponent.
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.VclFormDesigner
{
    internal partial class TVCLFormDesigner
    {
        IDesignEnvironment IComponentDesigner.Environment => GetEnvironment();
        bool IInternalComponentDesigner.ValidBaseClass(ClassReference ComponentClass) => ValidBaseClass(ComponentClass);
    }

    internal partial class TVCLRootDesigner
    {
        /// <summary>The rectangle dropped into and the bounds the components came from.</summary>
        internal struct TFormAdjust
        {
            public TRect AdjustmentRect;
            public TRect AdjustmentBounds;
        }

        /// <summary>
        /// Prints the designed form (the edit action eaPrint): the print dialog asks how it is
        /// scaled, then the form's image goes to the printer, as large as it is, proportional to
        /// the screen's resolution, or fitted to the page.
        /// </summary>
        protected internal void Print()
        {
            if (Elrevia.Vcl.Design.FrmPrint.Unit.PrintFormDialog == null)
                Elrevia.Vcl.Design.FrmPrint.Unit.PrintFormDialog = new Elrevia.Vcl.Design.FrmPrint.TPrintFormDialog(Elrevia.Vcl.Forms.Unit.Application);
            Elrevia.Vcl.Design.FrmPrint.TPrintFormDialog Dialog = Elrevia.Vcl.Design.FrmPrint.Unit.PrintFormDialog;
            if (Dialog.ShowModal() != Elrevia.Vcl.Controls.Unit.mrOk)
                return;
            Elrevia.Vcl.Graphics.TBitmap Image = (Elrevia.Vcl.Graphics.TBitmap)FForm.GetFormImage();
            try
            {
                Elrevia.Vcl.Printers.TPrinter Printer = Elrevia.Vcl.Printers.Unit.Printer();
                Printer.BeginDoc();
                try
                {
                    TRect R = Elrevia.Vcl.Types.Unit.Rect(0, 0, Image.Width, Image.Height);
                    if (Dialog.PrintToFit.get_Checked())
                        R = Elrevia.Vcl.Types.Unit.Rect(0, 0, Printer.PageWidth, Image.Height * Printer.PageWidth / Image.Width);
                    else if (Dialog.Proportional.get_Checked())
                    {
                        int PrinterPPI = Elrevia.Vcl.Windows.Unit.GetDeviceCaps(Printer.Handle, 88 /*LOGPIXELSX*/);
                        int ScreenPPI = Elrevia.Vcl.Forms.Unit.Screen.PixelsPerInch;
                        R = Elrevia.Vcl.Types.Unit.Rect(0, 0, Image.Width * PrinterPPI / ScreenPPI, Image.Height * PrinterPPI / ScreenPPI);
                    }
                    Printer.Canvas.StretchDraw(R, Image);
                }
                finally
                {
                    Printer.EndDoc();
                }
            }
            finally
            {
                Image.Free();
            }
        }

        bool IOTATabOrderable.GetTabCompInfo(int Order, out string Name, out string ClassName, out object Comp) => GetTabCompInfo(Order, out Name, out ClassName, out Comp);
        bool IRoot.SpecialPropertyHelp(string Member, out string HelpFile, out string Context, out THelpType HelpType) => SpecialPropertyHelp(Member, out HelpFile, out Context, out HelpType);
    }
}
