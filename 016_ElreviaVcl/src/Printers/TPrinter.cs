using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinSpool;

namespace Elrevia.Vcl.Printers
{
    /// <summary>
    /// The printer the application prints on (Printers.Unit.Printer()): the installed printers,
    /// the one selected with its device mode, the device context made for it (an information
    /// context for measuring, a device context while a document prints) and the document being
    /// printed. Written from its callers (the Printers unit, the dialogs, TPrinterCanvas, the rich
    /// edit); the hashed names TPrinterCanvas calls are SetState (a), CheckPrinting (a) and DC (yc).
    /// </summary>
    public partial class TPrinter : IDisposable
    {
        internal TStringList FPrinters;
        internal int FPrinterIndex = -1;
        internal string FTitle = "";
        internal bool FPrinting;
        internal bool FAborted;
        internal int FPageNumber;
        internal TPrinterState FState = TPrinterState.psNoHandle;
        internal uint FDC;
        internal IntPtr FDevMode;
        internal TCanvas FCanvas;

        /// <summary>The installed printers' names; each name's object is its TPrinterDevice.</summary>
        public TStrings Printers
        {
            get
            {
                if (FPrinters == null)
                {
                    FPrinters = new TStringList();
                    uint needed, count;
                    WinSpool.Unit.EnumPrinters(6, null, 2, IntPtr.Zero, 0, out needed, out count);
                    IntPtr buffer = Marshal.AllocHGlobal((int)needed);
                    try
                    {
                        if (WinSpool.Unit.EnumPrinters(6, null, 2, buffer, needed, out needed, out count) != 0)
                            for (int i = 0; i < count; i++)
                            {
                                _PRINTER_INFO_2 info = (_PRINTER_INFO_2)Marshal.PtrToStructure(
                                    new IntPtr(buffer.ToInt64() + i * Marshal.SizeOf(typeof(_PRINTER_INFO_2))), typeof(_PRINTER_INFO_2));
                                FPrinters.AddObject(info.pPrinterName, new TPrinterDevice(info.pDriverName, info.pPrinterName, info.pPortName));
                            }
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(buffer);
                    }
                }
                return FPrinters;
            }
        }

        /// <summary>
        /// The selected printer; until one is chosen, the system's default printer (EPrinter
        /// SNoDefaultPrinter when there is none). Setting -1 selects the default again.
        /// </summary>
        public int PrinterIndex
        {
            get
            {
                if (FPrinterIndex == -1)
                {
                    StringBuilder name = new StringBuilder(256);
                    int size = name.Capacity;
                    int index = Windows.Unit.GetDefaultPrinter(name, ref size) != 0 ? Printers.IndexOf(name.ToString()) : -1;
                    if (index < 0)
                        Error(Elrevia.Vcl.Consts.Unit.SNoDefaultPrinter);
                    FPrinterIndex = index;
                }
                return FPrinterIndex;
            }
            set
            {
                CheckPrinting(false);
                if (value < -1 || (value >= 0 && value >= Printers.Count))
                    Error(Elrevia.Vcl.Consts.Unit.SPrinterIndexError);
                FPrinterIndex = value;
                FreeDevMode();
                SetState(TPrinterState.psNoHandle);
            }
        }

        /// <summary>
        /// Selects the printer ADevice on APort with driver ADriver, adding it to Printers when no
        /// entry matches (TPrinterDevice.IsEqual), and takes a copy of ADeviceMode (when not zero)
        /// as its device mode.
        /// </summary>
        public void SetPrinter(string ADevice, string ADriver, string APort, IntPtr ADeviceMode)
        {
            CheckPrinting(false);
            if (FPrinters == null)
                FPrinters = new TStringList();
            int index = -1;
            for (int i = 0; i < FPrinters.Count && index < 0; i++)
            {
                TPrinterDevice device = FPrinters.get_Objects(i) as TPrinterDevice;
                if (device != null && device.IsEqual(ADriver, ADevice, APort))
                    index = i;
            }
            if (index < 0)
                index = FPrinters.AddObject(ADevice, new TPrinterDevice(ADriver, ADevice, APort));
            FPrinterIndex = index;
            FreeDevMode();
            if (ADeviceMode != IntPtr.Zero)
            {
                _devicemode mode = (_devicemode)Marshal.PtrToStructure(ADeviceMode, typeof(_devicemode));
                int size = System.Math.Max(Marshal.SizeOf(typeof(_devicemode)), mode.dmSize + mode.dmDriverExtra);
                FDevMode = Marshal.AllocHGlobal(size);
                byte[] bytes = new byte[size];
                Marshal.Copy(ADeviceMode, bytes, 0, size);
                Marshal.Copy(bytes, 0, FDevMode, size);
            }
            SetState(TPrinterState.psNoHandle);
        }

        /// <summary>
        /// The selected printer's device, driver and port, and its device mode (read from the
        /// driver the first time).
        /// </summary>
        public void GetPrinter(ref string ADevice, ref string ADriver, ref string APort, ref IntPtr ADeviceMode)
        {
            TPrinterDevice device = (TPrinterDevice)Printers.get_Objects(PrinterIndex);
            ADevice = device.Device;
            ADriver = device.Driver;
            APort = device.Port;
            if (FDevMode == IntPtr.Zero)
            {
                int printer;
                if (WinSpool.Unit.OpenPrinter(device.Device, out printer, IntPtr.Zero) != 0)
                    try
                    {
                        int size = WinSpool.Unit.DocumentProperties(0, printer, device.Device, IntPtr.Zero, IntPtr.Zero, 0);
                        if (size > 0)
                        {
                            FDevMode = Marshal.AllocHGlobal(size);
                            if (WinSpool.Unit.DocumentProperties(0, printer, device.Device, FDevMode, IntPtr.Zero, 2) < 0)
                                FreeDevMode();
                        }
                    }
                    finally
                    {
                        WinSpool.Unit.ClosePrinter(printer);
                    }
            }
            ADeviceMode = FDevMode;
        }

        /// <summary>The copies the printer makes of each page, kept in its device mode.</summary>
        public int Copies
        {
            get { return ReadDevMode().dmCopies; }
            set
            {
                CheckPrinting(false);
                _devicemode mode = ReadDevMode();
                mode.dmCopies = (short)value;
                mode.dmFields |= 0x100;
                Marshal.StructureToPtr(mode, FDevMode, false);
                SetState(TPrinterState.psNoHandle);
            }
        }

        internal _devicemode ReadDevMode()
        {
            string device = null, driver = null, port = null;
            IntPtr mode = IntPtr.Zero;
            GetPrinter(ref device, ref driver, ref port, ref mode);
            if (mode == IntPtr.Zero)
                Error(Elrevia.Vcl.Consts.Unit.SInvalidPrinterOp);
            return (_devicemode)Marshal.PtrToStructure(mode, typeof(_devicemode));
        }

        internal void FreeDevMode()
        {
            if (FDevMode != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(FDevMode);
                FDevMode = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Raises EPrinter unless a document is printing (Value true) or none is (Value false).
        /// </summary>
        public void CheckPrinting(bool Value)
        {
            if (FPrinting != Value)
                Error(Value ? Elrevia.Vcl.Consts.Unit.SNotPrinting : Elrevia.Vcl.Consts.Unit.SPrinting);
        }

        internal void a(bool Value) { CheckPrinting(Value); }

        /// <summary>Raises EPrinter with the Consts resource string Res.</summary>
        internal static void Error(string Res)
        {
            Unit.RaisePrinterError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), Res));
        }

        /// <summary>
        /// Brings the printer to State: no device context, an information context (measuring) or
        /// a device context (printing), freeing the one it had. The canvas lets go of the old one.
        /// </summary>
        public void SetState(TPrinterState Value)
        {
            if (Value == FState)
                return;
            if (FCanvas != null)
                FCanvas.Handle = 0;
            if (FDC != 0)
            {
                Windows.Unit.DeleteDC(FDC);
                FDC = 0;
            }
            if (Value != TPrinterState.psNoHandle)
            {
                string device = null, driver = null, port = null;
                IntPtr mode = IntPtr.Zero;
                GetPrinter(ref device, ref driver, ref port, ref mode);
                FDC = Value == TPrinterState.psHandleDC
                    ? Windows.Unit.CreateDC(driver, device, port, mode)
                    : Windows.Unit.CreateIC(driver, device, port, mode);
                if (FDC == 0)
                    Error(Elrevia.Vcl.Consts.Unit.SInvalidPrinter);
            }
            FState = Value;
        }

        internal void a(TPrinterState Value) { SetState(Value); }

        /// <summary>The printer's device context, made as an information context when none is.</summary>
        public uint Handle
        {
            [return: HDC]
            get
            {
                if (FState == TPrinterState.psNoHandle)
                    SetState(TPrinterState.psHandleIC);
                return FDC;
            }
        }

        internal uint yc { get { return FDC; } }

        /// <summary>The canvas that draws on the printer's pages.</summary>
        public TCanvas Canvas
        {
            get
            {
                if (FCanvas == null)
                    FCanvas = new TPrinterCanvas(this);
                return FCanvas;
            }
        }

        public string Title { get { return FTitle; } set { FTitle = value; } }
        public bool Printing { get { return FPrinting; } }
        public bool Aborted { get { return FAborted; } }
        public int PageNumber { get { return FPageNumber; } }

        /// <summary>The printable width of a page in pixels (HORZRES).</summary>
        public int PageWidth { get { return Windows.Unit.GetDeviceCaps(Handle, 8); } }

        /// <summary>The printable height of a page in pixels (VERTRES).</summary>
        public int PageHeight { get { return Windows.Unit.GetDeviceCaps(Handle, 10); } }

        /// <summary>Starts a document named Title on a device context and its first page.</summary>
        public void BeginDoc()
        {
            CheckPrinting(false);
            SetState(TPrinterState.psHandleDC);
            FPrinting = true;
            FAborted = false;
            FPageNumber = 1;
            _DOCINFO info = new _DOCINFO();
            info.cbSize = Marshal.SizeOf(typeof(_DOCINFO));
            info.lpszDocName = FTitle;
            Windows.Unit.SetAbortProc(FDC, Unit.abortProcHandler);
            Windows.Unit.StartDoc(FDC, ref info);
            Windows.Unit.StartPage(FDC);
        }

        /// <summary>Ends the page and the document (an aborted one was ended by Abort).</summary>
        public void EndDoc()
        {
            CheckPrinting(true);
            Windows.Unit.EndPage(FDC);
            if (!FAborted)
                Windows.Unit.EndDoc(FDC);
            FPrinting = false;
            FAborted = false;
            FPageNumber = 0;
        }

        /// <summary>Drops the document being printed; Aborted tells the abort procedure to stop.</summary>
        public void Abort()
        {
            CheckPrinting(true);
            Windows.Unit.AbortDoc(FDC);
            FAborted = true;
            EndDoc();
        }

        /// <summary>Ends the page and starts the next one.</summary>
        public void NewPage()
        {
            CheckPrinting(true);
            Windows.Unit.EndPage(FDC);
            Windows.Unit.StartPage(FDC);
            FPageNumber++;
            if (FCanvas != null)
                FCanvas.Refresh();
        }

        public virtual void Dispose()
        {
            if (FPrinting)
                EndDoc();
            SetState(TPrinterState.psNoHandle);
            FreeDevMode();
            FCanvas = null;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
