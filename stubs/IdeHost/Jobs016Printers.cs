// Stands in for the native IDE core: the component library's printing job (016). Each argument
// is a printer as the print setup dialog hands it to the application's printer after the user
// picked it (TPrinter.SetPrinter); the printer's list and the selected printer (GetPrinter) are
// printed, then a document is started on the selected one, which stops at reading its device
// mode from the driver (OpenPrinter, winspool: Win32, not stood in for).
using System;
using Printers = Elrevia.Vcl.Printers;

namespace IdeHost
{
    public static class Jobs016Printers
    {
        /// <summary>device,driver,port ...: select each printer in turn, list them, print on the last.</summary>
        public static int Printer(string[] args)
        {
            if (args.Length == 0) { Console.Error.WriteLine("usage: printer device,driver,port ..."); return 2; }
            Printers.TPrinter P = Printers.Unit.Printer();
            foreach (string Arg in args)
            {
                string[] Parts = (Arg + ",,").Split(',');
                P.SetPrinter(Parts[0], Parts[1], Parts[2], IntPtr.Zero);
                Console.WriteLine("{0}: printer {1} of {2}", Arg, P.PrinterIndex, P.Printers.Count);
            }
            P.Title = "IdeHost";
            try
            {
                string Device = null, Driver = null, Port = null;
                IntPtr Mode = IntPtr.Zero;
                P.GetPrinter(ref Device, ref Driver, ref Port, ref Mode);
                Console.WriteLine("selected: device {0}, driver {1}, port {2}", Device, Driver, Port);
                P.BeginDoc();
                Console.WriteLine("printing page {0}", P.PageNumber);
                P.EndDoc();
            }
            catch (Exception E) when (E is DllNotFoundException || E is EntryPointNotFoundException)
            {
                Console.WriteLine("selected: {0}; its device mode is read from the driver (winspool, Win32: {1})", P.Printers[P.PrinterIndex], E.GetType().Name);
            }
            return 0;
        }
    }
}
