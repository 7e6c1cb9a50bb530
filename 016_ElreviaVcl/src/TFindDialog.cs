/*
 * Wraps the Windows modeless Find common dialog. Execute builds a FINDREPLACE structure in
 * unmanaged memory from the stored options, texts and template, picks an owner window, and passes
 * the structure to LaunchDialog, which a subclass can override to show a different dialog. On
 * WM_INITDIALOG the hook moves the window to the stored position and swaps its window procedure
 * for FindReplaceWndProc. That procedure tracks Application.DialogHandle and, on WM_NCDESTROY,
 * copies the edited texts back and frees the buffers. While a resources object holds a nonzero
 * window handle, position changes move the live window and a repeated Execute only raises it.
 * Dispose closes a still-open window and frees whatever is left.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using static Elrevia.Vcl.Units.CommDlg;
using static Elrevia.Vcl.Units.Forms;
using static Elrevia.Vcl.Units.Messages;
using static Elrevia.Vcl.Units.Types;
using static Elrevia.Vcl.Units.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Class TFindDialog
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Dialogs")]
    public partial class TFindDialog : TCommonDialog
    {
        static TFindDialog()
        {
            // Forces the Dialogs unit's static constructor to run first, so tables this class
            // reads, such as FindOptions, are filled before any dialog is built.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
            // The registered message id is stored once for the type and shared by every instance;
            // the Find and Replace dialogs send this registered message to their owner window when
            // the user acts.
            FFindMsg = RegisterWindowMessage("commdlg_FindReplace");
        }

        /// <summary>
        /// Constructor TFindDialog
        /// </summary>
        public TFindDialog(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            // By default only the downward search option is set, which matches the DefaultValue of
            // 1 on Options.
            FOptions = TFindOptions.frDown;
            // -1 in both coordinates means no position was chosen, so the hook leaves the window
            // where the system placed it.
            FPosition.X = -1;
            FPosition.Y = -1;
            FFindText = "";
            FReplaceText = "";
            // Keeping the delegates in fields keeps them alive for as long as native code may call
            // them; a delegate reclaimed by the garbage collector would leave the dialog calling a
            // dangling pointer.
            FFRDH = new TFNCommDlgHook(this.FindReplaceDialogHook);
            FFRWP = new TFNWndProc(this.FindReplaceWndProc);
        }

        /// <summary>
        /// Destructor TFindDialog
        /// </summary>
        public override void Dispose()
        {
            // Disposed_ makes a second Dispose call do nothing.
            if (!Disposed_)
            {
                if ((FResources != null) && (FResources.FFindHandle != 0))
                {
                    // SendMessage is synchronous, so the window may be torn down before it
                    // returns. If that runs the WM_NCDESTROY branch of FindReplaceWndProc,
                    // FResources is freed and set to null, which is why it is tested again.
                    SendMessage(FResources.FFindHandle, WM_CLOSE, 0, 0);
                    if (FResources != null)
                    {
                        FResources.FFindHandle = 0;
                    }
                }
                // Releases whatever window teardown did not: the two text buffers, the structure
                // and the object instance.
                if (FResources != null)
                {
                    if (FResources.FFindReplacePtr != IntPtr.Zero)
                    {
                        tagFINDREPLACE tagFINDREPLACE;
                        // Only the structure pointer is kept, so the structure is read back to
                        // reach the text buffer pointers stored inside it.
                        tagFINDREPLACE = (tagFINDREPLACE)Marshal.PtrToStructure(FResources.FFindReplacePtr, typeof(tagFINDREPLACE));
                        if (tagFINDREPLACE.lpstrFindWhat != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(tagFINDREPLACE.lpstrFindWhat);
                        }
                        if (tagFINDREPLACE.lpstrReplaceWith != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(tagFINDREPLACE.lpstrReplaceWith);
                        }
                        Marshal.FreeHGlobal(FResources.FFindReplacePtr);
                        FResources.FFindReplacePtr = IntPtr.Zero;
                    }
                    if (FResources.FObjectInstance != null)
                    {
                        WinUtils.FreeObjectInstance(FResources.FObjectInstance);
                        FResources.FObjectInstance = null;
                        FObjectInstance = null;
                    }
                    GC.SuppressFinalize(FResources);
                    object tmpfResources = FResources;
                    // FreeAndNil works on an object reference, so FResources goes through a
                    // temporary and the null it leaves is written back.
                    SysUtils.FreeAndNil(ref tmpfResources);
                    FResources = (TFindDlgResources)tmpfResources;
                }
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Property GetFindText
        /// </summary>
        internal string GetFindText()
        {
            string Result;

            Result = FFindText;
            return Result;
        }

        /// <summary>
        /// Property GetLeft
        /// </summary>
        internal int GetLeft()
        {
            int Result;

            // Reading through Position returns the live window's left edge while the dialog is
            // open, not the stored value.
            Result = Position.X;
            return Result;
        }

        /// <summary>
        /// Property GetPosition
        /// </summary>
        internal TPoint GetPosition()
        {
            TPoint Result;

            Result = FPosition;
            // While a window exists its on-screen rectangle wins, so a move made by the user is
            // reported; FPosition itself is not updated.
            if ((FResources != null) && (FResources.FFindHandle != 0))
            {
                GetWindowRect(FResources.FFindHandle, out TRect R);
                Result = R.TopLeft;
            }
            return Result;
        }

        /// <summary>
        /// Property GetReplaceText
        /// </summary>
        internal string GetReplaceText()
        {
            string Result;

            Result = FReplaceText;
            return Result;
        }

        /// <summary>
        /// Property GetTop
        /// </summary>
        internal int GetTop()
        {
            int Result;

            Result = Position.Y;
            return Result;
        }

        /// <summary>
        /// Hook procedure that positions the dialog and subclasses its window
        /// </summary>
        public uint FindReplaceDialogHook([HWND] uint Wnd, uint Msg, int WParam, int LParam)
        {
            uint Result;

            // The base DialogHook runs first for every message, and its result is replaced only
            // for WM_INITDIALOG.
            Result = DialogHook(Wnd, Msg, WParam, LParam);
            if (Msg == WM_INITDIALOG)
            {
                // Setting either coordinate is enough to move the window, and the other value is
                // passed as it stands. For example, Left 100 with Top -1 moves the window to (100,
                // -1).
                if ((Left != -1) || (Top != -1))
                {
                    SetWindowPos(Wnd, 0, Left, Top, 0, 0, SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE);
                }
                // Subclasses the dialog window. The previous procedure is saved in FOldWindowLong
                // so that FindReplaceWndProc can forward every message to it.
                FOldWindowLong = SetWindowLong(Wnd, GWL_WNDPROC, FFRWP);
                // A nonzero result from WM_INITDIALOG lets the dialog set the default keyboard
                // focus itself.
                Result = 1;
            }
            return Result;
        }

        /// <summary>
        /// Window procedure of the subclassed dialog window
        /// </summary>
        public int FindReplaceWndProc([HWND] uint Wnd, uint Msg, int WParam, int LParam)
        {
            int Result;

            // Only three messages get extra handling. WM_NCDESTROY returns early, and every other
            // message reaches the forwarding call at the end.
            switch (Msg)
            {
                // Releases Application.DialogHandle only if it still points at this window, so
                // another dialog's claim is left alone.
                case WM_DESTROY:
                {
                    if (Application.DialogHandle == Wnd)
                    {
                        Application.DialogHandle = 0;
                    }
                    break;
                }
                case WM_NCACTIVATE:
                {
                    // A nonzero WParam means the window is becoming active. The window claims the
                    // handle only when no dialog holds it, and on deactivation it gives the handle
                    // up only if it is the holder.
                    if (WParam != 0)
                    {
                        if (Application.DialogHandle == 0)
                        {
                            Application.DialogHandle = Wnd;
                        }
                    }
                    else
                    {
                        if (Application.DialogHandle == Wnd)
                        {
                            Application.DialogHandle = 0;
                        }
                    }
                    break;
                }
                case WM_NCDESTROY:
                {
                    // The saved procedure handles the final message before the resources it may
                    // still touch are freed, and its result is returned.
                    Result = CallWindowProc(FOldWindowLong, Wnd, Msg, WParam, LParam);
                    // WM_NCDESTROY is the last message a window receives, so all per-window state
                    // is reset here and the next Execute creates a new window.
                    FResources.FFindHandle = 0;
                    FOldWindowLong = IntPtr.Zero;
                    if (FResources.FObjectInstance != null)
                    {
                        WinUtils.FreeObjectInstance(FResources.FObjectInstance);
                        FResources.FObjectInstance = null;
                        FObjectInstance = null;
                    }
                    if (FResources.FFindReplacePtr != IntPtr.Zero)
                    {
                        tagFINDREPLACE tagFINDREPLACE;
                        tagFINDREPLACE = (tagFINDREPLACE)Marshal.PtrToStructure(FResources.FFindReplacePtr, typeof(tagFINDREPLACE));
                        if (tagFINDREPLACE.lpstrFindWhat != IntPtr.Zero)
                        {
                            // Copies whatever the user left in the edit box into FindText before
                            // freeing the buffer, so the text survives for the next Execute.
                            FindText = Marshal.PtrToStringAuto(tagFINDREPLACE.lpstrFindWhat);
                            Marshal.FreeHGlobal(tagFINDREPLACE.lpstrFindWhat);
                        }
                        if (tagFINDREPLACE.lpstrReplaceWith != IntPtr.Zero)
                        {
                            ReplaceText = Marshal.PtrToStringAuto(tagFINDREPLACE.lpstrReplaceWith);
                            Marshal.FreeHGlobal(tagFINDREPLACE.lpstrReplaceWith);
                        }
                        Marshal.FreeHGlobal(FResources.FFindReplacePtr);
                        FResources.FFindReplacePtr = IntPtr.Zero;
                    }
                    // FResources is freed and nulled here, and Execute creates a new one the next
                    // time it runs.
                    GC.SuppressFinalize(FResources);
                    object tmpfResources = FResources;
                    SysUtils.FreeAndNil(ref tmpfResources);
                    FResources = (TFindDlgResources)tmpfResources;
                    return Result;
                }
            }
            // Reached by all messages except WM_NCDESTROY, including WM_DESTROY and WM_NCACTIVATE
            // after their bookkeeping, so the dialog's own behaviour is kept.
            Result = CallWindowProc(FOldWindowLong, Wnd, Msg, WParam, LParam);
            return Result;
        }

        /// <summary>
        /// Property SetFindText
        /// </summary>
        internal void SetFindText(in string Value)
        {
            // Only stores the text; an open window's edit box is not updated. Execute copies the
            // stored text into the dialog buffer.
            FFindText = Value;
        }

        /// <summary>
        /// Property SetLeft
        /// </summary>
        internal void SetLeft(int Value)
        {
            // Keeps the current Top and routes the change through SetPosition, so a live window
            // moves as well.
            SetPosition(Point(Value, Top));
        }

        /// <summary>
        /// Property SetPosition
        /// </summary>
        internal void SetPosition(in TPoint Value)
        {
            // The comparison is against the stored FPosition, not the live window. If the user
            // dragged the window, setting the old stored value does nothing.
            if ((FPosition.X != Value.X) || (FPosition.Y != Value.Y))
            {
                FPosition = Value;
                if ((FResources != null) && (FResources.FFindHandle != 0))
                {
                    // Moves an open window without resizing it, changing its z-order or activating
                    // it.
                    SetWindowPos(FResources.FFindHandle, 0, Value.X, Value.Y, 0, 0, SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE);
                }
            }
        }

        /// <summary>
        /// Property SetReplaceText
        /// </summary>
        internal void SetReplaceText(in string Value)
        {
            FReplaceText = Value;
        }

        /// <summary>
        /// Property SetTop
        /// </summary>
        internal void SetTop(int Value)
        {
            // Keeps the current Left and routes the change through SetPosition.
            SetPosition(Point(Left, Value));
        }

        /// <summary>
        /// Property ReplaceText
        /// </summary>
        internal string ReplaceText
        {
            get
            {
                string Result;

                Result = GetReplaceText();
                return Result;
            }
            set
            {
                SetReplaceText(value);
            }
        }

        /// <summary>
        /// Class method CloseDialog
        /// </summary>
        public void CloseDialog()
        {
            if ((FResources != null) && (FResources.FFindHandle != 0))
            {
                // PostMessage only queues the close, so the window and FResources still exist when
                // this returns. Cleanup happens later in FindReplaceWndProc.
                PostMessage(FResources.FFindHandle, WM_CLOSE, 0, 0);
            }
        }

        /// <summary>
        /// Method Execute
        /// </summary>
        public override bool Execute([HWND] uint ParentWnd)
        {
            bool Result;

            TFNWndEnumProc P;
            TFindOption I;
            tagFINDREPLACE tagFINDREPLACE;
            fb Redirector;
            IntPtr IID;
            // Resources are created lazily, because both Dispose and WM_NCDESTROY free them and
            // set them to null.
            if (FResources == null)
            {
                FResources = new TFindDlgResources();
            }
            // With a window already open, no second dialog is created; the existing one is raised
            // and true is returned.
            if (FResources.FFindHandle != 0)
            {
                BringWindowToTop(FResources.FFindHandle);
                Result = true;
            }
            else
            {
                if (FResources.FObjectInstance == null)
                {
                    // Creates a callable window-procedure instance for MainWndProc and shares it
                    // with the base class through FObjectInstance.
                    FResources.FObjectInstance = WinUtils.MakeObjectInstance(this.MainWndProc);
                    FObjectInstance = FResources.FObjectInstance;
                }
                tagFINDREPLACE = new tagFINDREPLACE();
                tagFINDREPLACE.lStructSize = (uint)Marshal.SizeOf(typeof(tagFINDREPLACE));
                tagFINDREPLACE.hInstance = WinUtils.HInstance();
                tagFINDREPLACE.lCustData = 0;
                // The hook is what lets FindReplaceDialogHook see WM_INITDIALOG and subclass the
                // window.
                tagFINDREPLACE.lpfnHook = FFRDH;
                // A new fb instance is made for each launch, linked back to this dialog, and its
                // Handle becomes the dialog's owner.
                FRedirector = new fb(null);
                Redirector = (fb)FRedirector;
                Redirector.FCommonDialog = this;
                P = Dialogs.GetTopWindow;
                // A 4-byte unmanaged cell carries FFormHandle into the thread-window enumeration
                // through its integer parameter, and whatever the callback leaves there is read
                // back.
                IID = Marshal.AllocHGlobal(4);
                try
                {
                    Marshal.WriteInt32(IID, Redirector.FFormHandle);
                    EnumThreadWindows(GetCurrentThreadId(), P, (int)IID);
                    Redirector.FFormHandle = Marshal.ReadInt32(IID);
                }
                finally
                {
                    // Freed in finally, so the cell is released even if the enumeration throws.
                    Marshal.FreeHGlobal(IID);
                }
                tagFINDREPLACE.hWndOwner = FRedirector.Handle;
                tagFINDREPLACE.Flags = FR_ENABLEHOOK;
                // Walks each option from frDown up to FindOptions.Length - 1, adding the table's
                // flag for each bit set in FOptions. For the default FOptions of 1, only bit 0 is
                // set, so only FindOptions[0] joins FR_ENABLEHOOK.
                I = TFindOption.frDown;
                do
                {
                    if (((int)FOptions & (1 << (int)I)) != 0)
                    {
                        tagFINDREPLACE.Flags = (uint)(tagFINDREPLACE.Flags | Dialogs.FindOptions[(int)I]);
                    }
                    I = (TFindOption)((byte)I + 1);
                } while ((int)I != Dialogs.FindOptions.Length);
                // A template is used only when it is non-empty. A nonzero FTemplateModule then
                // replaces the application instance as the module the template is loaded from.
                if ((Template != null) && (Template.Length > 0))
                {
                    tagFINDREPLACE.Flags = (uint)(tagFINDREPLACE.Flags | FR_ENABLETEMPLATE);
                    tagFINDREPLACE.lpTemplateName = Template;
                    if (FTemplateModule != 0)
                    {
                        tagFINDREPLACE.hInstance = FTemplateModule;
                    }
                }
                // Both buffers are 512 bytes, and the same size is reported to the dialog as the
                // capacity of each edit buffer.
                tagFINDREPLACE.wFindWhatLen = 512;
                tagFINDREPLACE.wReplaceWithLen = tagFINDREPLACE.wFindWhatLen;
                tagFINDREPLACE.lpstrFindWhat = Marshal.AllocHGlobal((int)tagFINDREPLACE.wFindWhatLen);
                // If writing the replace text fails, its buffer is freed and the error is rethrown
                // to the outer handler, which frees the find buffer too. A failure here therefore
                // leaves neither buffer allocated.
                try
                {
                    Dialogs.WriteStringToPtr(tagFINDREPLACE.lpstrFindWhat, FFindText);
                    tagFINDREPLACE.lpstrReplaceWith = Marshal.AllocHGlobal((int)tagFINDREPLACE.wReplaceWithLen);
                    try
                    {
                        Dialogs.WriteStringToPtr(tagFINDREPLACE.lpstrReplaceWith, FReplaceText);
                    }
                    catch (Exception __exception)
                    {
                        // Unwraps a non-Exception throw and records it as the current exception
                        // before rethrowing.
                        object E = __exception is RuntimeWrappedException ? ((RuntimeWrappedException)__exception).WrappedException : __exception;
                        Elrevia.Delphi.Units.System.CurrentException = E;
                        Marshal.FreeHGlobal(tagFINDREPLACE.lpstrReplaceWith);
                        tagFINDREPLACE.lpstrReplaceWith = IntPtr.Zero;
                        throw;
                    }
                }
                catch (Exception __exception)
                {
                    object E = __exception is RuntimeWrappedException ? ((RuntimeWrappedException)__exception).WrappedException : __exception;
                    Elrevia.Delphi.Units.System.CurrentException = E;
                    Marshal.FreeHGlobal(tagFINDREPLACE.lpstrFindWhat);
                    tagFINDREPLACE.lpstrFindWhat = IntPtr.Zero;
                    throw;
                }
                // The structure is copied into memory owned by FResources because the modeless
                // dialog keeps using it after Execute returns. It is freed on WM_NCDESTROY or in
                // Dispose.
                FResources.FFindReplacePtr = Marshal.AllocHGlobal((int)tagFINDREPLACE.lStructSize);
                try
                {
                    Marshal.StructureToPtr(tagFINDREPLACE, FResources.FFindReplacePtr, false);
                    // The modeless dialog returns at once, so true only means a window was
                    // created, not that a search took place.
                    Result = (int)LaunchDialog(FResources.FFindReplacePtr) != 0;
                }
                catch (Exception __exception)
                {
                    object E = __exception is RuntimeWrappedException ? ((RuntimeWrappedException)__exception).WrappedException : __exception;
                    Elrevia.Delphi.Units.System.CurrentException = E;
                    // On failure the text buffers and the structure are freed and the pointer is
                    // reset, so Dispose will not free them a second time.
                    if (FResources.FFindReplacePtr != IntPtr.Zero)
                    {
                        if (tagFINDREPLACE.lpstrFindWhat != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(tagFINDREPLACE.lpstrFindWhat);
                        }
                        if (tagFINDREPLACE.lpstrReplaceWith != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(tagFINDREPLACE.lpstrReplaceWith);
                        }
                        Marshal.FreeHGlobal(FResources.FFindReplacePtr);
                        FResources.FFindReplacePtr = IntPtr.Zero;
                    }
                    throw;
                }
            }
            return Result;
        }

        /// <summary>
        /// Class method LaunchDialog
        /// </summary>
        protected internal override LongBool LaunchDialog(IntPtr DialogData)
        {
            LongBool Result;

            // Without resources no window is created and false is returned.
            if (FResources != null)
            {
                // CommDlg.FindText returns the new modeless window's handle, or 0 if creation
                // failed; -1 is the LongBool true value.
                FResources.FFindHandle = CommDlg.FindText(DialogData);
                Result = (LongBool)(FResources.FFindHandle != 0 ? -1 : 0);
            }
            else
            {
                Result = (LongBool)0;
            }
            return Result;
        }

        /// <summary>
        /// Property Left
        /// </summary>
        [Browsable(false)]
        public int Left
        {
            get
            {
                int Result;

                Result = GetLeft();
                return Result;
            }
            set
            {
                SetLeft(value);
            }
        }

        /// <summary>
        /// Property Position
        /// </summary>
        [Browsable(false)]
        public TPoint Position
        {
            get
            {
                TPoint Result;

                Result = GetPosition();
                return Result;
            }
            set
            {
                SetPosition(value);
            }
        }

        /// <summary>
        /// Property Top
        /// </summary>
        [Browsable(false)]
        public int Top
        {
            get
            {
                int Result;

                Result = GetTop();
                return Result;
            }
            set
            {
                SetTop(value);
            }
        }

        /// <summary>
        /// Property FindText
        /// </summary>
        [Browsable(true)]
        public string FindText
        {
            get
            {
                string Result;

                Result = GetFindText();
                return Result;
            }
            set
            {
                SetFindText(value);
            }
        }

        /// <summary>
        /// Property Options
        /// </summary>
        [DefaultValue((short)1)]
        [Browsable(true)]
        public TFindOptions Options
        {
            get
            {
                TFindOptions Result;

                Result = FOptions;
                return Result;
            }
            set
            {
                // Only stored; the new options take effect the next time Execute builds the
                // structure.
                FOptions = value;
            }
        }

        /// <summary>
        /// Property GetOnFind
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnFind()
        {
            TNotifyEvent Result;

            Result = FOnFind;
            return Result;
        }

        /// <summary>
        /// Property SetOnFind
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFind(TNotifyEvent Value)
        {
            FOnFind = Value;
        }

        /// <summary>
        /// Event Find
        /// </summary>
        public event TNotifyEvent OnFind
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Adding stores the handler in place of the previous one rather than combining
                // them, so the event holds at most one handler.
                set_OnFind(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing clears the event only when the given delegate is the one stored; any
                // other delegate is ignored.
                if (object.ReferenceEquals(get_OnFind(), value))
                {
                    set_OnFind(null);
                }
            }
        }

        /// <summary>
        /// Class method Find
        /// </summary>
        protected internal virtual void Find()
        {
            // Does nothing when no handler is set.
            if (FOnFind != null)
            {
                FOnFind(this);
            }
        }

        /// <summary>
        /// Event Replace
        /// </summary>
        [Browsable(false)]
        internal event TNotifyEvent OnReplace
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Like OnFind, adding a handler replaces the stored one rather than combining with
                // it.
                set_OnReplace(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(get_OnReplace(), value))
                {
                    set_OnReplace(null);
                }
            }
        }

        /// <summary>
        /// Class method Replace
        /// </summary>
        protected internal virtual void Replace()
        {
            // Does nothing when no handler is set.
            if (FOnReplace != null)
            {
                FOnReplace(this);
            }
        }

        /// <summary>
        /// Property GetOnReplace
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal TNotifyEvent get_OnReplace()
        {
            TNotifyEvent Result;

            Result = FOnReplace;
            return Result;
        }

        /// <summary>
        /// Property SetOnReplace
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal void set_OnReplace(TNotifyEvent Value)
        {
            FOnReplace = Value;
        }
    }
}
