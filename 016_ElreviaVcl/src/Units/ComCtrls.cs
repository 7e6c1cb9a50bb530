/*
 * Holds shared static state and helpers for a set of common controls. It loads the common controls
 * library, reads its file version once, edits window style bits, raises the unit's error types and
 * streams rich edit text through a converter. The static constructor fills the default format
 * records and message numbers, forces other units' static constructors to run, registers
 * Finalization, then calls InitializeUnit. InitializeUnit builds ConversionFormatList with text
 * before RTF and lets InitializeMessages replace the message numbers on single-byte-character
 * systems. StreamLoad and StreamSave are callbacks that get their TRichEditStreamInfo from a
 * GCHandle cookie; StreamLoad converts read bytes to UTF-16 and passes them to AdjustLineBreaks,
 * which writes into the native buffer. FindNextMenuButton walks MenuToolBar from MenuButtonIndex
 * with wrap-around.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Units
{
    public sealed partial class ComCtrls
    {
        public const System.SByte ColumnHeaderWidth = -2;
        public const System.SByte ColumnTextWidth = -1;
        public const System.UInt16 CN_DROPDOWNCLOSED = 5120;
        public const System.UInt16 CN_BANDCHANGE = 5120;
        public const System.UInt32 ComCtlVersionIE3 = 262214u;
        public const System.UInt32 ComCtlVersionIE4 = 262215u;
        public const System.UInt32 ComCtlVersionIE401 = 262216u;
        public const System.UInt32 ComCtlVersionIE5 = 327760u;
        public const System.UInt32 ComCtlVersionIE501 = 327761u;
        public const System.UInt32 ComCtlVersionIE6 = 393216u;
        /// <summary>
        /// Cached result of GetComCtlVersion; 0 means not yet read, so a version lookup that yields
        /// 0 is repeated on every call.
        /// </summary>
        internal static int ComCtlVersion;
        /// <summary>
        /// Records of extension and conversion class; InitializeUnit seeds it with the text entry
        /// and then the RTF entry, so those come before any format added by AppendConversionFormat.
        /// </summary>
        internal static TList ConversionFormatList;
        /// <summary>
        /// Created on the first call to GetShellModule and reused afterwards.
        /// </summary>
        internal static Elrevia.Vcl.hg HandleWrapper;
        /// <summary>
        /// These message numbers start with the values set in the static constructor and are
        /// replaced as a set by InitializeMessages when the system default character size is one
        /// byte; code that sends them must run after the static constructor has finished.
        /// </summary>
        internal static int _HDM_INSERTITEM;
        internal static int _HDM_SETITEM;
        internal static int _SB_SETTEXT;
        internal static int _TCM_GETITEM;
        internal static int _TCM_SETITEM;
        internal static int _TCM_INSERTITEM;
        internal static int _TB_SAVERESTORE;
        internal static int _TB_ADDSTRING;
        internal static int _TB_SETBUTTONINFO;
        internal static int _TB_INSERTBUTTON;
        internal static int _CBEM_GETITEM;
        internal static int _CBEM_INSERTITEM;
        internal static int _CBEM_SETITEM;
        internal static int _ACM_OPEN;
        internal static int _RB_INSERTBAND;
        internal static int _RB_SETBANDINFO;
        internal static int _RB_GETBANDINFO;
        internal static bool Painting;
        /// <summary>
        /// Each entry is a distinct single bit from 1 through 128, so entries can be combined with
        /// OR.
        /// </summary>
        internal static readonly System.UInt16[] ButtonStates;
        internal static readonly System.UInt16[] ButtonStyles;
        internal static System.IntPtr ToolMenuHook;
        internal static bool InitDone;
        internal static int MenuButtonIndex;
        internal static Elrevia.Vcl.TPoint LastMousePos;
        internal static bool StillModal;
        internal static TFNMsgHookProc ToolMenuHookProc;
        /// <summary>
        /// Holds the same two values as ArrowKeysRightToLeft in the opposite order.
        /// </summary>
        internal static readonly System.UInt16[] ArrowKeysLeftToRight;
        internal static readonly System.UInt16[] ArrowKeysRightToLeft;
        internal static System.IntPtr ToolMenuKeyHook;
        internal static TFNMsgHookProc ToolMenuKeyHookProc;
        internal static readonly int[] ColorIndex;

        static ComCtrls()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
            // Both default format records use the same conversion class and differ only by
            // extension; they are built here because InitializeUnit, called at the end, adds them
            // to ConversionFormatList.
            Elrevia.Vcl.TConversionFormat RTFFormat;
            RTFFormat.ConversionClass = Elrevia.Vcl.TConversion.od.avg;
            RTFFormat.Extension = "rtf";
            RTFConversionFormat = RTFFormat;
            Elrevia.Vcl.TConversionFormat TextFormat;
            TextFormat.ConversionClass = Elrevia.Vcl.TConversion.od.avg;
            TextFormat.Extension = "txt";
            TextConversionFormat = TextFormat;
            // Defaults for the message numbers; InitializeMessages, reached later through
            // InitializeUnit, may overwrite all of them.
            _HDM_INSERTITEM = 4618;
            _HDM_SETITEM = 4620;
            _SB_SETTEXT = 1035;
            _TCM_GETITEM = 4924;
            _TCM_SETITEM = 4925;
            _TCM_INSERTITEM = 4926;
            _TB_SAVERESTORE = 1100;
            _TB_ADDSTRING = 1101;
            _TB_SETBUTTONINFO = 1088;
            _TB_INSERTBUTTON = 1091;
            _CBEM_GETITEM = 1037;
            _CBEM_INSERTITEM = 1035;
            _CBEM_SETITEM = 1036;
            _ACM_OPEN = 1127;
            _RB_INSERTBAND = 1034;
            _RB_SETBANDINFO = 1035;
            _RB_GETBANDINFO = 1052;
            Painting = false;
            ButtonStates = new System.UInt16[]{1, 2, 4, 8, 16, 32, 64, 128};
            ButtonStyles = new System.UInt16[]{0, 2, 8, 1, 1, 64};
            InitDone = false;
            // The hook delegates are created once and kept in static fields, so every use refers
            // to the same instances.
            ToolMenuHookProc = new Elrevia.Vcl.TFNMsgHookProc(ToolMenuGetMsgHook);
            ArrowKeysLeftToRight = new System.UInt16[]{37, 39};
            ArrowKeysRightToLeft = new System.UInt16[]{39, 37};
            ToolMenuKeyHookProc = new Elrevia.Vcl.TFNMsgHookProc(ToolMenuKeyMsgHook);
            ColorIndex = new int[]{0, 1, 2, 3, 4, 5};
            // Runs the static constructors of the listed units, if they have not run yet, before
            // this unit finishes its own setup, so their static state exists when InitializeUnit
            // runs.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RichEdit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ToolWin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ListActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ShlObj).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GraphUtil).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Printers).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ComStrs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UxTheme).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DwmApi).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StrUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommDlg).TypeHandle);
            // Registers the empty Finalization method as this unit's finalization handler.
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            // Runs last, after the format records and default message numbers above are set,
            // because it reads the records and may overwrite the numbers.
            InitializeUnit();
        }

        /// <summary>
        /// Fills an INITCOMMONCONTROLSEX record with its own marshaled size and the CC flags, and
        /// returns whether InitCommonControlsEx succeeded. When that call fails, the older
        /// InitCommonControls is called as a fallback, but the result stays false, so
        /// CheckCommonControl still treats it as a failure.
        /// </summary>
        public static bool InitCommonControl(int CC)
        {
            bool result;
            Elrevia.Vcl.tagINITCOMMONCONTROLSEX InitInfo;
            InitInfo.dwSize = (System.UInt32) System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.tagINITCOMMONCONTROLSEX));
            InitInfo.dwICC = (System.UInt32) CC;
            // The return value is compared as unsigned; any nonzero value counts as success.
            result = ((System.UInt32)(int) CommCtrl.InitCommonControlsEx(ref InitInfo)) != 0u;
            if (!result)
            {
                CommCtrl.InitCommonControls();
            }

            return result;
        }

        /// <summary>
        /// Throws EComponentError with the sInvalidComCtl32 resource string whenever
        /// InitCommonControl returns false, and returns normally otherwise.
        /// </summary>
        public static void CheckCommonControl(int CC)
        {
            if (!InitCommonControl(CC))
            {
                throw Elrevia.Vcl.EComponentError.CreateRes(Elrevia.Vcl.EComponentError.MetaEComponentError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(ComStrs), "Elrevia.Vcl.ComStrs:sInvalidComCtl32"));
            }
        }

        /// <summary>
        /// Lazily creates HandleWrapper, then calls InitializeShell32 on every call before reading
        /// FShellModule, so the returned handle is whatever that call leaves in the field.
        /// </summary>
        [return: Elrevia.Vcl.THandle]
        internal static System.IntPtr GetShellModule()
        {
            System.IntPtr result;
            if (HandleWrapper == null)
            {
                HandleWrapper = new Elrevia.Vcl.hg();
            }

            HandleWrapper.InitializeShell32();
            result = HandleWrapper.FShellModule;
            return result;
        }

        [System.Security.Permissions.FileIOPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted=true)]
        public static int GetComCtlVersion()
        {
            if (ComCtlVersion == 0)
            {
                ComCtlVersion = (int) SysUtils.GetFileVersion("comctl32.dll");
            }

            int result = ComCtlVersion;
            return result;
        }

        /// <summary>
        /// A null button is ignored; otherwise the check is passed to the button itself.
        /// </summary>
        public static void CheckToolMenuDropdown(Elrevia.Vcl.TToolButton ToolButton)
        {
            if (ToolButton != null)
            {
                ToolButton.CheckMenuDropdown();
            }
        }

        /// <summary>
        /// Does nothing until the control's window handle exists, so a change requested earlier is
        /// not kept anywhere here. Reads the long at index -16, sets or clears the Value bits, and
        /// writes the whole value back. For example, Style 0x14 with Value 0x04 gives 0x10 when
        /// UseStyle is false and stays 0x14 when it is true.
        /// </summary>
        internal static void SetComCtlStyle(Elrevia.Vcl.TWinControl Ctl, int Value, bool UseStyle)
        {
            if (Ctl.HandleAllocated())
            {
                int Style = (int) Elrevia.Vcl.THandleHelper.op_Implicit(Windows.GetWindowLong(Ctl.Handle, -16));
                if (!UseStyle)
                {
                    Style = Style & ~Value;
                }
                else
                {
                    Style = Style | Value;
                }

                Windows.SetWindowLong(Ctl.Handle, -16, Elrevia.Vcl.THandleHelper.op_Implicit(Style));
            }
        }

        /// <summary>
        /// These error helpers never return; each one throws.
        /// </summary>
        internal static void TabControlError([In] string S)
        {
            throw new Elrevia.Vcl.EListError(S);
        }

        internal static void TreeViewError([In] string Msg)
        {
            throw new Elrevia.Vcl.ETreeViewError(Msg);
        }

        internal static void TreeViewErrorFmt([In] string Msg, [In] params object[] Format)
        {
            throw Elrevia.Vcl.ETreeViewError.CreateFmt(Elrevia.Vcl.ETreeViewError.wa.bcv, Msg, Format);
        }

        /// <summary>
        /// Throws an exception built from the SOutOfRange resource string, formatted with the
        /// limits 0 and 65535.
        /// </summary>
        internal static void ProgressLimitError()
        {
            Elrevia.Delphi.ClassReference E = Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle);
            string Msg = Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SOutOfRange");
            object[] Args = new object[2];
            Args[0] = (byte) 0;
            Args[1] = (ushort) 65535;
            throw Elrevia.Vcl.ExceptionHelper.CreateResFmt(E, Msg, Args);
        }

        /// <summary>
        /// Copies UTF-16LE byte pairs from Source, beginning at index Start and stopping before
        /// index Len, into native memory at Dest, and returns the number of bytes written. A lone
        /// LF pair becomes CR LF, a lone CR pair gets an LF added, and a CR LF pair stays one CR
        /// LF, so every line break comes out as CR LF. Output can be up to twice the input, and
        /// Dest must have room for that.
        /// </summary>
        internal static int AdjustLineBreaks(System.IntPtr Dest, byte[] Source, int Start, int Len)
        {
            int result;
            int i = Start;
            int j = 0;
            // Worked example: Source 65,0,10,0 with Start 0 and Len 4 writes 65,0 then 13,0,10,0
            // and returns 6.
            while (i < (Len - 1))
            {
                if (Source[i] == 10 && Source[i + 1] == 0)
                {
                    Marshal.WriteByte(Dest, j, (byte) 13);
                    Marshal.WriteByte(Dest, j + 1, (byte) 0);
                    j = j + 2;
                    Marshal.WriteByte(Dest, j, (byte) 10);
                    Marshal.WriteByte(Dest, j + 1, (byte) 0);
                }
                else
                {
                    Marshal.WriteByte(Dest, j, Source[i]);
                    Marshal.WriteByte(Dest, j + 1, Source[i + 1]);
                    if (Source[i] == 13 && Source[i + 1] == 0)
                    {
                        j = j + 2;
                        Marshal.WriteByte(Dest, j, (byte) 10);
                        Marshal.WriteByte(Dest, j + 1, (byte) 0);
                        // When the CR is followed by an LF pair, that LF is skipped, since an LF
                        // has already been written after the CR.
                        if (Source[i + 2] == 10 && Source[i + 3] == 0)
                        {
                            i = i + 2;
                        }
                    }
                }

                i = i + 2;
                j = j + 2;
            }

            // An odd trailing byte at index Len - 1 is copied alone and counted as one byte.
            if (i == (Len - 1))
            {
                Marshal.WriteByte(Dest, j, Source[i]);
                j = j + 1;
            }

            result = j;
            return result;
        }

        /// <summary>
        /// Rich edit write callback: dwCookie is a GCHandle whose target is the
        /// TRichEditStreamInfo. It copies cb bytes out of pbBuff and converts plain text from
        /// UTF-16, to Encoding.Default when no encoding is set or to the chosen encoding when that
        /// is not Unicode. The bytes then go to the converter. Returns 0 on success and 2 when an
        /// exception is caught; pcb stays 0 when there is no converter.
        /// </summary>
        internal static int StreamSave([Elrevia.Vcl.THandle] System.IntPtr dwCookie, System.IntPtr pbBuff, int cb, ref int pcb)
        {
            int result = 0;
            Elrevia.Vcl.TRichEditStreamInfo StreamInfo = (Elrevia.Vcl.TRichEditStreamInfo) ((GCHandle)dwCookie).Target;
            byte[] ABytes = default(byte[]);
            try
            {
                pcb = 0;
                if (StreamInfo.Converter != null)
                {
                    ABytes = new byte[(cb < 0) ? 0 : cb];
                    Marshal.Copy(pbBuff, ABytes, 0, cb);
                    if (StreamInfo.PlainText)
                    {
                        if (StreamInfo.Encoding == null)
                        {
                            ABytes = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.Default, ABytes);
                        }
                        else if (!System.Text.Encoding.Unicode.Equals(StreamInfo.Encoding))
                        {
                            ABytes = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, StreamInfo.Encoding, ABytes);
                        }
                    }

                    pcb = StreamInfo.Converter.ConvertWriteStream(StreamInfo.Stream, ABytes, ABytes != null ? ABytes.Length : 0);
                    // After encoding conversion the byte count can differ from cb; if the
                    // converter wrote every converted byte, cb is reported so the caller sees its
                    // whole buffer consumed. For example, 8 UTF-16 bytes become 4 ANSI bytes, the
                    // converter returns 4, and pcb becomes 8.
                    if (pcb != cb)
                    {
                        if (pcb == (ABytes != null ? ABytes.Length : 0))
                        {
                            pcb = cb;
                        }
                    }
                }
            }
            catch (System.Exception error)
            {
                // Unwraps non-Exception throws and stores the exception in CurrentException only
                // for the length of this handler, then clears it so it does not outlive the
                // callback.
                object obj = error is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)error).WrappedException : error;
                Elrevia.Delphi.Units.System.CurrentException = obj;
                result = 2;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return result;
        }

        /// <summary>
        /// Rich edit read callback: reads a chunk through the converter into a managed array,
        /// converts plain text to UTF-16, and writes the result into pbBuff through
        /// AdjustLineBreaks. Returns 0 on success and 1 when an exception is caught; with no
        /// converter or an empty read, pcb stays 0 and nothing is written.
        /// </summary>
        internal static int StreamLoad([Elrevia.Vcl.THandle] System.IntPtr dwCookie, System.IntPtr pbBuff, int cb, ref int pcb)
        {
            int result = 0;
            int Offset;
            byte[] ABytes = default(byte[]);
            byte[] Preamble;
            Elrevia.Vcl.TRichEditStreamInfo StreamInfo = (Elrevia.Vcl.TRichEditStreamInfo) ((GCHandle)dwCookie).Target;

            // One byte past the full buffer size leaves room for the terminator written at
            // ABytes[pcb].
            ABytes = new byte[((cb + 1) < 0) ? 0 : (cb + 1)];
            // Only half of the buffer is read, or a quarter when plain text is widened to UTF-16,
            // rounded down to an even count. This leaves room in pbBuff for text that grows when
            // ANSI is widened to UTF-16 and when line breaks are expanded. For example, cb 4098
            // gives 2049, which is rounded down to 2048.
            cb = cb / 2;
            if (StreamInfo.PlainText && !System.Text.Encoding.Unicode.Equals(StreamInfo.Encoding))
            {
                cb = cb / 2;
            }
            if ((cb % 2) > 0)
            {
                cb = cb - 1;
            }

            Offset = 0;
            pcb = 0;

            try {
                if (StreamInfo.Converter != null)
                {
                    pcb = StreamInfo.Converter.ConvertReadStream(StreamInfo.Stream, ABytes, cb);
                }
                
                if (pcb > 0)
                {
                    ABytes[pcb] = 0;
                    // A byte of value 13 as the last byte read is replaced by 0 before conversion.
                    if (ABytes[pcb - 1] == 13)
                    {
                        ABytes[pcb - 1] = 0;
                    }

                    if (StreamInfo.PlainText)
                    {
                        if (StreamInfo.Encoding == null)
                        {
                            // With no encoding set, the bytes are read as ANSI in
                            // Encoding.Default, and pcb becomes the UTF-16 length, usually twice
                            // the count read.
                            ABytes = System.Text.Encoding.Convert(System.Text.Encoding.Default, System.Text.Encoding.Unicode, ABytes, 0, pcb);
                            pcb = ABytes != null ? ABytes.Length : 0;
                        }
                        else
                        {
                            if (!System.Text.Encoding.Unicode.Equals(StreamInfo.Encoding))
                            {
                                ABytes = System.Text.Encoding.Convert(StreamInfo.Encoding, System.Text.Encoding.Unicode, ABytes, 0, pcb);
                                pcb = ABytes != null ? ABytes.Length : 0;
                            }

                            // Only in this branch is a leading UTF-16LE byte order mark skipped,
                            // by starting AdjustLineBreaks at offset 2; the check runs on every
                            // chunk, not only the first.
                            Preamble = System.Text.Encoding.Unicode.GetPreamble();
                            if (pcb >= 2 && ABytes[0] == Preamble[0] && ABytes[1] == Preamble[1])
                            {
                                Offset = 2;
                            }
                        }
                    }

                    // pcb goes in as the end index in ABytes and comes back as the count of bytes
                    // written to pbBuff.
                    pcb = AdjustLineBreaks(pbBuff, ABytes, Offset, pcb);
                }
            }
            catch (System.Exception error)
            {
                object obj = error is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)error).WrappedException : error;
                Elrevia.Delphi.Units.System.CurrentException = obj;
                result = 1;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return result;
        }

        /// <summary>
        /// Reads as many bytes as Signature holds from the current position and restores that
        /// position in a finally block, even if the read throws. Returns false on a short read or
        /// on any mismatch. A null or empty signature reads nothing and returns true.
        /// </summary>
        internal static bool ContainsPreamble(Elrevia.Vcl.TStream Stream, byte[] Signature)
        {
            int I;
            int J;
            int Size;
            bool result = true;
            Size = (Signature != null ? Signature.Length : 0);
            byte[] Buffer = default(byte[]);
            int start = (int) Stream.Position;
            try
            {
                Buffer = new byte[(Size < 0) ? 0 : Size];
                Size = Stream.Read(ref Buffer, Size);
            }
            finally
            {
                Stream.Position = start;
            }

            if (Size == (Signature != null ? Signature.Length : 0))
            {
                // The loop uses a 1-based I, so Buffer[I - 1] covers indexes 0 through Length - 1.
                int First = 1;
                J = Signature != null ? Signature.Length : 0;
                I = First;
                if (J >= I)
                {
                    J = J + 1;
                    do
                    {
                        if (Buffer[I - 1] != Signature[I - 1])
                        {
                            result = false;
                            break;
                        }

                        I = I + 1;
                    }
                    while (I != J);
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Adds a record to ConversionFormatList with the extension lowercased; a null or empty Ext
        /// is stored as an empty string. Duplicates are not checked, so the same extension can be
        /// added more than once.
        /// </summary>
        internal static void AppendConversionFormat([In] string Ext, Elrevia.Vcl.TConversion.od AClass)
        {
            Elrevia.Vcl.TConversionFormat Data;
            string LowerExt = null;
            if (Elrevia.Delphi.Units.System.CompareStr(Ext, (string) null) != 0)
            {
                LowerExt = Ext.ToLower();
            }
            else
            {
                LowerExt = "";
            }

            Data.Extension = LowerExt;
            Data.ConversionClass = AClass;
            ConversionFormatList.Add(Data);
        }

        /// <summary>
        /// Searches MenuToolBar from MenuButtonIndex for the next visible, enabled, grouped button,
        /// wrapping at either end. The starting index is checked last, so with Count 4 and
        /// MenuButtonIndex 3 going forward the order is 0, 1, 2, 3. Returns null when there is no
        /// bar or no button qualifies.
        /// </summary>
        internal static Elrevia.Vcl.TToolButton FindNextMenuButton(bool Forward)
        {
            Elrevia.Vcl.TToolButton result;
            int I;
            Elrevia.Vcl.TToolBar Bar = MenuToolBar;
            if (Bar != null)
            {
                int Initial = MenuButtonIndex;
                I = Initial;
                int Count = Bar.ButtonCount;
                if (Forward)
                {
                    do
                    {
                        if (I == (Count - 1))
                        {
                            I = 0;
                        }
                        else
                        {
                            I = I + 1;
                        }

                        result = Bar[I];
                        if (result.Visible && result.Enabled && result.Grouped)
                        {
                            return result;
                        }
                    }
                    while (I != Initial);
                }
                else
                {
                    do
                    {
                        if (I == 0)
                        {
                            I = Count - 1;
                        }
                        else
                        {
                            I = I - 1;
                        }

                        result = Bar[I];
                        if (result.Visible && result.Enabled && result.Grouped)
                        {
                            return result;
                        }
                    }
                    while (I != Initial);
                }
            }

            result = null;
            return result;
        }

        /// <summary>
        /// Returns true only when all eight fields are zero; any nonzero field makes it false.
        /// </summary>
        internal static bool IsBlankSysTime([In] Elrevia.Vcl._SYSTEMTIME ST)
        {
            bool result;
            int IsBlank;
            if (((((((ST.wYear != 0 || ST.wMonth != 0) || ST.wDayOfWeek != 0) || ST.wDay != 0) || ST.wHour != 0) || ST.wMinute != 0) || ST.wSecond != 0) || ST.wMilliseconds != 0)
            {
                IsBlank = 0;
            }
            else
            {
                IsBlank = 1;
            }

            result = IsBlank != 0;
            return result;
        }

        /// <summary>
        /// Replaces the whole set of message numbers with the values used where the default
        /// character size is one byte; on other systems the static constructor's values stay.
        /// </summary>
        internal static void InitializeMessages()
        {
            if (System.Runtime.InteropServices.Marshal.SystemDefaultCharSize == 1)
            {
                _HDM_INSERTITEM = 4609;
                _HDM_SETITEM = 4612;
                _SB_SETTEXT = 1025;
                _TCM_GETITEM = 4869;
                _TCM_SETITEM = 4870;
                _TCM_INSERTITEM = 4871;
                _TB_SAVERESTORE = 1050;
                _TB_ADDSTRING = 1052;
                _TB_SETBUTTONINFO = 1090;
                _TB_INSERTBUTTON = 1045;
                _CBEM_GETITEM = 1028;
                _CBEM_INSERTITEM = 1025;
                _CBEM_SETITEM = 1029;
                _ACM_OPEN = 1124;
                _RB_INSERTBAND = 1025;
                _RB_SETBANDINFO = 1030;
                _RB_GETBANDINFO = 1053;
            }
        }

        /// <summary>
        /// Registered by the static constructor as the finalization handler; it does nothing.
        /// </summary>
        public static void Finalization()
        {
        }

        /// <summary>
        /// Replaces ConversionFormatList with a new list, so formats added earlier are dropped if
        /// this runs again. The text entry is added before the RTF entry, and then the message
        /// numbers are set.
        /// </summary>
        public static void InitializeUnit()
        {
            ConversionFormatList = new TList();
            ConversionFormatList.Add(TextConversionFormat);
            ConversionFormatList.Add(RTFConversionFormat);
            InitializeMessages();
        }
    }
}
