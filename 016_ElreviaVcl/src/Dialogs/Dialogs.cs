/*
 * Wraps the Win32 font, print setup and print dialogs as components whose properties are copied
 * into native structures before the modal call and copied back only when the user accepts. Each
 * Execute fills a CHOOSEFONT or PD structure and makes a new TRedirectorWindow the native owner.
 * It then marshals the structure into unmanaged memory and passes the pointer to TaskModalDialog;
 * each class's LaunchDialog override calls ChooseFont or PrintDlg with such a pointer. The font
 * dialog installs its own hook, which routes one command message to DoApply and OnApply while the
 * dialog is open, and WndProc records which selections changed so only those values are copied
 * back. Both printer dialogs take the current printer's handles from the unit, return them through
 * SetPrinterHandles on success and free them on cancel.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Dialogs
{
    public partial class TFontDialog : TCommonDialog
    {
        /// <summary>
        /// ChooseFont calls this native hook through the delegate the constructor stores in att. A
        /// message 273 whose WParam low word is 1026 and high word is 0 runs DoApply and returns 1
        /// instead of being passed on; every other message goes to the inherited DialogHook. For
        /// example, WParam 0x00000402 matches, while 0x00010402 fails on the high word.
        /// </summary>
        public uint FontDialogHook(uint Wnd, uint Msg, int WParam, int LParam)
        {
            if ((((Msg == 273) && (((WParam & 65535) == 1026) && ((WParam >> 16) & 65535) == 0))))
            {
                this.DoApply(Wnd);
                return 1;
            }
            else
            {
                return this.DialogHook(Wnd, Msg, WParam, LParam);
            }
        }
        
        /// <summary>
        /// Creates the owned font that Font exposes and starts Options at fdEffects. It also wraps
        /// FontDialogHook in a delegate kept in a field, so Execute passes that same live delegate
        /// object as lpfnHook.
        /// </summary>
        public TFontDialog(System.ComponentModel.Component AOwner) : 
                base(AOwner)
        {
            this.atm = new Elrevia.Vcl.Graphics.TFont();
            this.ato = (Elrevia.Vcl.Dialogs.TFontDialogOptions.fdEffects);
            this.att = new Elrevia.Vcl.CommDlg.TFNCommDlgHook(this.FontDialogHook);
        }
        
        /// <summary>
        /// Disposed_ guards the owned font, so a second call does not free it again.
        /// </summary>
        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                this.atm.Free();
                base.Dispose();
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Reads the dialog's current choice while the dialog is still open and pushes it into Font
        /// before raising OnApply, so the handler sees the selection without the dialog closing.
        /// </summary>
        internal void DoApply(uint Wnd)
        {
            int colorIndex;
            Elrevia.Vcl.Windows.tagLOGFONT logFont;
            // Message 1025 carries the address of this unmanaged buffer to the dialog window, and
            // the buffer is then read back as a tagLOGFONT.
            System.IntPtr logFontPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.Windows.tagLOGFONT)));
            try
            {
                Elrevia.Vcl.Windows.Unit.SendMessage(Wnd, 1025, 0, ((int)(logFontPtr)));
                logFont = ((Elrevia.Vcl.Windows.tagLOGFONT)(System.Runtime.InteropServices.Marshal.PtrToStructure(logFontPtr, typeof(Elrevia.Vcl.Windows.tagLOGFONT))));
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.DestroyStructure(logFontPtr, typeof(Elrevia.Vcl.Windows.tagLOGFONT));
            }
            // UpdateFont copies the charset only when the charset flag is set; WndProc and Execute
            // set that flag.
            this.UpdateFont(logFont);
            // Control 1139 is queried with message 327 for a selected index. A result of -1 leaves
            // Font.Color unchanged; otherwise message 336 with that index returns the value that
            // is cast to TColor.
            colorIndex = Elrevia.Vcl.Windows.Unit.SendDlgItemMessage(Wnd, 1139, 327, 0, 0);
            if (((colorIndex != -1)))
            {
                this.Font.Color = ((Elrevia.Vcl.Graphics.TColor)(Elrevia.Vcl.Windows.Unit.SendDlgItemMessage(Wnd, 1139, 336, colorIndex, 0)));
            }
            // An exception from the OnApply handler is stopped here and reported through
            // Application.HandleException rather than leaving this method.
            try
            {
                this.Apply(Wnd);
            }
            catch (System.Exception ex)
            {
                // A throw of a non-Exception object arrives as RuntimeWrappedException, so the
                // inner object is unwrapped and CurrentException holds what was actually thrown.
                // It is reset to null after reporting.
                object wrapped =
                    ex is System.Runtime.CompilerServices.RuntimeWrappedException ?
                    ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.CurrentException = wrapped;
                Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
        }
        
        /// <summary>
        /// Assign copies the given font's settings into the owned font, so Font keeps referring to
        /// the same object and Value stays with the caller.
        /// </summary>
        internal void SetFont(Elrevia.Vcl.Graphics.TFont Value)
        {
            this.atm.Assign(((System.MarshalByRefObject)(Value)));
        }
        
        /// <summary>
        /// Name and height are copied directly, and charset only when atr is set. Styles are
        /// rebuilt from zero, so any style absent from LogFont is removed. A weight above 400
        /// counts as bold: 401 or 700 give fsBold, but 400 does not. Each nonzero italic, underline
        /// or strikeout byte adds its style.
        /// </summary>
        internal void UpdateFont([System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Windows.tagLOGFONT LogFont)
        {
            this.Font.Name = LogFont.lfFaceName;
            this.Font.Height = LogFont.lfHeight;
            if (((this.atr)))
            {
                this.Font.Charset = ((Elrevia.Vcl.Graphics.TFontCharset)(LogFont.lfCharSet));
            }
            Elrevia.Vcl.Graphics.TFontStyles styles = ((Elrevia.Vcl.Graphics.TFontStyles)(((int)(0))));
            if (((LogFont.lfWeight > 400)))
            {
                styles |= ((Elrevia.Vcl.Graphics.TFontStyles.fsBold));
            }
            if (((LogFont.lfItalic != 0)))
            {
                styles |= ((Elrevia.Vcl.Graphics.TFontStyles.fsItalic));
            }
            if (((LogFont.lfUnderline != 0)))
            {
                styles |= ((Elrevia.Vcl.Graphics.TFontStyles.fsUnderline));
            }
            if (((LogFont.lfStrikeOut != 0)))
            {
                styles |= ((Elrevia.Vcl.Graphics.TFontStyles.fsStrikeOut));
            }
            this.Font.Style = styles;
        }
        
        /// <summary>
        /// Execute prepares the marshalled CHOOSEFONT block that is passed here to ChooseFont.
        /// </summary>
        protected internal override Elrevia.Delphi.LongBool LaunchDialog(System.IntPtr DialogData)
        {
            return Elrevia.Vcl.CommDlg.Unit.ChooseFont(((System.IntPtr)(DialogData)));
        }
        
        /// <summary>
        /// Raises OnApply with the dialog window handle only when a handler is set. DoApply calls
        /// this after Font has been refreshed.
        /// </summary>
        protected internal virtual void Apply(uint Wnd)
        {
            if (this.atp != null)
            {
                this.atp(this, ((uint)(Wnd)));
            }
        }
        
        /// <summary>
        /// For command messages with notification code 9, this records that control 1139, the
        /// source DoApply reads colours from, or control 1140 was selected. Execute clears both
        /// flags before showing the dialog and reads them afterwards to decide whether colour and
        /// charset are copied back.
        /// </summary>
        protected internal override void WndProc(ref Elrevia.Vcl.Messages.TMessage Message)
        {
            if ((((Message.Msg == 273) && (Message.WParamHi == 9))))
            {
                if ((Message.WParamLo == 1139))
                {
                    this.ats = true;
                }
                else if ((Message.WParamLo == 1140))
                {
                    this.atr = true;
                }
            }
            base.WndProc(ref Message);
        }
        
        /// <summary>
        /// Setting Font copies values through SetFont instead of replacing the owned object.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.Graphics.TFont Font
        {
            get
            {
                return this.atm;
            }
            set
            {
                this.SetFont(value);
            }
        }
        
        /// <summary>
        /// Any value other than fdScreen makes Execute pass the printer's handle as hDC; the value
        /// also indexes FontDeviceFlags.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(0)))]
        public Elrevia.Vcl.Dialogs.TFontDialogDevice Device
        {
            get
            {
                return this.atn;
            }
            set
            {
                this.atn = value;
            }
        }
        
        /// <summary>
        /// Copied to nSizeMin. When it exceeds MaxFontSize, Execute clears the 8192 flag bit
        /// instead of passing an empty range.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public int MinFontSize
        {
            get
            {
                return this.atq;
            }
            set
            {
                this.atq = value;
            }
        }
        
        /// <summary>
        /// Copied to nSizeMax in Execute.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public int MaxFontSize
        {
            get
            {
                return this.b;
            }
            set
            {
                this.b = value;
            }
        }
        
        /// <summary>
        /// For each option set here, Execute adds the FontOptionFlags entry at that option's
        /// ordinal.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(4)))]
        public Elrevia.Vcl.Dialogs.TFontDialogOptions Options
        {
            get
            {
                return this.ato;
            }
            set
            {
                this.ato = value;
            }
        }
        
        /// <summary>
        /// OnApply keeps a single handler in atp, and the event's add and remove accessors go
        /// through these synchronized methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Dialogs.TFDApplyEvent get_OnApply()
        {
            return this.atp;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnApply(Elrevia.Vcl.Dialogs.TFDApplyEvent Value)
        {
            this.atp = Value;
        }
        
        /// <summary>
        /// Adding a handler replaces any earlier one rather than chaining. Removing clears the
        /// handler only when the very same delegate object is passed, so a different delegate
        /// leaves it in place.
        /// </summary>
        public event Elrevia.Vcl.Dialogs.TFDApplyEvent OnApply
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnApply(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if ((((object)(this.get_OnApply())) == ((object)(value))))
                {
                    this.set_OnApply(null);
                }
            }
        }
        
        /// <summary>
        /// Runs the Dialogs unit's class constructor first, so the unit's static state used by
        /// Execute is initialized before any instance needs it.
        /// </summary>
        static TFontDialog()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
        }
        
        public override bool Execute(uint ParentWnd)
        {
            Elrevia.Vcl.Dialogs.TFontDialogOption option;
            Elrevia.Vcl.Dialogs.TRedirectorWindow redirector;
            bool accepted;
            Elrevia.Vcl.CommDlg.tagCHOOSEFONT chooseFont = new Elrevia.Vcl.CommDlg.tagCHOOSEFONT();
            chooseFont.lStructSize = ((uint)(System.Runtime.InteropServices.Marshal.SizeOf(((object)(chooseFont)).GetType())));
            chooseFont.hDC = 0;
            // hDC stays 0 for fdScreen; any other device uses the printer's handle.
            if (((this.atn != Elrevia.Vcl.Dialogs.TFontDialogDevice.fdScreen)))
            {
                chooseFont.hDC = Elrevia.Vcl.Printers.Unit.Printer().Handle;
            }
            // CF_INITTOLOGFONTSTRUCT | CF_ENABLEHOOK
            chooseFont.Flags = ((uint)(Elrevia.Vcl.Dialogs.Unit.FontDeviceFlags[(int)this.atn] | 72u));
            // Walks option ordinals from fdAnsiOnly up to, but not including, 16. When bit (1 <<
            // ordinal) is set in Options, the FontOptionFlags entry at that ordinal is added; for
            // example, ordinal 2 is tested against mask 4. The byte cast keeps the increment
            // within the enum's byte range.
            option = TFontDialogOption.fdAnsiOnly;
            do
            {
                if ((((int)option < 16)) && ((((int)(this.ato)) & System.Convert.ToInt32(1 << (int)(option))) != 0))
                {
                    chooseFont.Flags |= Elrevia.Vcl.Dialogs.Unit.FontOptionFlags[(int)option];
                }
                option = ((TFontDialogOption)((System.Byte)(((byte)(option)) + 1)));
            } while (!(option == ((TFontDialogOption)16)));
            // The apply flag is requested only when an OnApply handler is assigned.
            if (((this.atp != null)))
            {
                // CF_APPLY
                chooseFont.Flags |= 512u;
            }
            // A custom template is used only for a nonempty Template. A nonzero FTemplateModule
            // then replaces hInstance as the module that holds it.
            if (((this.Template != null) && (this.Template.Length > 0)))
            {
                // CF_ENABLETEMPLATE
                chooseFont.Flags |= 16u;
                chooseFont.lpTemplateName = this.Template;
                if (((this.FTemplateModule != 0)))
                {
                    chooseFont.hInstance = (uint)this.FTemplateModule;
                }
            }
            else
            {
                chooseFont.lpTemplateName = this.Template;
            }
            // The dialog opens with the current font colour selected.
            chooseFont.rgbColors = ((uint)(((int)(this.Font.Color))));
            chooseFont.lCustData = 0;
            // lpfnHook is the delegate made in the constructor, so hook calls reach FontDialogHook
            // on this instance.
            chooseFont.lpfnHook = this.att;
            chooseFont.nSizeMin = this.atq;
            chooseFont.nSizeMax = this.b;
            // 4294959103 is 0xFFFFDFFF, so only the 8192 bit is cleared. For example, MinFontSize
            // 20 with MaxFontSize 10 drops the size limit.
            if (((chooseFont.nSizeMin > chooseFont.nSizeMax)))
            {
                // clear CF_LIMITSIZE
                chooseFont.Flags &= 4294959103u;
            }
            // The new redirector window receives this dialog and the caller's parent handle, and
            // its handle becomes hWndOwner.
            Unit_DefaultParent = new Elrevia.Vcl.Dialogs.TRedirectorWindow(null);
            redirector = (Unit_DefaultParent as TRedirectorWindow);
            redirector.FCommonDialog = this;
            redirector.FParentWnd = ((int)(ParentWnd));
            chooseFont.hWndOwner = Unit_DefaultParent.Handle;
            // Both flags are reset here, so only selections WndProc sees during this run, or a
            // face-name change, can set them again.
            this.ats = false;
            this.atr = false;
            // GetObject fetches the current font's LOGFONT, which is copied into unmanaged memory
            // so the dialog opens on it. The face name is saved to detect a change afterwards.
            System.IntPtr logFontPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.Windows.tagLOGFONT)));
            try
            {
                Elrevia.Vcl.Windows.tagLOGFONT logFont;
                Elrevia.Vcl.Windows.Unit.GetObject(this.Font.Handle, System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.Windows.tagLOGFONT)), out logFont);
                System.Runtime.InteropServices.Marshal.StructureToPtr(logFont, logFontPtr, false);
                chooseFont.lpLogFont = logFontPtr;
                string faceName = logFont.lfFaceName;
                System.IntPtr chooseFontPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.CommDlg.tagCHOOSEFONT)));
                try
                {
                    System.Runtime.InteropServices.Marshal.StructureToPtr(chooseFont, chooseFontPtr, false);
                    // A nonzero result means the user accepted. Only then are both structures read
                    // back, so cancelling leaves Font untouched.
                    accepted = (((int)(this.TaskModalDialog(chooseFontPtr)) != 0));
                    if (((accepted)))
                    {
                        chooseFont = ((Elrevia.Vcl.CommDlg.tagCHOOSEFONT)(System.Runtime.InteropServices.Marshal.PtrToStructure(chooseFontPtr, typeof(Elrevia.Vcl.CommDlg.tagCHOOSEFONT))));
                        logFont = ((Elrevia.Vcl.Windows.tagLOGFONT)(System.Runtime.InteropServices.Marshal.PtrToStructure(logFontPtr, typeof(Elrevia.Vcl.Windows.tagLOGFONT))));
                        // A nonzero CompareText result between the old and new face names sets
                        // atr, so UpdateFont also takes the new charset.
                        if (((Elrevia.Vcl.Units.SysUtils.CompareText(faceName, logFont.lfFaceName) != 0)))
                        {
                            this.atr = true;
                        }
                        this.UpdateFont(logFont);
                        // Colour is copied only if the colour control was used; otherwise
                        // Font.Color stays as it was.
                        if (((this.ats)))
                        {
                            this.Font.Color = ((Elrevia.Vcl.Graphics.TColor)(((int)(chooseFont.rgbColors))));
                        }
                    }
                }
                finally
                {
                    // lpLogFont is zeroed before the CHOOSEFONT block is destroyed, so that
                    // teardown does not reach the LOGFONT buffer; the outer finally destroys that
                    // buffer separately.
                    System.Runtime.InteropServices.Marshal.WriteInt32(chooseFontPtr, ((int)(System.Runtime.InteropServices.Marshal.OffsetOf(typeof(Elrevia.Vcl.CommDlg.tagCHOOSEFONT), "lpLogFont"))), 0);
                    System.Runtime.InteropServices.Marshal.DestroyStructure(chooseFontPtr, typeof(Elrevia.Vcl.CommDlg.tagCHOOSEFONT));
                }
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.DestroyStructure(logFontPtr, typeof(Elrevia.Vcl.Windows.tagLOGFONT));
            }
            return ((bool)(accepted));
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class kd :
            Elrevia.Vcl.Dialogs.TCommonDialog.iw
        {
            
            /// <summary>
            /// Records TFontDialog's type handle and the shared parent, tying this object to
            /// TFontDialog.
            /// </summary>
            public kd()
            {
                this.FInstanceTypeHandle = typeof(TFontDialog).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Dialogs.TCommonDialog.iw.cnt;
            }
            
            /// <summary>
            /// Lets code holding this object through its base type create a TFontDialog for a given
            /// owner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TFontDialog(AOwner);
            }
            
            /// <summary>
            /// Stores a new kd in cpa, then runs TFontDialog's static constructor, which in turn
            /// initializes the Dialogs unit.
            /// </summary>
            static kd()
            {
                cpa = new TFontDialog.kd();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFontDialog).TypeHandle);
            }
        }
    }

    public partial class TPrinterSetupDialog : TCommonDialog
    {
        /// <summary>
        /// Execute sets the setup flag before PrintDlg is called here on the marshalled PD block.
        /// </summary>
        protected internal override Elrevia.Delphi.LongBool LaunchDialog(System.IntPtr DialogData)
        {
            return Elrevia.Vcl.CommDlg.Unit.PrintDlg(((System.IntPtr)(DialogData)));
        }

        public override bool Execute(uint ParentWnd)
        {
            Elrevia.Vcl.Dialogs.TRedirectorWindow redirector;
            bool accepted;
            Elrevia.Vcl.CommDlg.tagPD printDlg = new Elrevia.Vcl.CommDlg.tagPD();
            printDlg.lStructSize = ((uint)(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.CommDlg.tagPD)))
                        );
            printDlg.hInstance = (uint)Elrevia.Vcl.WinUtils.Unit.HInstance();
            // The current printer's handles come from the unit. The DEVMODE is copied, while the
            // DEVNAMES handle is passed as it is.
            int deviceMode = 0;
            int deviceNames = 0;
            Elrevia.Vcl.Dialogs.Unit.GetPrinterHandles(ref deviceMode, ref deviceNames);
            printDlg.hDevNames = (uint)deviceNames;
            printDlg.hDevMode = (uint)Elrevia.Vcl.Dialogs.Unit.CopyDevMode(deviceMode);
            // PD_ENABLESETUPHOOK | PD_PRINTSETUP
            printDlg.Flags = 8256u;
            // Setup messages go through the shared unit hook rather than an instance delegate, as
            // the font dialog uses.
            printDlg.lpfnSetupHook = Unit_CommDlgHookProc;
            // A new redirector window owns the dialog and keeps this component and the caller's
            // parent handle.
            Unit_DefaultParent = new Elrevia.Vcl.Dialogs.TRedirectorWindow(null);
            redirector = (Unit_DefaultParent as TRedirectorWindow);
            redirector.FCommonDialog = this;
            redirector.FParentWnd = ((int)(ParentWnd));
            printDlg.hWndOwner = Unit_DefaultParent.Handle;
            System.IntPtr printDlgPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.CommDlg.tagPD)));
            try
            {
                System.Runtime.InteropServices.Marshal.StructureToPtr(printDlg, printDlgPtr, false);
                // The structure is read back whether or not the user accepted, because the cancel
                // branch needs the handles it holds.
                accepted = (((int)(this.TaskModalDialog(printDlgPtr)) != 0));
                printDlg = ((Elrevia.Vcl.CommDlg.tagPD)(System.Runtime.InteropServices.Marshal.PtrToStructure(printDlgPtr, typeof(Elrevia.Vcl.CommDlg.tagPD)))
                    );
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.DestroyStructure(printDlgPtr, typeof(Elrevia.Vcl.CommDlg.tagPD));
            }
            // On success, the returned handles go to SetPrinterHandles.
            if (((accepted)))
            {
                Elrevia.Vcl.Dialogs.Unit.SetPrinterHandles((int)printDlg.hDevMode, (int)printDlg.hDevNames);
            }
            else
            {
                // On cancel, each nonzero handle in the structure is freed with GlobalFree and
                // zeroed.
                if (((((int)(printDlg.hDevMode)) != 0)))
                {
                    Elrevia.Vcl.Windows.Unit.GlobalFree(printDlg.hDevMode);
                    printDlg.hDevMode = 0;
                }
                if (((((int)(printDlg.hDevNames)) != 0)))
                {
                    Elrevia.Vcl.Windows.Unit.GlobalFree(printDlg.hDevNames);
                    printDlg.hDevNames = 0;
                }
            }
            return ((bool)(accepted));
        }
        
        /// <summary>
        /// Ensures the Dialogs unit's static state is initialized before any instance is used.
        /// </summary>
        static TPrinterSetupDialog()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
        }
        
        /// <summary>
        /// Adds no state of its own; all setup happens in Execute.
        /// </summary>
        public TPrinterSetupDialog(System.ComponentModel.Component AOwner) : 
                base(AOwner)
        {
            ;
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ke :
            Elrevia.Vcl.Dialogs.TCommonDialog.iw
        {
            
            /// <summary>
            /// Records TPrinterSetupDialog's type handle and the shared parent.
            /// </summary>
            public ke()
            {
                this.FInstanceTypeHandle = typeof(TPrinterSetupDialog).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Dialogs.TCommonDialog.iw.cnt;
            }
            
            /// <summary>
            /// Creates a TPrinterSetupDialog for the given owner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TPrinterSetupDialog(AOwner);
            }
            
            /// <summary>
            /// Stores a new ke in cpb, then runs TPrinterSetupDialog's static constructor.
            /// </summary>
            static ke()
            {
                cpb = new TPrinterSetupDialog.ke();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrinterSetupDialog).TypeHandle);
            }
        }
    }
    public partial class TPrintDialog : TCommonDialog
    {
        /// <summary>
        /// Stores the count and also writes it to the printer object, so setting Copies changes the
        /// printer at once, not only when Execute runs.
        /// </summary>
        internal void SetCopies(int Value)
        {
            this.e = Value;
            Elrevia.Vcl.Printers.Unit.Printer().Copies = Value;
        }

        /// <summary>
        /// Calls PrintDlg on the PD block that Execute marshals.
        /// </summary>
        protected internal override Elrevia.Delphi.LongBool LaunchDialog(System.IntPtr DialogData)
        {
            return Elrevia.Vcl.CommDlg.Unit.PrintDlg(((System.IntPtr)(DialogData)));
        }

        public override bool Execute(uint ParentWnd)
        {
            Elrevia.Vcl.CommDlg.tagPD printDlg = new Elrevia.Vcl.CommDlg.tagPD();
            printDlg.lStructSize = ((uint)(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.CommDlg.tagPD))));
            printDlg.hInstance = (uint)Elrevia.Vcl.WinUtils.Unit.HInstance();
            int deviceMode = 0;
            int deviceNames = 0;
            // The printer handles are fetched as in the setup dialog: the DEVMODE is copied, while
            // DEVNAMES is passed as it is.
            Elrevia.Vcl.Dialogs.Unit.GetPrinterHandles(ref deviceMode, ref deviceNames);
            printDlg.hDevNames = (uint)deviceNames;
            printDlg.hDevMode = (uint)Elrevia.Vcl.Dialogs.Unit.CopyDevMode(deviceMode);
            // PD_ENABLEPRINTHOOK | PD_ENABLESETUPHOOK
            printDlg.Flags = ((uint)(ce.a[(int)this.aty] | 12288));
            if (((this.atv)))
            {
                // PD_COLLATE
                printDlg.Flags |= 16u;
            }
            // Several options work in reverse: a missing poPrintToFile, poPageNums, poSelection or
            // poWarning adds the flag that hides or disables that feature. poDisablePrintToFile
            // and poHelp add their flags only when present.
            if (((TPrintDialogOptions.poPrintToFile & this.atw) == 0))
            {
                // PD_HIDEPRINTTOFILE
                printDlg.Flags |= 1048576u;
            }
            if (((TPrintDialogOptions.poPageNums & this.atw) == 0))
            {
                // PD_NOPAGENUMS
                printDlg.Flags |= 8u;
            }
            if (((TPrintDialogOptions.poSelection & this.atw) == 0))
            {
                // PD_NOSELECTION
                printDlg.Flags |= 4u;
            }
            if (((TPrintDialogOptions.poDisablePrintToFile & this.atw) != 0))
            {
                // PD_DISABLEPRINTTOFILE
                printDlg.Flags |= 524288u;
            }
            if (((this.atx)))
            {
                // PD_PRINTTOFILE
                printDlg.Flags |= 32u;
            }
            if (((TPrintDialogOptions.poHelp & this.atw) != 0))
            {
                // PD_SHOWHELP
                printDlg.Flags |= 2048u;
            }
            if (((TPrintDialogOptions.poWarning & this.atw) == 0))
            {
                // PD_NOWARNING
                printDlg.Flags |= 128u;
            }
            if (((this.Template != null) && (this.Template.Length > 0)))
            {
                // PD_ENABLEPRINTTEMPLATE
                printDlg.Flags |= 16384u;
                printDlg.lpPrintTemplateName = this.Template;
                if (((this.FTemplateModule != 0)))
                {
                    printDlg.hInstance = (uint)this.FTemplateModule;
                }
            }
            // Page values are narrowed to ushort, so values outside 0..65535 wrap; for example,
            // 70000 becomes 4464 and -1 becomes 65535.
            printDlg.nFromPage = ((ushort)(this.atu));
            printDlg.nToPage = ((ushort)(this.b));
            printDlg.nMinPage = ((ushort)(this.c));
            printDlg.nMaxPage = ((ushort)(this.d));
            // Both the print and the setup pages use the shared unit hook.
            printDlg.lpfnPrintHook = Unit_CommDlgHookProc;
            printDlg.lpfnSetupHook = Unit_CommDlgHookProc;
            Unit_DefaultParent = new Elrevia.Vcl.Dialogs.TRedirectorWindow(null);
            Elrevia.Vcl.Dialogs.TRedirectorWindow redirector = (Unit_DefaultParent as TRedirectorWindow);
            redirector.FCommonDialog = this;
            redirector.FParentWnd = ((int)(ParentWnd));
            printDlg.hWndOwner = Unit_DefaultParent.Handle;
            System.IntPtr printDlgPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.CommDlg.tagPD)));
            bool accepted;
            try
            {
                System.Runtime.InteropServices.Marshal.StructureToPtr(printDlg, printDlgPtr, false);
                // The structure is read back in both cases, so the cancel branch can free whatever
                // handles it now holds.
                accepted = (((int)(this.TaskModalDialog(printDlgPtr)) != 0));
                printDlg = ((Elrevia.Vcl.CommDlg.tagPD)(System.Runtime.InteropServices.Marshal.PtrToStructure(printDlgPtr, typeof(Elrevia.Vcl.CommDlg.tagPD)))
                    );
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.DestroyStructure(printDlgPtr, typeof(Elrevia.Vcl.CommDlg.tagPD));
            }
            // Collate and print-to-file are refreshed from the result flags. A set selection flag
            // wins over the page-numbers flag, and with neither flag set the range is all pages.
            if (((accepted)))
            {
                Elrevia.Vcl.Dialogs.Unit.SetPrinterHandles((int)printDlg.hDevMode, (int)printDlg.hDevNames);
                // PD_COLLATE
                this.atv = ((printDlg.Flags & 16u) != 0);
                // PD_PRINTTOFILE
                this.atx = ((printDlg.Flags & 32u) != 0);
                // PD_SELECTION
                if (((printDlg.Flags & 1u) != 0))
                {
                    this.aty = Elrevia.Vcl.Dialogs.TPrintRange.prSelection;
                }
                // PD_PAGENUMS
                else if (((printDlg.Flags & 2u) != 0))
                {
                    this.aty = Elrevia.Vcl.Dialogs.TPrintRange.prPageNums;
                }
                else
                {
                    this.aty = Elrevia.Vcl.Dialogs.TPrintRange.prAllPages;
                }
                this.atu = ((int)(printDlg.nFromPage));
                this.b = ((int)(printDlg.nToPage));
                // When the structure reports one copy, Copies is taken from the printer object
                // instead. Either way, the Copies setter writes the value back to the printer.
                if (((printDlg.nCopies == 1)))
                {
                    this.Copies = Elrevia.Vcl.Printers.Unit.Printer().Copies;
                }
                else
                {
                    this.Copies = ((int)(printDlg.nCopies));
                }
            }
            else
            {
                // On cancel, each nonzero handle returned in the structure is freed and zeroed.
                if (((((int)(printDlg.hDevMode)) != 0)))
                {
                    Elrevia.Vcl.Windows.Unit.GlobalFree(printDlg.hDevMode);
                    printDlg.hDevMode = 0;
                }
                if (((((int)(printDlg.hDevNames)) != 0)))
                {
                    Elrevia.Vcl.Windows.Unit.GlobalFree(printDlg.hDevNames);
                    printDlg.hDevNames = 0;
                }
            }
            return ((bool)(accepted));
        }
        
        /// <summary>
        /// Sent as the collate flag and replaced from the result flags when the user accepts.
        /// </summary>
        [System.ComponentModel.DefaultValue(((short)(0)))]
        [System.ComponentModel.Browsable(true)]
        public bool Collate
        {
            get
            {
                return this.atv;
            }
            set
            {
                this.atv = value;
            }
        }
        
        /// <summary>
        /// The setter goes through SetCopies, so it also updates the printer.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public int Copies
        {
            get
            {
                return this.e;
            }
            set
            {
                this.SetCopies(value);
            }
        }
        
        /// <summary>
        /// Narrowed to ushort for nFromPage and overwritten from it when the user accepts.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public int FromPage
        {
            get
            {
                return this.atu;
            }
            set
            {
                this.atu = value;
            }
        }
        
        /// <summary>
        /// Sent as nMinPage after narrowing to ushort.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public int MinPage
        {
            get
            {
                return this.c;
            }
            set
            {
                this.c = value;
            }
        }
        
        /// <summary>
        /// Sent as nMaxPage after narrowing to ushort.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public int MaxPage
        {
            get
            {
                return this.d;
            }
            set
            {
                this.d = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(0)))]
        public Elrevia.Vcl.Dialogs.TPrintDialogOptions Options
        {
            get
            {
                return this.atw;
            }
            set
            {
                this.atw = value;
            }
        }
        
        /// <summary>
        /// Requests the print-to-file flag and is replaced from the result flags on acceptance.
        /// </summary>
        [System.ComponentModel.DefaultValue(((short)(0)))]
        [System.ComponentModel.Browsable(true)]
        public bool PrintToFile
        {
            get
            {
                return this.atx;
            }
            set
            {
                this.atx = value;
            }
        }
        
        /// <summary>
        /// Selects the base flags in Execute and is replaced from the result flags on acceptance.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(0)))]
        public Elrevia.Vcl.Dialogs.TPrintRange PrintRange
        {
            get
            {
                return this.aty;
            }
            set
            {
                this.aty = value;
            }
        }
        
        /// <summary>
        /// Narrowed to ushort for nToPage and overwritten from it when the user accepts.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public int ToPage
        {
            get
            {
                return this.b;
            }
            set
            {
                this.b = value;
            }
        }
        
        /// <summary>
        /// Ensures the Dialogs unit's static state is initialized before any instance is used.
        /// </summary>
        static TPrintDialog()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
        }
        
        public TPrintDialog(System.ComponentModel.Component AOwner) : 
                base(AOwner)
        {
            ;
        }
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class kf :
            Elrevia.Vcl.Dialogs.TCommonDialog.iw
        {
            
            /// <summary>
            /// Records TPrintDialog's type handle and the shared parent.
            /// </summary>
            public kf()
            {
                this.FInstanceTypeHandle = typeof(TPrintDialog).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Dialogs.TCommonDialog.iw.cnt;
            }
            
            /// <summary>
            /// Creates a TPrintDialog for the given owner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TPrintDialog(AOwner);
            }
            
            /// <summary>
            /// Stores a new kf in cpc, then runs TPrintDialog's static constructor.
            /// </summary>
            static kf()
            {
                cpc = new TPrintDialog.kf();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintDialog).TypeHandle);
            }
        }
    }
}
