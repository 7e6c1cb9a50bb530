/*
 * Links a canvas to a printer: a factory, created once as SharedInstance in its static
 * constructor, builds a canvas for a given printer, and the canvas uses the printer's DC as its
 * handle. Before the handle is set or a change goes through, the font's PixelsPerInch is matched
 * to the printer's value. The two structs only trigger static setup of other types.
 */
using Elrevia.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl
{
	[StructLayout(LayoutKind.Auto)]
	public struct TPopupForm
	{

		static TPopupForm()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
		}
	}


	[StructLayout(LayoutKind.Auto)]
	public struct THintInfo
	{

		static THintInfo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
		}
	}
	internal partial class PrinterCanvas : TCanvas
	{

		[CLSCompliant(false)]
		[ComVisible(false)]
		protected internal partial class PrinterCanvasFactory : TCanvas.ju
		{

			public PrinterCanvasFactory()
			{
				FInstanceTypeHandle = typeof(PrinterCanvas).TypeHandle;
				FClassParent = TCanvas.ju.amc;
			}


			static PrinterCanvasFactory()
			{
				PrinterCanvas.PrinterCanvasFactory.SharedInstance = new PrinterCanvas.PrinterCanvasFactory();
				RuntimeHelpers.RunClassConstructor(typeof(PrinterCanvas).TypeHandle);
			}

			public override object CreateCanvas(TPrinter APrinter)
			{
				object result = new PrinterCanvas(APrinter);
				return result;
			}
		}

		public PrinterCanvas(TPrinter APrinter)
		{
			base.Printer = APrinter;
		}
		public override void CreateHandle()
		{
			// The state is set before Printer.DC is read.
			Printer.SetState(TPrinterState.psHandleIC);
			UpdateFont();
			Handle = Printer.DC;
		}
		public override void Changing()
		{
			// The printer check runs before the base change and the font update.
			Printer.CheckPrinting(true);
			base.Changing();
			UpdateFont();
		}
		public void UpdateFont()
		{
			if (Elrevia.Vcl.Units.Windows.GetDeviceCaps(Printer.DC, 90) != Font.PixelsPerInch)
			{
				// Size is saved first and written back after PixelsPerInch changes, so a 10 point
				// font stays 10 points at the new density.
				int size = Font.Size;
				Font.PixelsPerInch = Elrevia.Vcl.Units.Windows.GetDeviceCaps(Printer.DC, 90);
				Font.Size = size;
			}
		}
		static PrinterCanvas()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Printers).TypeHandle);
		}
	}
}
