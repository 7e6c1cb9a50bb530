/*
 * Holds the module-wide state and helpers shared by the control classes. These cover the window
 * procedure that binds a new window handle to the control being created, cursor name and number
 * conversion through one lookup table, and modal-result classification. They also cover releasing
 * device contexts of registered canvases, and thin IME wrappers that do nothing unless imm32 was
 * found. The static constructor fills the lookup tables, forces the static constructors of the
 * other units in a fixed order, and then calls dft, which runs InitControls and registers the
 * control class group. InitIMM sets Imm32Loaded, and SetImeMode, Win32NLSEnableIME and every
 * Imm32* wrapper read that flag, so they return 0 or false until InitIMM has found the library.
 */
namespace Elrevia.Vcl.Controls
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.ActiveX;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.CommCtrl;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Imm;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Math;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.MultiMon;
    using System;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Themes;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.WinUtils;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections;
    using System.Runtime.CompilerServices;
    
    
    public partial class Unit
    {
        
        /// <summary>
        /// Numeric modal-result codes 0 to 10; the classification methods further down work on the
        /// TModalResult enum, not on these byte constants.
        /// </summary>
        public const byte mrNone = 0;
        
        public const byte mrOk = 1;
        
        public const byte mrCancel = 2;
        
        public const byte mrAbort = 3;
        
        public const byte mrRetry = 4;
        
        public const byte mrIgnore = 5;
        
        public const byte mrYes = 6;
        
        public const byte mrNo = 7;
        
        public const byte mrAll = 8;
        
        public const byte mrNoToAll = 9;
        
        public const byte mrYesToAll = 10;
        
        public const ushort CTL3D_ALL = 65535;
        
        
        
        /// <summary>
        /// Filled by the static constructor with seven anchor sets: entry 5 holds all four sides,
        /// and the first and last entries are both left plus top.
        /// </summary>
        public static TAnchors[] AnchorAlign;
        
        
        /// <summary>
        /// Both delegates are assigned once in the static constructor, InitProcDelegate to
        /// InitWndProc and WindowProcDelegate to DefWindowProc of the Windows unit; holding them in
        /// static fields keeps the delegate objects reachable while the type is loaded.
        /// </summary>
        public static readonly TFNWndProc InitProcDelegate;
        
        public static readonly TFNWndProc WindowProcDelegate;
        
        /// <summary>
        /// Used as a window procedure through InitProcDelegate and reads the shared
        /// CreationControl, so that field must already hold the control being created when this
        /// runs. It stores the handle on the control, sets the window value at index -4 to the
        /// control's FObjInstance, and may fill the value at index -12. It then records the handle
        /// in WindowControls and finally forwards the same message to FObjInstance.
        /// </summary>
        public static int InitWndProc([Elrevia.Vcl.Windows.HWND()] uint HWindow, uint Msg, int WParam, int LParam)
        {
            CreationControl.WindowHandle = HWindow;
            Elrevia.Vcl.Windows.Unit.SetWindowLong(HWindow, -4, CreationControl.FObjInstance);
            // When the style value has the 1073741824 bit set and the value at index -12 is still
            // zero, that value is set to the window handle itself; a non-zero value is left as it
            // is.
            if (((Elrevia.Vcl.Windows.Unit.GetWindowLong(HWindow, -16) & 1073741824) != 0) && (Elrevia.Vcl.Windows.Unit.GetWindowLong(HWindow, -12) == 0))
            {
                Elrevia.Vcl.Windows.Unit.SetWindowLong(HWindow, -12, ((int)(HWindow)));
            }
            // The handle-to-control table is created on first use; a handle seen again simply
            // overwrites its earlier entry, because the Hashtable indexer assigns rather than
            // adds.
            if (WindowControls == null)
            {
                WindowControls = new System.Collections.Hashtable();
            }
            WindowControls[((object)(HWindow))] = CreationControl;
            // The message that caused this call is not dropped: it goes on to the control's
            // FObjInstance, and that result is what this method returns.
            return CreationControl.FObjInstance.Invoke(HWindow, Msg, WParam, LParam);
        }
        
        /// <summary>
        /// SendMessage waits for the application window to handle the message; when
        /// Application.Handle is 0 nothing is sent and 0 is returned, which callers cannot tell
        /// apart from a handler that returned 0.
        /// </summary>
        public static int SendAppMessage(uint Msg, int WParam, int LParam)
        {
            if (Elrevia.Vcl.Forms.Unit.Application.Handle != 0)
            {
                return SendMessage(Elrevia.Vcl.Forms.Unit.Application.Handle, Msg, WParam, LParam);
            }
            else
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Tries the CursorMap name first and falls back to the number formatted with "%d": -20
        /// gives "crHelp", while -1, which has no entry, gives "-1".
        /// </summary>
        public static string CursorToString(TCursor Cursor)
        {
            string Result = default(String);
            if (!CursorToIdent((short)(Cursor), ref Result))
            {
                string Fmt;
                Fmt = "%d";
                object[] Args;
                Args = new object[] {
                    Cursor};
                Elrevia.Vcl.Units.SysUtils.FmtStr(ref  Result, Fmt, Args);
            }
            return Result;
        }
        
        /// <summary>
        /// Accepts either a CursorMap name or a decimal number: "crHelp" gives -20 and "7" gives 7
        /// through StrToInt. The int is narrowed to short before the cast, so in the default
        /// unchecked context only its low 16 bits are kept.
        /// </summary>
        public static TCursor StringToCursor([In()] string S)
        {
            int Result = default(Int32);
            if (!IdentToCursor(S, ref  Result))
            {
                Result = Elrevia.Vcl.Units.SysUtils.StrToInt(S);
            }
            return ((TCursor)((short)(Result)));
        }
        
        /// <summary>
        /// Invokes Proc for indexes 0 to 20, the first 21 of the 22 CursorMap entries; the last
        /// entry, crSize, shares -22 with crSizeAll and is not passed. Proc is invoked without a
        /// null check.
        /// </summary>
        public static void GetCursorValues(TGetStrProc Proc)
        {
            int i = 0;
            do
            {
                Proc.Invoke(CursorMap[i].Name);
                i++;
            }
            while(i != 21);
        }
        
        /// <summary>
        /// Name and value table shared by CursorToIdent, IdentToCursor and GetCursorValues; the
        /// static constructor fills it with 22 entries, two of which hold the same value -22.
        /// </summary>
        internal static readonly TIdentMapEntry[] CursorMap;
        
        /// <summary>
        /// Looks Cursor up by value in CursorMap; a false result is what makes CursorToString fall
        /// back to the plain number.
        /// </summary>
        public static bool CursorToIdent(int Cursor, ref string Ident)
        {
            return Elrevia.Vcl.Classes.Unit.IntToIdent(Cursor, ref  Ident, CursorMap);
        }
        
        /// <summary>
        /// Reverse lookup by name; StringToCursor relies on a false result to try StrToInt instead.
        /// InitControls registers this method and CursorToIdent for TCursor.
        /// </summary>
        public static bool IdentToCursor([In()] string Ident, ref int Cursor)
        {
            return Elrevia.Vcl.Classes.Unit.IdentToInt(Ident, ref  Cursor, CursorMap);
        }
        
        /// <summary>
        /// Thread list of canvases walked by FreeDeviceContext and FreeDeviceContexts; it stays
        /// null until InitControls creates it, and both methods lock it without a null check.
        /// </summary>
        internal static TThreadList CanvasList = null;
        
        /// <summary>
        /// Returns the text before the first "|", or the whole hint when there is none. For
        /// "Save|Saves the file", Pos returns 5 and Copy(Hint, 1, 4) gives "Save"; a hint starting
        /// with "|" gives an empty string.
        /// </summary>
        public static string GetShortHint([In()] string Hint)
        {
            int Pos = Elrevia.Delphi.Units.System.Pos("|", Hint);
            if (Pos == 0)
            {
                return Hint;
            }
            return Elrevia.Delphi.Units.System.Copy(Hint, 1, Pos - 1);
        }
        
        /// <summary>
        /// Direct user32 import under a separate managed name; WindowProcDelegate instead points at
        /// DefWindowProc of the Windows unit.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Auto, EntryPoint="DefWindowProc")]
        [SuppressUnmanagedCodeSecurity()]
        internal static extern int DefaultWindowProc([Elrevia.Vcl.Windows.HWND()] uint p0, uint p1, int p2, int p3);
        
        [DllImport("user32.dll", CharSet=CharSet.Auto, EntryPoint="CallWindowProc")]
        [SuppressUnmanagedCodeSecurity()]
        internal static extern int CallWindowProc(TFNWndProc p0, [Elrevia.Vcl.Windows.HWND()] uint p1, uint p2, int p3, int p4);
        
        /// <summary>
        /// Creates the list on the first add, so together with ListRemove a list reference is
        /// either null or holds at least one item.
        /// </summary>
        internal static void ListAdd(ref TList List, object Item)
        {
            if (List == null)
            {
                List = new TList();
            }
            List.Add(Item);
        }
        
        /// <summary>
        /// Removes Item and drops the list back to null once its count reaches 0; List must be
        /// non-null on entry, since Remove is called before any check.
        /// </summary>
        internal static void ListRemove(ref TList List, object Item)
        {
            List.Remove(Item);
            if (List.Count == 0)
            {
                List = null;
            }
        }
        
        /// <summary>
        /// Shifts the DC's window origin by the negated offset, so that later drawing at logical
        /// (0, 0) lands DX and DY units further right and down. With a saved origin of (0, 0) and
        /// DX = 10, DY = 5, the origin becomes (-10, -5). The old origin is not returned, so
        /// callers undo the shift by calling again with -DX and -DY.
        /// </summary>
        public static void MoveWindowOrg([Elrevia.Vcl.Windows.HDC()] uint DC, int DX, int DY)
        {
            TPoint SaveOrg;
            Elrevia.Vcl.Windows.Unit.GetWindowOrgEx(DC, out  SaveOrg);
            Elrevia.Vcl.Windows.Unit.SetWindowOrgEx(DC, SaveOrg.X - DX, SaveOrg.Y - DY, System.IntPtr.Zero);
        }
        
        /// <summary>
        /// Frees the device context of at most one canvas: the first one in list order on which
        /// TryLock succeeds. Canvases that cannot be locked are skipped, and if none can be locked
        /// nothing is freed.
        /// </summary>
        internal static void FreeDeviceContext()
        {
            TControlCanvas LControlCanvas;
            int imax, i;
            TList LList = CanvasList.LockList();
            try
            {
                imax = LList.Count - 1;
                i = 0;
                if (imax >= i)
                {
                    // Turns the last index into an exclusive bound: with 3 entries imax goes from
                    // 2 to 3, and the loop visits i = 0, 1, 2.
                    imax++;
                    do
                    {
                        LControlCanvas = LList[i] as TControlCanvas;
                        if (LControlCanvas.TryLock())
                        {
                            try
                            {
                                LControlCanvas.FreeHandle();
                                // CurrentException is cleared before the early return; returning
                                // from inside the try still runs Unlock for this canvas and then
                                // UnlockList for the list.
                                Elrevia.Delphi.Units.System.CurrentException = null;
                                return;
                            }
                            finally
                            {
                                LControlCanvas.Unlock();
                            }
                        }
                        i++;
                    }
                    while(i != imax);
                }
            }
            finally
            {
                CanvasList.UnlockList();
            }
        }
        
        /// <summary>
        /// Walks CanvasList from the last index down to 0 and frees the handle of every canvas it
        /// can lock, leaving canvases locked elsewhere untouched. The list lock is held for the
        /// whole walk and released in the finally even if FreeHandle throws; an empty list gives i
        /// = -1, so the loop is skipped.
        /// </summary>
        internal static void FreeDeviceContexts()
        {
            int i;
            TControlCanvas LControlCanvas;
            TList LList = CanvasList.LockList();
            try
            {
                i = LList.Count - 1;
                if (i >= 0)
                {
                    do
                    {
                        LControlCanvas = LList[i] as TControlCanvas;
                        if (LControlCanvas.TryLock())
                        {
                            try
                            {
                                LControlCanvas.FreeHandle();
                            }
                            finally
                            {
                                LControlCanvas.Unlock();
                            }
                        }
                        i--;
                    }
                    while(i != -1);
                }
            }
            finally
            {
                CanvasList.UnlockList();
            }
        }
        
        internal static readonly ushort[] WordValues;
        
        internal static readonly int[] VerticalAlignFlags;
        
        internal static readonly int[] AlignmentFlags;
        
        internal static readonly int[] BiDiStyleFlags;
        
        internal static readonly int[] StyleFlags;
        
        internal static readonly int[] ExStyleFlags;
        
        internal static int LastIndex = -1;
        
        internal static readonly TCursor[] SplitCursors;
        
        /// <summary>
        /// Eight conversion values that SetImeMode indexes by the mode's byte value minus 4, so
        /// modes with byte values 4 to 11 map to entries 0 to 7.
        /// </summary>
        internal static readonly byte[] ImeConversionModes;
        
        /// <summary>
        /// Wraps a raw procedure pointer in a new TIntPtrToWndProc and returns a delegate bound to
        /// that wrapper's WndProc, so the pointer can be passed where a TFNWndProc is expected;
        /// each call makes a new wrapper and a new delegate.
        /// </summary>
        internal static TFNWndProc IntPtrToWndProc(IntPtr Proc)
        {
            TIntPtrToWndProc insptr = new TIntPtrToWndProc(Proc);
            return new Elrevia.Vcl.Windows.TFNWndProc(insptr.WndProc);
        }
        
        /// <summary>
        /// Copies style, the two extra-byte counts, instance, icon, cursor and brush, and turns the
        /// menu-name pointer into a string with Marshal.PtrToStringAuto, which gives null for a
        /// zero pointer. Members not assigned here keep their default values.
        /// </summary>
        internal static Elrevia.Vcl.Windows.tagWNDCLASS ToWndClass(TWndClassInfo Info)
        {
            tagWNDCLASS r = default(tagWNDCLASS);
            r.style = Info.style;
            r.cbClsExtra = Info.cbClsExtra;
            r.cbWndExtra = Info.cbWndExtra;
            r.hInstance = Info.hInstance;
            r.hIcon = Info.hIcon;
            r.hCursor = Info.hCursor;
            r.hbrBackground = Info.hbrBackground;
            r.lpszMenuName = Marshal.PtrToStringAuto(Info.lpszMenuName);
            return r;
        }
        
        /// <summary>
        /// Written only by InitIMM; while it is false every Imm32* wrapper returns 0 or false
        /// without calling into Imm.
        /// </summary>
        internal static bool Imm32Loaded = false;
        
        /// <summary>
        /// Makes the library probe happen once, so repeated InitIMM calls do not load imm32.dll
        /// again.
        /// </summary>
        internal static bool Imm32Checked = false;
        
        /// <summary>
        /// Probes for imm32.dll only on Far East locales; elsewhere both flags stay false. The
        /// library is loaded just to learn that it exists and is freed again at once. The error
        /// mode is set to 0x8000 for the probe, and the saved mode is restored in the finally even
        /// if loading throws.
        /// </summary>
        internal static void InitIMM()
        {
            if (Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast)
            {
                int Save = ((int)(Elrevia.Vcl.Windows.Unit.SetErrorMode(0x8000)));
                try
                {
                    if (!Imm32Checked)
                    {
                        Imm32Checked = true;
                        int Lib = Elrevia.Vcl.Windows.Unit.LoadLibrary("imm32.dll");
                        Imm32Loaded = Lib != 0;
                        if (Imm32Loaded)
                        {
                            Elrevia.Vcl.Windows.Unit.FreeLibrary(Lib);
                        }
                    }
                }
                finally
                {
                    Elrevia.Vcl.Windows.Unit.SetErrorMode(((uint)(Save)));
                }
            }
        }
        
        /// <summary>
        /// Passes Enable as a LongBool of -1 for true and 0 for false; without imm32 it makes no
        /// call and returns false.
        /// </summary>
        public static bool Win32NLSEnableIME([Elrevia.Vcl.Windows.HWND()] uint hWnd, bool Enable)
        {
            if (Imm32Loaded)
            {
                return Elrevia.Vcl.Imm.Unit.WINNLSEnableIME(hWnd, (Elrevia.Delphi.LongBool)(-((Enable != false) ? (1) : (0))));
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Does nothing outside Far East locales or for imDontCare. imDisable only switches the IME
        /// off. Every other mode switches it on and, when imm32 is loaded and the window has an
        /// input context, sets the open state and conversion bits. It then writes the status back
        /// and releases the context.
        /// </summary>
        public static void SetImeMode([Elrevia.Vcl.Windows.HWND()] uint hWnd, TImeMode Mode)
        {
            if ((Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast) && (Mode != TImeMode.imDontCare))
            {
                if (Mode == TImeMode.imDisable)
                {
                    Win32NLSEnableIME(hWnd, false);
                }
                else
                {
                    Win32NLSEnableIME(hWnd, true);
                    if (Imm32Loaded)
                    {
                        int hImc = Elrevia.Vcl.Imm.Unit.ImmGetContext(hWnd);
                        if (hImc != 0)
                        {
                            uint Conversion, Sentence;
                            // Reading the status here means the imClose and imOpen paths write the
                            // current Conversion and Sentence back unchanged.
                            Elrevia.Vcl.Imm.Unit.ImmGetConversionStatus(hImc, out  Conversion, out  Sentence);
                            switch (Mode)
                            {
                                case TImeMode.imClose:
                                    {
                                        Elrevia.Vcl.Imm.Unit.ImmSetOpenStatus(hImc, false);
                                        break;
                                    }
                                
                                case TImeMode.imOpen:
                                    {
                                        Elrevia.Vcl.Imm.Unit.ImmSetOpenStatus(hImc, true);
                                        break;
                                    }
                                
                                // Each remaining mode opens the IME, rereads the status, clears
                                // bits 0, 1 and 3 of Conversion with the mask 0xFFFFFFF4 and ORs
                                // in the table entry. For a mode with byte value 5, entry 1 (0x08)
                                // is used.
                                default:
                                    {
                                        Elrevia.Vcl.Imm.Unit.ImmSetOpenStatus(hImc, true);
                                        Elrevia.Vcl.Imm.Unit.ImmGetConversionStatus(hImc, out  Conversion, out  Sentence);
                                        Conversion = (Conversion & 0xFFFFFFF4) | ImeConversionModes[((byte)(Mode)) - 4];
                                        break;
                                    }
                            }
                            Elrevia.Vcl.Imm.Unit.ImmSetConversionStatus(hImc, Conversion, Sentence);
                            Elrevia.Vcl.Imm.Unit.ImmReleaseContext(hWnd, hImc);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns 0 instead of a context when imm32 is missing; SetImeMode shows the pairing,
        /// releasing each context it obtains with the same window handle.
        /// </summary>
        public static int Imm32GetContext([Elrevia.Vcl.Windows.HWND()] uint hWnd)
        {
            if (Imm32Loaded)
            {
                return Elrevia.Vcl.Imm.Unit.ImmGetContext(hWnd);
            }
            else
            {
                return 0;
            }
        }
        
        public static bool Imm32ReleaseContext([Elrevia.Vcl.Windows.HWND()] uint hWnd, int hImc)
        {
            if (Imm32Loaded)
            {
                return Elrevia.Vcl.Imm.Unit.ImmReleaseContext(hWnd, hImc);
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Without imm32, Conversion and Sentence keep the caller's values and false is returned;
        /// otherwise both are overwritten through the out arguments.
        /// </summary>
        public static bool Imm32GetConversionStatus(int hImc, ref uint Conversion, ref uint Sentence)
        {
            if (Imm32Loaded)
            {
                return Elrevia.Vcl.Imm.Unit.ImmGetConversionStatus(hImc, out  Conversion, out  Sentence);
            }
            else
            {
                return false;
            }
        }
        
        public static bool Imm32SetConversionStatus(int hImc, uint Conversion, uint Sentence)
        {
            if (Imm32Loaded)
            {
                return Elrevia.Vcl.Imm.Unit.ImmSetConversionStatus(hImc, Conversion, Sentence);
            }
            else
            {
                return false;
            }
        }
        
        public static bool Imm32SetOpenStatus(int hImc, bool fOpen)
        {
            if (Imm32Loaded)
            {
                return Elrevia.Vcl.Imm.Unit.ImmSetOpenStatus(hImc, fOpen);
            }
            else
            {
                return false;
            }
        }
        
        public static bool Imm32SetCompositionWindow(int hImc, tagCOMPOSITIONFORM lpCompForm)
        {
            if (Imm32Loaded)
            {
                return Elrevia.Vcl.Imm.Unit.ImmSetCompositionWindow(hImc, ref  lpCompForm);
            }
            else
            {
                return false;
            }
        }
        
        public static bool Imm32SetCompositionFont(int hImc, ref tagLOGFONT lpLogfont)
        {
            if (Imm32Loaded)
            {
                return Elrevia.Vcl.Imm.Unit.ImmSetCompositionFont(hImc, ref  lpLogfont);
            }
            else
            {
                return false;
            }
        }
        
        public static int Imm32GetCompositionString(int hImc, uint dWord1, IntPtr lpBuf, uint dwBufLen)
        {
            if (Imm32Loaded)
            {
                return Elrevia.Vcl.Imm.Unit.ImmGetCompositionString(hImc, dWord1, lpBuf, dwBufLen);
            }
            else
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Without imm32 every keyboard layout is reported as not an IME, whatever hKl is.
        /// </summary>
        public static bool Imm32IsIME([Elrevia.Vcl.Windows.HKL()] uint hKl)
        {
            if (Imm32Loaded)
            {
                return Elrevia.Vcl.Imm.Unit.ImmIsIME(hKl);
            }
            else
            {
                return false;
            }
        }
        
        public static bool Imm32NotifyIME(int hImc, uint dwAction, uint dwIndex, uint dwValue)
        {
            if (Imm32Loaded)
            {
                return Elrevia.Vcl.Imm.Unit.ImmNotifyIME(hImc, dwAction, dwIndex, dwValue);
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// The classifiers overlap and are not exhaustive: mrAll is both positive and an
        /// all-result, while mrNone, mrRetry and mrIgnore are neither positive, negative nor abort
        /// results.
        /// </summary>
        public static bool IsPositiveResult([In()] TModalResult AModalResult)
        {
            switch (AModalResult)
            {
                case TModalResult.mrOk:
                case TModalResult.mrYes:
                case TModalResult.mrAll:
                case TModalResult.mrYesToAll:
                    {
                        return true;
                    }
            }
            return false;
        }
        
        /// <summary>
        /// Only mrNo and mrNoToAll count; mrNoToAll is also an all-result.
        /// </summary>
        public static bool IsNegativeResult([In()] TModalResult AModalResult)
        {
            if (AModalResult == TModalResult.mrNo || AModalResult == TModalResult.mrNoToAll)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// mrCancel and mrAbort both count as abort; mrNone does not.
        /// </summary>
        public static bool IsAbortResult([In()] TModalResult AModalResult)
        {
            if ((AModalResult == TModalResult.mrAbort || AModalResult == TModalResult.mrCancel))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Used with StripAllFromResult, mrYesToAll gives true here and mrYes there.
        /// </summary>
        public static bool IsAnAllResult([In()] TModalResult AModalResult)
        {
            switch (AModalResult)
            {
                case TModalResult.mrAll:
                case TModalResult.mrNoToAll:
                case TModalResult.mrYesToAll:
                    {
                        return true;
                    }
            }
            return false;
        }
        
        /// <summary>
        /// Maps each to-all result to its single-item form, mrAll to mrOk, mrNoToAll to mrNo and
        /// mrYesToAll to mrYes, and returns any other value unchanged, so applying it twice gives
        /// the same result as once.
        /// </summary>
        public static TModalResult StripAllFromResult([In()] TModalResult AModalResult)
        {
            switch (AModalResult)
            {
                case TModalResult.mrAll:
                    {
                        return TModalResult.mrOk;
                    }
                
                case TModalResult.mrNoToAll:
                    {
                        return TModalResult.mrNo;
                    }
                
                case TModalResult.mrYesToAll:
                    {
                        return TModalResult.mrYes;
                    }
            
                default:
                    return AModalResult;
            
            }
        }
        
        /// <summary>
        /// Runs from dft during static construction. CanvasList is created first and InitIMM sets
        /// Imm32Loaded next. Screen and Application are then created as new instances, and hints
        /// are switched on for the application.
        /// </summary>
        internal static void InitControls()
        {
            CanvasList = new TThreadList();
            InitIMM();
            Mouse = new TMouse();
            Elrevia.Vcl.Forms.Unit.Screen = new TScreen(null);
            Elrevia.Vcl.Forms.Unit.Application = new TApplication(null);
            Elrevia.Vcl.Forms.Unit.Application.ShowHint = true;
            // Hands IdentToCursor and CursorToIdent to RegisterIntegerConsts for the TCursor type.
            Elrevia.Vcl.Classes.Unit.RegisterIntegerConsts(typeof(Elrevia.Vcl.Controls.TCursor), IdentToCursor, CursorToIdent);
            // SupportsAnimateWindow becomes true only when USER32 is already loaded and exports
            // AnimateWindow; if the module handle is 0, the field is not assigned here.
            int hUser = Elrevia.Vcl.Windows.Unit.GetModuleHandle("USER32");
            if (hUser != 0)
            {
                SupportsAnimateWindow = (IntPtr)(Elrevia.Vcl.Windows.Unit.GetProcAddress(hUser, "AnimateWindow")) != System.IntPtr.Zero;
            }
            dfj = new TControl(null);
        }
        
        /// <summary>
        /// Fills every lookup table first, then forces the listed units' static constructors to run
        /// in this order, and only then calls dft, so InitControls and the class-group setup run
        /// after the tables are built.
        /// </summary>
        static Unit()
        {
            DefaultDockTreeClass = TDockTree.fz.ckz;
            InitProcDelegate = InitWndProc;
            WindowProcDelegate = Elrevia.Vcl.Windows.Unit.DefWindowProc;
            TAnchors[] Anchors;
            Anchors = new TAnchors[7] {TAnchors.akLeft | TAnchors.akTop, TAnchors.akLeft | TAnchors.akTop | TAnchors.akRight, TAnchors.akLeft | TAnchors.akRight | TAnchors.akBottom, TAnchors.akLeft | TAnchors.akTop | TAnchors.akBottom, TAnchors.akTop | TAnchors.akRight | TAnchors.akBottom, TAnchors.akLeft | TAnchors.akTop | TAnchors.akRight | TAnchors.akBottom, TAnchors.akLeft | TAnchors.akTop};
            AnchorAlign = Anchors;
            Elrevia.Vcl.Classes.TIdentMapEntry[] Map;
            // All 22 names are distinct, but crSizeAll and crSize both hold -22, and the values -1
            // and -5 have no entry, so CursorToString prints those two as numbers.
            Map = new Elrevia.Vcl.Classes.TIdentMapEntry[22] {
                new TIdentMapEntry { Value = 0, Name = "crDefault" },
                new TIdentMapEntry { Value = -2, Name = "crArrow" },
                new TIdentMapEntry { Value = -3, Name = "crCross" },
                new TIdentMapEntry { Value = -4, Name = "crIBeam" },
                new TIdentMapEntry { Value = -6, Name = "crSizeNESW" },
                new TIdentMapEntry { Value = -7, Name = "crSizeNS" },
                new TIdentMapEntry { Value = -8, Name = "crSizeNWSE" },
                new TIdentMapEntry { Value = -9, Name = "crSizeWE" },
                new TIdentMapEntry { Value = -10, Name = "crUpArrow" },
                new TIdentMapEntry { Value = -11, Name = "crHourGlass" },
                new TIdentMapEntry { Value = -12, Name = "crDrag" },
                new TIdentMapEntry { Value = -13, Name = "crNoDrop" },
                new TIdentMapEntry { Value = -14, Name = "crHSplit" },
                new TIdentMapEntry { Value = -15, Name = "crVSplit" },
                new TIdentMapEntry { Value = -16, Name = "crMultiDrag" },
                new TIdentMapEntry { Value = -17, Name = "crSQLWait" },
                new TIdentMapEntry { Value = -18, Name = "crNo" },
                new TIdentMapEntry { Value = -19, Name = "crAppStart" },
                new TIdentMapEntry { Value = -20, Name = "crHelp" },
                new TIdentMapEntry { Value = -21, Name = "crHandPoint" },
                new TIdentMapEntry { Value = -22, Name = "crSizeAll" },
                new TIdentMapEntry { Value = -22, Name = "crSize" }};
            CursorMap = Map;
            ushort[] Words;
            Words = new ushort[2] {151, 87};
            WordValues = Words;
            int[] VerticalFlags;
            VerticalFlags = new int[4] {0, 8, 4, 0};
            VerticalAlignFlags = VerticalFlags;
            int[] HorizontalFlags;
            HorizontalFlags = new int[4] {0, 2, 1, 0};
            AlignmentFlags = HorizontalFlags;
            int[] BiDiFlags;
            BiDiFlags = new int[4] {0, 0, 4096, 16384};
            BiDiStyleFlags = BiDiFlags;
            int[] Styles;
            Styles = new int[2] {32768, 0};
            StyleFlags = Styles;
            int[] ExStyles;
            ExStyles = new int[3] {8, 4, 524288};
            ExStyleFlags = ExStyles;
            Elrevia.Vcl.Controls.TCursor[] Cursors;
            Cursors = new Elrevia.Vcl.Controls.TCursor[3] {crDefault, crVSplit, crHSplit};
            SplitCursors = Cursors;
            byte[] ConversionModes;
            ConversionModes = new byte[8] {0x00, 0x08, 9, 3, 11, 9, 1, 9};
            ImeConversionModes = ConversionModes;
            // RunClassConstructor runs each static constructor now if it has not run yet; dft
            // below calls into Windows, Forms through InitControls, Classes, ImgList and ActnList.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.MultiMon.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Imm.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommCtrl.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
            dft();
        }
        
        /// <summary>
        /// Runs the start-up work that needs the tables: sets NewStyleControls, runs InitControls
        /// and creates NullDockSite. It then starts and activates a class group on TControl.gb.clb
        /// and groups the image-list, contained-action and action-list classes with it.
        /// </summary>
        public static void dft()
        {
            // Keeps only the low word of GetVersion and then its low byte, comparing that with 4:
            // a low byte of 6 gives true, and a low byte of 3 gives false.
            NewStyleControls = (((ushort)(Elrevia.Vcl.Windows.Unit.GetVersion())) & 0xFF) >= 4;
            InitControls();
            NullDockSite = new TWinControl(null);
            // The group is started, then made active, and only then are the three
            // GroupDescendentsWith calls made with TControl.gb.clb as the class to group with.
            Elrevia.Vcl.Classes.Unit.StartClassGroup(Elrevia.Vcl.Controls.TControl.gb.clb);
            Elrevia.Vcl.Classes.Unit.ActivateClassGroup(Elrevia.Vcl.Controls.TControl.gb.clb);
            Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(Elrevia.Vcl.ImgList.TCustomImageList.gl.cll, Elrevia.Vcl.Controls.TControl.gb.clb);
            Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(Elrevia.Vcl.ActnList.TContainedAction.gi.cli, Elrevia.Vcl.Controls.TControl.gb.clb);
            Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(Elrevia.Vcl.ActnList.TCustomActionList.ni.aul, Elrevia.Vcl.Controls.TControl.gb.clb);
        }
    }
}
