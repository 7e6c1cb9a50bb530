/*
 * Checks the printer list and its errors without starting a print job. A device mode built in
 * unmanaged memory is passed to SetPrinter, and GetPrinter hands back the printer's own copy of
 * it, so the Copies changes can be compared between the two blocks.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Printers;
using Elrevia.Vcl.Windows;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class PrinterTests
    {
        [Fact]
        public void TheApplicationsPrinterIsMadeOnceAndRefusesPageCallsOutsideADocument()
        {
            // Printer() returns the same instance on every call.
            TPrinter P = Elrevia.Vcl.Printers.Unit.Printer();
            Assert.Same(P, Elrevia.Vcl.Printers.Unit.Printer());
            Assert.Equal(MenuShortCutTests.Cap("SNotPrinting"), Assert.Throws<EPrinter>(() => P.NewPage()).Message);
            Assert.Equal(MenuShortCutTests.Cap("SNotPrinting"), Assert.Throws<EPrinter>(() => P.EndDoc()).Message);

            TPrinter Own = new TPrinter();
            // The only entry is at index 0, so index 1 is refused and the index stays at 0.
            Own.SetPrinter("Laser", "winspool", "LPT1:", IntPtr.Zero);
            Assert.Equal(MenuShortCutTests.Cap("SPrinterIndexError"), Assert.Throws<EPrinter>(() => Own.PrinterIndex = 1).Message);
            Assert.Equal(0, Own.PrinterIndex);
        }

        [Fact]
        public void SetPrinterSelectsEachDeviceOnceAndGetPrinterHandsItBackWithACopyOfItsMode()
        {
            TPrinter P = new TPrinter();
            _devicemode Mode = new _devicemode();
            Mode.dmDeviceName = "Laser";
            // dmSize is the marshaled size of the structure, which is also how much memory the
            // buffer gets.
            Mode.dmSize = (ushort)Marshal.SizeOf(typeof(_devicemode));
            Mode.dmCopies = 2;
            IntPtr Buffer = Marshal.AllocHGlobal(Mode.dmSize);
            try
            {
                Marshal.StructureToPtr(Mode, Buffer, false);
                P.SetPrinter("Laser", "winspool", "LPT1:", Buffer);
                P.SetPrinter("Ink", "winspool", "", IntPtr.Zero);
                Assert.Equal(1, P.PrinterIndex);
                // a stored empty port takes any port; the driver is not compared
                P.SetPrinter("Ink", "other", "USB001", IntPtr.Zero);
                P.SetPrinter("Laser", "winspool", "LPT2:", IntPtr.Zero);
                Assert.Equal(new[] { "Laser", "Ink", "Laser" }, new[] { P.Printers[0], P.Printers[1], P.Printers[2] });
                // The first Laser again matches entry 0 and selects it, so the count stays at 3.
                P.SetPrinter("Laser", "winspool", "LPT1:", Buffer);
                Assert.Equal(3, P.Printers.Count);
                Assert.Equal(0, P.PrinterIndex);

                string Device = null, Driver = null, Port = null;
                IntPtr Copy = IntPtr.Zero;
                P.GetPrinter(ref Device, ref Driver, ref Port, ref Copy);
                Assert.Equal("Laser|winspool|LPT1:", Device + "|" + Driver + "|" + Port);
                // The block handed back is a copy: Copies reads 2 from it, and setting Copies to 5
                // changes only the copy, while the caller's buffer keeps 2.
                Assert.NotEqual(Buffer, Copy);
                Assert.Equal(2, P.Copies);
                P.Copies = 5;
                Assert.Equal(5, ((_devicemode)Marshal.PtrToStructure(Copy, typeof(_devicemode))).dmCopies);
                Assert.Equal(2, ((_devicemode)Marshal.PtrToStructure(Buffer, typeof(_devicemode))).dmCopies);
                Assert.False(P.Printing);
                P.Dispose();
            }
            finally
            {
                // The buffer is freed whether or not an assertion fails.
                Marshal.FreeHGlobal(Buffer);
            }
        }
    }
}
