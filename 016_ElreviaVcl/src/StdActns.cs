/*
 * Standard help and file actions that a menu or toolbar can trigger. The help actions each send
 * one fixed command to Application.HelpCommand, some with a pointer to an unmanaged empty string
 * that is freed right after the call. THelpContextAction enables itself only while the focused
 * control has a nonzero help context. TFileAction reads and writes its file name through the
 * dialog held in FDialog, and TFileSaveAs builds on it with a save dialog and re-publishes
 * inherited properties and events. TFileOpenWith gets a file name, from its base dialog when
 * needed, and hands it to rundll32's OpenAs_RunDLL entry; every class's static constructor first
 * runs the type initializer of Elrevia.Vcl.Units.StdActns.
 */
namespace Elrevia.Vcl
{
    /// <summary>
    /// Help action that sends a fixed command with a zero argument; it overrides only
    /// ExecuteTarget, so enabling follows THelpAction.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdActns")]
    public class THelpContents : THelpAction
    {
        public override void ExecuteTarget(object Target)
        {
            // The Target argument is ignored; the same command goes out no matter which control
            // triggered the action.
            Elrevia.Vcl.Units.Forms.Application.HelpCommand(11, 0);
        }

        /// <summary>
        /// RunClassConstructor makes the runtime run the type initializer of
        /// Elrevia.Vcl.Units.StdActns if it has not run yet, so that unit's static state is ready
        /// before this class is first used; every class here repeats this line.
        /// </summary>
        static THelpContents()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdActns).TypeHandle);
        }

        public THelpContents(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    /// <summary>
    /// Help action that sends its command with a pointer to an empty string as the argument.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdActns")]
    public class THelpTopicSearch : THelpAction
    {
        public override void ExecuteTarget(object Target)
        {
            // StringToHGlobalAuto copies the empty string into unmanaged memory in the platform's
            // character width, so the help command receives a terminated native string rather than
            // a managed reference.
            System.IntPtr VKeyword = System.Runtime.InteropServices.Marshal.StringToHGlobalAuto("");

            try
            {
                // The pointer is cast to int because HelpCommand takes an int argument.
                Elrevia.Vcl.Units.Forms.Application.HelpCommand(0x0105, (int)VKeyword);
            }
            finally
            {
                // Freeing in finally releases the unmanaged buffer even when HelpCommand throws;
                // the pointer must not be used after this point.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(VKeyword);
            }
        }

        static THelpTopicSearch()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdActns).TypeHandle);
        }

        public THelpTopicSearch(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdActns")]
    public class THelpOnHelp : THelpAction
    {
        public override void ExecuteTarget(object Target)
        {
            // Same pattern as THelpTopicSearch: an empty unmanaged string whose address becomes
            // the command argument, released in the finally block below.
            System.IntPtr ptr = System.Runtime.InteropServices.Marshal.StringToHGlobalAuto("");

            try
            {
                Elrevia.Vcl.Units.Forms.Application.HelpCommand(4, (int)ptr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
            }
        }

        static THelpOnHelp()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdActns).TypeHandle);
        }

        public THelpOnHelp(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    /// <summary>
    /// Help action that asks for help on whichever control has focus, using that control's
    /// HelpContext number as the argument.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdActns")]
    public class THelpContextAction : THelpAction
    {
        public override void ExecuteTarget(object Target)
        {
            // Reads Screen.ActiveControl without the null tests that UpdateTarget makes, so this
            // path depends on Screen and a focused control being present; the HelpContext value is
            // cast to int for the call.
            Elrevia.Vcl.Units.Forms.Application.HelpCommand(1, (int)Elrevia.Vcl.Units.Forms.Screen.ActiveControl.HelpContext);
        }

        public override void UpdateTarget(object Target)
        {
            int hasContext;

            // The order of the tests matters: Screen is checked before ActiveControl, and
            // ActiveControl before HelpContext, so short-circuiting never dereferences null. For
            // example, with no focused control hasContext is 0 and Enabled becomes false.
            if (Elrevia.Vcl.Units.Forms.Screen == null || Elrevia.Vcl.Units.Forms.Screen.ActiveControl == null
              || Elrevia.Vcl.Units.Forms.Screen.ActiveControl.HelpContext == 0)
            {
                hasContext = 0;
            }
            else
            {
                hasContext = 1;
            }

            Enabled = hasContext != 0;
        }

        static THelpContextAction()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdActns).TypeHandle);
        }

        public THelpContextAction(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    /// <summary>
    /// Base for file actions whose dialog is an open dialog; FileName reads and writes straight
    /// through to the dialog in FDialog, so the action keeps no copy of the name itself.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdActns")]
    public class TFileAction : TCommonDialogAction
    {
        protected internal TOpenDialog GetDialog()
        {

            // The as cast yields null when FDialog is not a TOpenDialog, so GetDialog returns null
            // instead of throwing at this point.
            TOpenDialog result = (FDialog as TOpenDialog);
            return result;
        }
        [TFileName]
        protected internal string FileName
        {
            [return: TFileName]
            get
            {

                string result = GetFileName();
                return result;
            }
            [param: TFileName]
            [param: System.Runtime.InteropServices.In]
            set
            {

                SetFileName(value);
            }
        }

        /// <summary>
        /// The FileIOPermission attribute demands unrestricted file access from every caller on the
        /// stack before the name is read; SetFileName below makes the same demand before writing.
        /// </summary>
        [return: TFileName]
        [System.Security.Permissions.FileIOPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        internal string GetFileName()
        {

            string result = GetDialog().FileName;
            return result;
        }

        [System.Security.Permissions.FileIOPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        internal void SetFileName([TFileName]
      [System.Runtime.InteropServices.In] string Value)
        {

            GetDialog().FileName = Value;
        }

        static TFileAction()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdActns).TypeHandle);
        }

        public TFileAction(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    /// <summary>
    /// Action that picks a file, either FileName when it names an existing file or otherwise the
    /// file chosen through the base open dialog. It then asks the shell to show its Open With
    /// choice for that file and finally raises AfterOpen.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdActns")]
    public class TFileOpenWith : TFileOpen
    {
        // INTERNAL
        internal string FFileName;
        /// <summary>
        /// Holds a single handler, not a combined delegate; the AfterOpen add accessor overwrites
        /// it.
        /// </summary>
        internal TNotifyEvent FAfterOpen;

        /// <summary>
        /// This and the following new properties forward to the inherited member unchanged;
        /// redeclaring them with Browsable(true) lists them in the designer's property browser.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public new THelpContext HelpContext
        {
            get
            {

                THelpContext result = base.HelpContext;
                return result;
            }
            set
            {
                base.HelpContext = value;
            }
        }
        /// <summary>
        /// Unlike TFileAction.FileName, this name lives only in FFileName; ExecuteTarget overwrites
        /// it with the dialog's name whenever it falls back to the dialog.
        /// </summary>
        [TFileName]
        [System.ComponentModel.Browsable(true)]
        public string FileName
        {
            [return: TFileName]
            get
            {

                string result = FFileName;
                return result;
            }
            [param: TFileName]
            set
            {
                FFileName = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public new string HelpKeyword
        {
            get
            {

                string result = base.HelpKeyword;
                return result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.HelpKeyword = value;
            }
        }
        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public new THelpType HelpType
        {
            get
            {

                THelpType result = base.HelpType;
                return result;
            }
            set
            {
                base.HelpType = value;
            }
        }
        /// <summary>
        /// A LinkDemand checks unrestricted file access for the immediate caller when the call is
        /// linked, not on every call.
        /// </summary>
        [System.Security.Permissions.FileIOPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        public override void ExecuteTarget(object Target)
        {
            // A null, empty or non-existent name sends control to the inherited ExecuteTarget and
            // then copies the dialog's file name. An existing file skips the dialog and sets
            // FExecuteResult to true directly. For example, FileName "" takes the first branch.
            if (FFileName == null || FFileName.Length == 0 || !System.IO.File.Exists(FFileName))
            {
                base.ExecuteTarget(Target);
                // The dialog's name is copied whatever FExecuteResult ended up as, so FFileName
                // can change even when the launch block below is skipped.
                FFileName = Dialog.FileName;
            }
            else
                FExecuteResult = true;

            // Only when FExecuteResult is true is the shell called: rundll32.exe is started with
            // the "open" verb and an argument built by Format with %s. For example, FFileName
            // report.txt gives the argument shell32.dll,OpenAs_RunDLL report.txt.
            if (FExecuteResult)
            {
                Elrevia.Vcl.Units.ShellAPI.ShellExecute(System.IntPtr.Zero, "open", "rundll32.exe",
                  Elrevia.Vcl.Units.SysUtils.Format("shell32.dll,OpenAs_RunDLL %s", new object[] { FFileName }),
                  System.IntPtr.Zero, 5);
            }
            // AfterOpen is raised after the launch block whether or not the shell was started; the
            // null check means no handler results in no call.
            if (FAfterOpen != null)
                FAfterOpen((object)this);
        }
        /// <summary>
        /// Forwards handler registration to the inherited BeforeExecute; Synchronized takes a lock
        /// on this instance for each add or remove.
        /// </summary>
        public event TNotifyEvent BeforeExecute
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {

                base.BeforeExecute += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {

                base.BeforeExecute -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_BeforeExecute()
        {

            TNotifyEvent result = base.get_BeforeExecute();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_BeforeExecute(TNotifyEvent Value)
        {

            base.set_BeforeExecute(Value);
        }

        /// <summary>
        /// AfterOpen keeps one handler only: add replaces whatever set_AfterOpen stored, and remove
        /// clears the field only when the given delegate equals the stored one. Removing a handler
        /// that has already been replaced therefore does nothing.
        /// </summary>
        public event TNotifyEvent AfterOpen
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {

                set_AfterOpen(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_AfterOpen() == value)
                    set_AfterOpen(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_AfterOpen()
        {

            TNotifyEvent result = FAfterOpen;
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_AfterOpen(TNotifyEvent Value)
        {
            FAfterOpen = Value;
        }
        /// <summary>
        /// OnUpdate and its get_/set_ pair forward to the inherited members in the same way as
        /// BeforeExecute, each under a lock on this instance.
        /// </summary>
        public event TNotifyEvent OnUpdate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {

                base.OnUpdate += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {

                base.OnUpdate -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnUpdate()
        {

            TNotifyEvent result = base.get_OnUpdate();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnUpdate(TNotifyEvent Value)
        {

            base.set_OnUpdate(Value);
        }

        static TFileOpenWith()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdActns).TypeHandle);
        }

        public TFileOpenWith(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    /// <summary>
    /// Save-as action: GetDialogClass reports TSaveDialog.xv.beq as the dialog class and the
    /// constructor names the dialog. The remaining members re-publish inherited properties and
    /// events for the designer.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdActns")]
    public class TFileSaveAs : TFileAction
    {
        /// <summary>
        /// Same as GetDialog but cast to TSaveDialog; returns null when FDialog holds another
        /// dialog type.
        /// </summary>
        internal TSaveDialog GetSaveDialog()
        {

            TSaveDialog result = (FDialog as TSaveDialog);
            return result;
        }
        protected internal override Elrevia.Vcl.TCommonDialog.tq GetDialogClass()
        {

            Elrevia.Vcl.TCommonDialog.tq result = TSaveDialog.xv.beq;
            return result;
        }

        public TFileSaveAs(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // FDialog is used only after base(AOwner) returns, so this relies on the base
            // constructor having assigned it; a null FDialog would throw here.
            FDialog.Name = "SaveDialog";
        }
        [System.ComponentModel.Browsable(true)]
        public string Caption
        {
            get
            {

                string result = base.Caption;
                return result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {

                base.Caption = value;
            }
        }
        /// <summary>
        /// Dialog has no setter and comes from GetSaveDialog, so it is null whenever FDialog is not
        /// a TSaveDialog.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TSaveDialog Dialog
        {
            get
            {

                TSaveDialog result = GetSaveDialog();
                return result;
            }
        }
        [System.ComponentModel.DefaultValue((short)-1)]
        [System.ComponentModel.Browsable(true)]
        public new bool Enabled
        {
            get
            {

                bool result = base.Enabled;
                return result;
            }
            set
            {

                base.Enabled = value;
            }
        }
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public new THelpContext HelpContext
        {
            get
            {

                THelpContext result = base.HelpContext;
                return result;
            }
            set
            {
                base.HelpContext = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public string Hint
        {
            get
            {

                string result = base.Hint;
                return result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {

                base.Hint = value;
            }
        }
        [TImageIndex]
        [System.ComponentModel.DefaultValue(-1)]
        [System.ComponentModel.Browsable(true)]
        public new int ImageIndex
        {
            [return: TImageIndex]
            get
            {

                int result = base.ImageIndex;
                return result;
            }
            [param: TImageIndex]
            set
            {

                base.ImageIndex = value;
            }
        }
        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public new TShortCut ShortCut
        {
            get
            {

                TShortCut result = base.ShortCut;
                return result;
            }
            set
            {
                base.ShortCut = value;
            }
        }
        /// <summary>
        /// SecondaryShortCuts is exposed as an explicit SpecialName accessor pair.
        /// stored_SecondaryShortCuts passes on the base's answer about whether the list should be
        /// saved.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public TShortCutList get_SecondaryShortCuts()
        {

            TShortCutList result = base.SecondaryShortCuts;
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_SecondaryShortCuts([System.Runtime.InteropServices.In] TShortCutList Value)
        {

            base.SecondaryShortCuts = Value;
        }

        public bool stored_SecondaryShortCuts()
        {

            bool result = base.stored_SecondaryShortCuts();
            return result;
        }
        [System.ComponentModel.DefaultValue((short)-1)]
        [System.ComponentModel.Browsable(true)]
        public new bool Visible
        {
            get
            {

                bool result = base.Visible;
                return result;
            }
            set
            {

                base.Visible = value;
            }
        }
        /// <summary>
        /// Each new event and get_/set_ pair that follows forwards to the inherited member of the
        /// same name, and every accessor is Synchronized on this instance.
        /// </summary>
        public new event TNotifyEvent BeforeExecute
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {

                base.BeforeExecute += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {

                base.BeforeExecute -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_BeforeExecute()
        {

            TNotifyEvent result = base.get_BeforeExecute();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_BeforeExecute(TNotifyEvent Value)
        {

            base.set_BeforeExecute(Value);
        }
        public new event TNotifyEvent OnAccept
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {

                base.OnAccept += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {

                base.OnAccept -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnAccept()
        {

            TNotifyEvent result = base.get_OnAccept();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnAccept(TNotifyEvent Value)
        {

            base.set_OnAccept(Value);
        }
        public new event TNotifyEvent OnCancel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {

                base.OnCancel += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {

                base.OnCancel -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnCancel()
        {

            TNotifyEvent result = base.get_OnCancel();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCancel(TNotifyEvent Value)
        {

            base.set_OnCancel(Value);
        }
        public new event THintEvent OnHint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {

                base.OnHint += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {

                base.OnHint -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public THintEvent get_OnHint()
        {

            THintEvent result = base.get_OnHint();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnHint(THintEvent Value)
        {

            base.set_OnHint(Value);
        }

        /// <summary>
        /// TFileSaveAs declares no OnUpdate event of its own, only these two accessor methods that
        /// forward to the base.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnUpdate()
        {

            TNotifyEvent result = base.get_OnUpdate();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnUpdate(TNotifyEvent Value)
        {
            base.set_OnUpdate(Value);
        }

        static TFileSaveAs()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdActns).TypeHandle);
        }
    }
}
