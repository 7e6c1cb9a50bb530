/*
 * Lets the IDE's embedded designer host VCL design roots. TNativeVCLForm adopts a window created
 * outside VCL through an interop control. It takes over that handle, subclasses its window
 * procedure and sends unhandled messages back to the previous procedure; on teardown it restores
 * the procedure and gives the handle back. Forms built from an interop control are registered in
 * the shared TNativeVCLFormList held in Unit.aiy. The custom modules for forms, data modules, IDE
 * source modules and win controls each read the "EmbeddedDesigner" environment option; when it is
 * on, they place the root inside a TFormContainerForm and hand back a TFormHostWrapper as the
 * IHostForm, which releases the form through a free notification.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Design.VclFormContainer
{
    /// <summary>
    /// A VCL form that wraps an existing native window instead of creating its own when it is built
    /// from an interop control; built with the owner constructor, it has no interop control and
    /// falls back to the base form's window handling.
    /// </summary>
    internal class TNativeVCLForm : Elrevia.Vcl.Forms.TCustomForm
    {
        /// <summary>
        /// Supplies the window handle, parent form handle, unique ID and shortcut decisions; when
        /// null, the handle and shortcut methods fall back to the base form.
        /// </summary>
        internal Elrevia.Vcl.Design.Interop.IInteropNativeVCLWinControl FInteropControl;
        /// <summary>
        /// Set once the default handler has run for the current message; WndProc clears it before
        /// each dispatch, so DefaultHandler runs at most once per message.
        /// </summary>
        internal bool FHandled;
        /// <summary>
        /// Window procedure that was installed before this form subclassed the window; zero until
        /// CreateWindowHandle adopts a window, and zero again after Destroy.
        /// </summary>
        internal nint FOldWndProc;
        /// <summary>
        /// True while CreateWindowHandle is working; it blocks re-entry there and keeps
        /// DestroyWindowHandle from undoing the subclassing in the meantime.
        /// </summary>
        internal bool FInCreateHandle;
        /// <summary>
        /// DefWndProc as it was before CreateWindowHandle replaced it with CallOldWndProc;
        /// DestroyWindowHandle puts it back.
        /// </summary>
        internal Elrevia.Vcl.Windows.TFNWndProc FOldDefWndProc;

        /// <summary>
        /// Installed as DefWndProc: passes the message together with the saved previous window
        /// procedure to Unit.a and returns that result, or 0 when no procedure was saved.
        /// </summary>
        internal int CallOldWndProc(uint AWnd, uint AMsg, int AWParam, int ALParam)
        {
            // A zero FOldWndProc means the window has not been subclassed yet, so there is no
            // earlier procedure to hand the message to.
            if (FOldWndProc != System.IntPtr.Zero)
                return Elrevia.Vcl.Design.VclFormContainer.Unit.a(FOldWndProc, AWnd, AMsg, AWParam, ALParam);
            else
                return 0;
        }

        /// <summary>
        /// Adopts the interop control's window instead of creating one. DefWndProc is swapped
        /// before the window procedure is replaced, so messages this form leaves unhandled go to
        /// the earlier procedure from the moment subclassing starts.
        /// </summary>
        protected override void CreateWindowHandle([System.Runtime.InteropServices.In] Elrevia.Vcl.Controls.TCreateParams Params)
        {
            // A nested call returns at once and leaves the outer call to finish the adoption.
            if (!FInCreateHandle)
            {
                try
                {
                    FInCreateHandle = true;

                    // A missing interop control trips the assertion; if execution continues, the
                    // base class creates an ordinary window below.
                    if (FInteropControl == null)
                        Elrevia.Delphi.Units.System.Assert(@"Must construct the TNativeVCLForm with an InteropVCLWinControl", "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VclFormContainer.pas", 1312);

                    if (FInteropControl != null)
                    {
                        // Adopts the existing native handle and takes that window's current parent
                        // as this form's ParentWindow.
                        base.WindowHandle = (uint)(long)(System.IntPtr)FInteropControl.GetHandle();
                        base.ParentWindow = Elrevia.Vcl.Windows.Unit.GetParent((uint)(long)(System.IntPtr)FInteropControl.GetHandle());

                        base.WindowHandle = (uint)(long)(System.IntPtr)FInteropControl.GetHandle();
                        FOldDefWndProc = base.DefWndProc;
                        base.DefWndProc = CallOldWndProc;

                        // SetWindowLong returns the procedure it replaced; keeping it in
                        // FOldWndProc lets CallOldWndProc forward to it and DestroyWindowHandle
                        // restore it.
                        FOldWndProc = Elrevia.Vcl.Windows.Unit.SetWindowLong(base.WindowHandle, Elrevia.Vcl.Windows.Unit.GWL_WNDPROC, base.FObjInstance);

                        // Reads position and size from the adopted window so that the VCL bounds
                        // match it.
                        base.UpdateBounds();

                        // Visible follows the WS_VISIBLE bit in the adopted window's style rather
                        // than the form's own setting.
                        base.Visible = ((Elrevia.Vcl.Windows.Unit.GetWindowLong(base.WindowHandle, Elrevia.Vcl.Windows.Unit.GWL_STYLE) & Elrevia.Vcl.Windows.Unit.WS_VISIBLE) != 0);
                        base.UpdateControlState();
                    }
                    else
                        base.CreateWindowHandle(Params);
                }
                finally
                {
                    // Cleared in finally, so a failure during adoption does not leave later create
                    // and destroy calls blocked.
                    FInCreateHandle = false;
                }
            }
        }

        /// <summary>
        /// Fills a fresh TCreateParams, marks this form as the control being created and goes
        /// straight to CreateWindowHandle, which adopts the window when an interop control is
        /// present.
        /// </summary>
        protected override void CreateWnd()
        {
            Elrevia.Vcl.Controls.TCreateParams LParams = new Elrevia.Vcl.Controls.TCreateParams();

            CreateParams(ref LParams);
            Elrevia.Vcl.Controls.Unit.CreationControl = this;
            CreateWindowHandle(LParams);
        }

        /// <summary>
        /// With an interop control, the native window is never destroyed here: the original window
        /// procedure and DefWndProc are restored and the handle is set to 0, so the window goes
        /// back to its owner intact. Nothing is undone while CreateWindowHandle is still running.
        /// </summary>
        protected override void DestroyWindowHandle()
        {
            if (FInteropControl != null)
            {
                if (!FInCreateHandle)
                {
                    Elrevia.Vcl.Windows.Unit.SetWindowLong(base.WindowHandle, Elrevia.Vcl.Windows.Unit.GWL_WNDPROC, (int)(System.IntPtr)FOldWndProc);
                    base.DefWndProc = FOldDefWndProc;
                    base.WindowHandle = 0;
                }
            }
            else
                base.DestroyWindowHandle();
        }

        /// <summary>
        /// The owner window comes from the interop control's parent form handle.
        /// </summary>
        protected override uint GetOwnerWindow()
        {
            return (uint)(long)(System.IntPtr)FInteropControl.GetParentFormHandle();
        }

        /// <summary>
        /// After the normal VCL dispatch, a message that no handler passed to DefaultHandler is
        /// sent there once, except message 45079. When WM_NCDESTROY arrives and the interop control
        /// reports that it is being destroyed, the form frees itself, because that is the last
        /// message its window receives.
        /// </summary>
        protected override void WndProc(ref Elrevia.Vcl.Messages.TMessage Message)
        {
            FHandled = false;
            base.WndProc(ref Message);

            if (!FHandled && Message.Msg != 45079)
            {
                // DefaultHandler takes an object by ref, so the message goes through an object
                // variable and is read back afterwards in case the handler replaced it.
                object LMessage = Message as object;
                this.DefaultHandler(ref LMessage);
                Message = LMessage as Elrevia.Vcl.Messages.TMessage;
            }

            if (Message.Msg == Elrevia.Vcl.Messages.Unit.WM_NCDESTROY)
            {
                if (FInteropControl != null && FInteropControl.Destroying())
                    this.Free();
            }
        }

        /// <summary>
        /// Registers each form built from an interop control in the shared list and creates that
        /// list on first use, so TNativeVCLFormList.FindForm can find forms by unique ID.
        /// </summary>
        public TNativeVCLForm([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.Interop.IInteropNativeVCLWinControl AInteropVCLWinControl) : base(null, 0, default(Elrevia.Vcl.Forms.va))
        {
            FInteropControl = AInteropVCLWinControl;

            if (Elrevia.Vcl.Design.VclFormContainer.Unit.aiy == null)
                Elrevia.Vcl.Design.VclFormContainer.Unit.aiy = new Elrevia.Vcl.Design.VclFormContainer.TNativeVCLFormList();

            Elrevia.Vcl.Design.VclFormContainer.Unit.aiy.AddForm(this);
        }

        /// <summary>
        /// Disposed_ turns a second call into a no-op.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                // Child controls are hidden and detached from the last index down, so detaching
                // one does not shift the indices still to be visited; with 3 children, indices 2,
                // 1 and 0 are handled in that order.
                for (int i = base.ControlCount - 1, end = -1; i != end; --i)
                {
                    base.get_Controls(i).Visible = false;
                    base.get_Controls(i).Parent = null;
                }

                // These are cleared after base.Destroy, so that DestroyWindowHandle gives the
                // interop control's window back instead of destroying it.
                base.Destroy();
                FInteropControl = null;
                FOldWndProc = System.IntPtr.Zero;

                if (Elrevia.Vcl.Design.VclFormContainer.Unit.aiy != null)
                    Elrevia.Vcl.Design.VclFormContainer.Unit.aiy.RemoveForm(this);

                Disposed_ = true;
            }
        }

        /// <summary>
        /// Lets the base handler run at most once between the resets of FHandled in WndProc,
        /// whether it is reached inside base.WndProc or from WndProc's own fallback.
        /// </summary>
        public override void DefaultHandler(ref object Message)
        {
            if (!FHandled)
            {
                base.DefaultHandler(ref Message);
                FHandled = true;
            }
        }

        /// <summary>
        /// Returns the interop control's ID, or 0 when the form has no interop control or Destroy
        /// has already cleared it.
        /// </summary>
        public int GetUniqueID()
        {
            if (FInteropControl != null)
                return FInteropControl.GetUniqueID();
            else
                return 0;
        }

        /// <summary>
        /// With an interop control, that control decides whether the key is a shortcut; a match
        /// clears CharCode and KeyData so later handling of the same message sees no key.
        /// </summary>
        public override bool IsShortCut(ref Elrevia.Vcl.Messages.TWMKey Message)
        {
            bool Result;

            if (FInteropControl != null)
            {
                Result = FInteropControl.IsShortCut(Message.CharCode, Message.KeyData);
                if (Result)
                {
                    Message.CharCode = 0;
                    Message.KeyData = 0;
                }
            }
            else
                Result = base.IsShortCut(ref Message);

            return Result;
        }

        /// <summary>
        /// Forces the static initialization of Unit to run before this type is used; each static
        /// constructor in this file does the same.
        /// </summary>
        static TNativeVCLForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VclFormContainer.Unit).TypeHandle);
        }

        /// <summary>
        /// Owner-based constructor: the form gets no interop control and is not added to the shared
        /// list.
        /// </summary>
        public TNativeVCLForm(System.ComponentModel.Component AOwner, int Dummy = 0, [System.Runtime.InteropServices.In] Elrevia.Vcl.Forms.va Marker = default(Elrevia.Vcl.Forms.va)) : base(AOwner, Dummy, Marker)
        {
        }
    }

    /// <summary>
    /// List of TNativeVCLForm instances; the forms add themselves in the interop constructor and
    /// remove themselves in Destroy.
    /// </summary>
    internal class TNativeVCLFormList : Elrevia.Vcl.Contnrs.TObjectList
    {
        static TNativeVCLFormList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VclFormContainer.Unit).TypeHandle);
        }

        public TNativeVCLFormList()
        {
        }

        public TNativeVCLFormList(bool AOwnsObjects) : base(AOwnsObjects)
        {
        }

        public void AddForm(Elrevia.Vcl.Design.VclFormContainer.TNativeVCLForm ANativeVCLForm)
        {
            this.Add(ANativeVCLForm);
        }

        public void RemoveForm(Elrevia.Vcl.Design.VclFormContainer.TNativeVCLForm ANativeVCLForm)
        {
            this.Remove(ANativeVCLForm);
        }

        /// <summary>
        /// Returns the first form, in list order, whose unique ID equals the wrapper's. When none
        /// matches, a new form is built for the wrapper, and its constructor adds it to the shared
        /// list in Unit.aiy rather than to this instance.
        /// </summary>
        public Elrevia.Vcl.Design.VclFormContainer.TNativeVCLForm FindForm([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.Interop.IInteropNativeVCLWinControl AInteropWrapper)
        {
            int iend = base.Count;
            Elrevia.Vcl.Design.VclFormContainer.TNativeVCLForm Obj;

            for (int i = 0; i < iend; i++)
            {
                Obj = this[i] as Elrevia.Vcl.Design.VclFormContainer.TNativeVCLForm;
                // IDs are compared as integers; a form with no interop control reports 0.
                if (Obj.GetUniqueID() == AInteropWrapper.GetUniqueID())
                    return Obj;
            }

            Obj = new Elrevia.Vcl.Design.VclFormContainer.TNativeVCLForm(AInteropWrapper);

            return Obj;
        }
    }

    public partial class TCustomFormCustomModule : Elrevia.Vcl.Design.DesignEditors.TCustomModule, Elrevia.Vcl.Design.VCLEditors.ICustomDesignForm80
    {
        /// <summary>
        /// With EmbeddedDesigner on, this hosts the designed form directly in a new
        /// TFormContainerForm: Root itself becomes the component container, is parented to that
        /// form, and the caller gets a TFormHostWrapper over it. With the option off, both outputs
        /// are null. Root must be a TWinControl, because it is cast directly.
        /// </summary>
        public void CreateDesignerForm([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.DesignIntf.IDesigner Designer, System.ComponentModel.Component Root, out Elrevia.Vcl.Design.DesignIntf.IHostForm DesignForm, out Elrevia.Vcl.Controls.TWinControl ComponentContainer)
        {
            TFormContainerForm LForm;

            // The IDE service is queried on every call, so each designer form follows the option's
            // current value.
            Elrevia.Studio.ToolsAPI.IOTAService LService = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService)) as Elrevia.Studio.ToolsAPI.IOTAService;
            if ((bool)(object)((Elrevia.Studio.ToolsAPI.IOTAOptions)LService.EnvironmentOptions).GetOptionValue("EmbeddedDesigner"))
            {
                LForm = new Elrevia.Vcl.Design.VclFormContainer.TFormContainerForm(Designer);
                LForm.Visible = false;

                LForm.wj = (Elrevia.Vcl.Controls.TControl)(object)Root;

                LForm.wl = Root;
                ((Elrevia.Vcl.Controls.TControl)(object)Root).Parent = LForm;

                LForm.a.Designer = Designer;
                LForm.a.Control = LForm.Control;

                LForm.a.ResizeControl();

                DesignForm = (Elrevia.Vcl.Design.DesignIntf.IHostForm)new TFormHostWrapper(LForm) as Elrevia.Vcl.Design.DesignIntf.IHostForm;
                ComponentContainer = (Elrevia.Vcl.Controls.TWinControl)(object)Root;
                LForm.wk = ComponentContainer;

                ((Elrevia.Vcl.Controls.TControl)ComponentContainer).Parent = LForm;  // GetForm answers the designed control itself, the container (its parent) is LForm
            }
            else
            {
                DesignForm = null;
                ComponentContainer = null;
            }
        }

        static TCustomFormCustomModule()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VclFormContainer.Unit).TypeHandle);
        }

        public TCustomFormCustomModule(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(ARoot, ADesigner)
        {
        }
    }

    internal partial class TFormHostWrapper : Elrevia.Vcl.Design.DesignIntf.IHostForm, System.IDisposable
    {
        /// <summary>
        /// Container form behind every IHostForm call; it becomes null when the form is destroyed
        /// or the wrapper is disposed, and most members check for that first.
        /// </summary>
        internal TFormContainerForm FForm;
        /// <summary>
        /// Set by Dispose so that a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Free-notification handler: when the destroyed component is the wrapped form,
        /// DeinitializeDesigner runs with FForm.wl and FForm is cleared, so later calls see no
        /// form.
        /// </summary>
        internal void ComponentDestroyed(object Sender, System.ComponentModel.Component AComponent)
        {
            if (System.Object.Equals(AComponent, FForm))
            {
                this.DeinitializeDesigner(FForm.wl);
                FForm = null;
            }
        }

        /// <summary>
        /// Returns the first module file editor that supports IOTASourceEditor, or null when there
        /// is no form, no module or no such editor.
        /// </summary>
        internal Elrevia.Studio.ToolsAPI.IOTASourceEditor FindSourceEditor()
        {
            if (FForm != null && FForm.Module != null)
            {
                int LCount = FForm.Module.ModuleFileCount;
                for (int LEditIndex = 0; LEditIndex < LCount; LEditIndex++)
                {
                    object f;
                    if (Elrevia.Vcl.Units.SysUtils.Supports((object)FForm.Module.ModuleFileEditors(LEditIndex), typeof(Elrevia.Studio.ToolsAPI.IOTASourceEditor).TypeHandle, out f))
                        return f as Elrevia.Studio.ToolsAPI.IOTASourceEditor;
                }
            }

            return null;
        }

        protected internal void BringToFront()
        {
        }

        void Elrevia.Vcl.Design.DesignIntf.IHostForm.BringToFront() { BringToFront(); }

        /// <summary>
        /// When the live window's size differs from the control's Width and Height and no sizing is
        /// under way, posts message 45156 to the control unless one is already queued, so repeated
        /// checks leave at most one pending. For example, an 820-pixel-wide window rect against a
        /// Width of 800 triggers the post.
        /// </summary>
        protected internal void CheckPosChanged()
        {
            if (FForm != null && FForm.Control is Elrevia.Vcl.Controls.TWinControl && !FForm.Sizer.Sizing)
            {
                Elrevia.Vcl.Windows.tagMSG SendMsg;

                Elrevia.Vcl.Types.TRect LBounds;
                Elrevia.Vcl.Windows.Unit.GetWindowRect(((FForm.Control as Elrevia.Vcl.Controls.TWinControl)).Handle, out LBounds);  // we need to query the actual bounds

                if (LBounds.Right - LBounds.Left != FForm.Control.Width || LBounds.Bottom - LBounds.Top != FForm.Control.Height)
                {
                    // PeekMessage with flag 0 only looks at the queue and removes nothing.
                    if (Elrevia.Vcl.Windows.Unit.PeekMessage(out SendMsg, ((FForm.Control as Elrevia.Vcl.Controls.TWinControl)).Handle, 45156, 45156, 0) == (Elrevia.Delphi.LongBool)0)
                        Elrevia.Vcl.Windows.Unit.PostMessage(((FForm.Control as Elrevia.Vcl.Controls.TWinControl)).Handle, 45156, 0, 0);
                }
            }
        }

        void Elrevia.Vcl.Design.DesignIntf.IHostForm.CheckPosChanged() { CheckPosChanged(); }

        /// <summary>
        /// Switches off design mode on the container form, detaches the designer from a hosted form
        /// and hides the container. When the hosted control is not the root, the control and the
        /// container are removed from the container form's components and unparented. If they are
        /// separate objects, the root is first removed from the control's components so that
        /// freeing the control does not take the root with it.
        /// </summary>
        protected internal void DeinitializeDesigner(System.ComponentModel.Component ARoot)
        {
            if (FForm != null)
            {
                Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(FForm, false, true);
                if (FForm.Control is Elrevia.Vcl.Forms.TCustomForm)
                    ((FForm.Control as Elrevia.Vcl.Forms.TCustomForm)).Designer = null;
                FForm.Hide();

                // Remove the design-time comoponent from form's component list
                if (!System.Object.Equals(FForm.Control, ARoot))
                {
                    FForm.AutoScroll = false;
                    Elrevia.Vcl.Classes.TComponentHelper.RemoveComponent(FForm, FForm.Control);
                    // also remove container from the list of components
                    Elrevia.Vcl.Classes.TComponentHelper.RemoveComponent(FForm, FForm.Container);
                    FForm.Control.Parent = null;
                    if (!System.Object.Equals(FForm.Control, FForm.Container))
                    {
                        ((Elrevia.Vcl.Controls.TControl)FForm.Container).Parent = null;
                        Elrevia.Vcl.Classes.TComponentHelper.RemoveComponent(FForm.Control, ARoot);
                        Elrevia.Delphi.TObjectHelper.Free(FForm.Control);
                    }
                }
            }
        }

        void Elrevia.Vcl.Design.DesignIntf.IHostForm.DeinitializeDesigner(System.ComponentModel.Component ARoot) { DeinitializeDesigner(ARoot); }

        /// <summary>
        /// Printing is offered for every hosted control except a data module form.
        /// </summary>
        protected internal bool GetCanPrint()
        {
            return !(FForm.Control is Elrevia.Vcl.Design.DMForm.TDataModuleForm);
        }

        bool Elrevia.Vcl.Design.DesignIntf.IHostForm.GetCanPrint() { return GetCanPrint(); }

        /// <summary>
        /// Caption reads and writes go to the hosted control treated as a form.
        /// </summary>
        protected internal string GetCaption()
        {
            return (FForm.Control as Elrevia.Vcl.Forms.TCustomForm).Caption;
        }

        string Elrevia.Vcl.Design.DesignIntf.IHostForm.Caption { get { return this.GetCaption(); } set { this.SetCaption(value); } }

        /// <summary>
        /// Reports dsVisible whatever the form's real state is; GetWindowState likewise always
        /// reports ssNormal.
        /// </summary>
        protected internal Elrevia.Vcl.Design.DesignerTypes.TDesignerState GetDesignerState()
        {
            return Elrevia.Vcl.Design.DesignerTypes.TDesignerState.dsVisible;
        }

        Elrevia.Vcl.Design.DesignerTypes.TDesignerState Elrevia.Vcl.Design.DesignIntf.IHostForm.GetDesignerState() { return GetDesignerState(); }

        protected internal System.MarshalByRefObject GetFont()
        {
            return FForm.Font;
        }

        System.MarshalByRefObject Elrevia.Vcl.Design.DesignIntf.IHostForm.GetFont() { return GetFont(); }

        /// <summary>
        /// The designed component is the hosted control, not the container form.
        /// </summary>
        protected internal System.ComponentModel.Component GetForm()
        {
            if (FForm != null)
                return FForm.Control;
            else
                return null;
        }

        System.ComponentModel.Component Elrevia.Vcl.Design.DesignIntf.IHostForm.GetForm() { return GetForm(); }

        protected internal object GetFormImage()
        {
            if (FForm != null && FForm.Control is Elrevia.Vcl.Forms.TCustomForm)
                return (FForm.Control as Elrevia.Vcl.Forms.TCustomForm).GetFormImage();
            else
                return null;
        }

        object Elrevia.Vcl.Design.DesignIntf.IHostForm.GetFormImage() { return GetFormImage(); }

        /// <summary>
        /// Scroll position of the container when it is a scrolling control, otherwise 0.
        /// </summary>
        protected internal int GetScrollPos(bool Horiz)
        {
            if (FForm != null && FForm.Container is Elrevia.Vcl.Forms.TScrollingWinControl)
            {
                if (Horiz)
                    return (FForm.Container as Elrevia.Vcl.Forms.TScrollingWinControl).HorzScrollBar.ScrollPos;
                else
                    return (FForm.Container as Elrevia.Vcl.Forms.TScrollingWinControl).VertScrollBar.ScrollPos;
            }
            else
                return 0;
        }

        int Elrevia.Vcl.Design.DesignIntf.IHostForm.GetScrollPos(bool Horiz) { return GetScrollPos(Horiz); }

        /// <summary>
        /// Visible only when a form exists, its handle has been allocated and it is showing.
        /// </summary>
        protected internal bool GetVisible()
        {
            bool LVisible;
            if (FForm == null || !FForm.HandleAllocated() || !FForm.Showing) LVisible = false; else LVisible = true;
            return LVisible;
        }

        bool Elrevia.Vcl.Design.DesignIntf.IHostForm.Visible { get { return this.GetVisible(); } }

        protected internal Elrevia.Vcl.Design.DesignerTypes.TShowState GetWindowState()
        {
            return Elrevia.Vcl.Design.DesignerTypes.TShowState.ssNormal;
        }

        Elrevia.Vcl.Design.DesignerTypes.TShowState Elrevia.Vcl.Design.DesignIntf.IHostForm.GetWindowState() { return GetWindowState(); }

        protected internal void HideWindow()
        {
        }

        void Elrevia.Vcl.Design.DesignIntf.IHostForm.HideWindow() { HideWindow(); }

        protected internal void SetCaption([System.Runtime.InteropServices.In] string ACaption)
        {
            (FForm.Control as Elrevia.Vcl.Forms.TCustomForm).Caption = ACaption;
        }


        protected internal void SetDesigner([System.Runtime.InteropServices.In] object ADesigner)
        {
            ((Elrevia.Vcl.Forms.TCustomForm)(object)FForm.Control).Designer = ADesigner as Elrevia.Vcl.Forms.IDesignerHook;  // "as" cast may return nil
        }

        void Elrevia.Vcl.Design.DesignIntf.IHostForm.SetDesigner(object ADesigner) { SetDesigner(ADesigner); }

        protected internal void SetDesigning(bool DesignMode)
        {
            Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(FForm.Control, DesignMode, true);
        }

        void Elrevia.Vcl.Design.DesignIntf.IHostForm.SetDesigning(bool DesignMode) { SetDesigning(DesignMode); }

        /// <summary>
        /// Brings up the form designer inside the source editor. If the editor has no sub-views
        /// yet, it is shown first, and then it switches to the form designer view. Does nothing
        /// when no source editor is found.
        /// </summary>
        protected internal void Show()
        {
            Elrevia.Studio.ToolsAPI.IOTASourceEditor LSourceEditor;
            LSourceEditor = FindSourceEditor();

            if (LSourceEditor != null)
            {
                if (LSourceEditor.SubViewCount == 0)
                    (LSourceEditor as Elrevia.Studio.ToolsAPI.IOTAEditor).Show();
                LSourceEditor.SwitchToView("Elrevia.FormDesignerView");
            }
        }

        void Elrevia.Vcl.Design.DesignIntf.IHostForm.Show() { Show(); }

        /// <summary>
        /// Minimized requests are ignored; any other state shows the designer view.
        /// </summary>
        protected internal void ShowWindow(Elrevia.Vcl.Design.DesignerTypes.TShowState AShowState)
        {
            if (AShowState != Elrevia.Vcl.Design.DesignerTypes.TShowState.ssMinimized)
                Show();
        }

        void Elrevia.Vcl.Design.DesignIntf.IHostForm.ShowWindow(Elrevia.Vcl.Design.DesignerTypes.TShowState AShowState) { ShowWindow(AShowState); }

        /// <summary>
        /// When DoScale is set, half of the given width and height is scaled from a 640 by 480 base
        /// to the primary monitor, and Left and Top are kept. With Width 800 and Height 600 on a
        /// 1920 by 1080 monitor this gives 400*1920/640 = 1200 and 300*1080/480 = 675; without
        /// scaling it gives 400 and 300. Odd sizes lose a pixel to integer division, so 801 becomes
        /// 400.
        /// </summary>
        protected internal void SetFormDefaults(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.In] string ARootName, int Width, int Height, bool DoScale)
        {
            if (FForm != null && FForm.Control != null)
            {
                Elrevia.Vcl.Forms.TMonitor LMonitor = Elrevia.Vcl.Forms.Unit.Screen.PrimaryMonitor;

                FForm.Control.SetBounds(FForm.Control.Left, FForm.Control.Top, ScaleValue(Width / 2, LMonitor.Width, 640, DoScale), ScaleValue(Height / 2, LMonitor.Height, 480, DoScale));

                FForm.a.ResizeContainer();
            }
        }

        void Elrevia.Vcl.Design.DesignIntf.IHostForm.SetFormDefaults(System.ComponentModel.Component ARoot, string ARootName, int Width, int Height, bool DoScale) { SetFormDefaults(ARoot, ARootName, Width, Height, DoScale); }

        /// <summary>
        /// Takes one queued message 45156 off the control's queue; if what came back is WM_QUIT,
        /// the quit request is posted again so that removing it does not swallow it.
        /// </summary>
        protected internal void Unmodify()
        {
            Elrevia.Vcl.Windows.tagMSG LMsg;

            // The && chain stops before PeekMessage when there is no form, when the control is not
            // windowed or when its handle is not allocated, so reading Handle here never creates a
            // window.
            if (FForm != null && FForm.Control is Elrevia.Vcl.Controls.TWinControl && (FForm.Control as Elrevia.Vcl.Controls.TWinControl).HandleAllocated() && Elrevia.Vcl.Windows.Unit.PeekMessage(out LMsg, (FForm.Control as Elrevia.Vcl.Controls.TWinControl).Handle, 45156, 45156, 1) != (Elrevia.Delphi.LongBool)0 && LMsg.message == Elrevia.Vcl.Messages.Unit.WM_QUIT)
                Elrevia.Vcl.Windows.Unit.PostQuitMessage(LMsg.wParam);
        }

        void Elrevia.Vcl.Design.DesignIntf.IHostForm.Unmodify() { Unmodify(); }

        /// <summary>
        /// Registers for free notification on the form through a fresh TComponentNexus, so
        /// ComponentDestroyed runs when the form is destroyed elsewhere.
        /// </summary>
        public TFormHostWrapper(TFormContainerForm AForm)
        {
            FForm = AForm;
            ws = new Elrevia.Vcl.Design.VclFormContainer.TComponentNexus(null);
            ws.set_OnComponentDestroyed(new TComponentDestroyedEvent(ComponentDestroyed));

            if (FForm != null)
                ws.FreeNotification(FForm);
        }

        /// <summary>
        /// The free notification is dropped before the form is freed, so freeing it here does not
        /// call back into ComponentDestroyed. FreeAndNil works on an object reference, so each
        /// field passes through LRef and takes the nil back.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (ws != null && FForm != null)
                    ws.RemoveFreeNotification(FForm);

                object LRef;
                LRef = FForm as object;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LRef);
                FForm = LRef as TFormContainerForm;
                LRef = ws as object;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LRef);
                ws = LRef as TComponentNexus;

                Disposed_ = true;
            }
        }

        /// <summary>
        /// These members forward to TObjectHelper, passing this instance or the given class
        /// reference.
        /// </summary>
        public void Free() => Elrevia.Delphi.TObjectHelper.Free(this);
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType() => Elrevia.Delphi.TObjectHelper.ClassType(this);
        public static string ClassName(Elrevia.Delphi.ClassReference Self) => Elrevia.Delphi.TObjectHelper.ClassName(Self);
        public static bool ClassNameIs(Elrevia.Delphi.ClassReference Self, [System.Runtime.InteropServices.In] string Name) => Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Delphi.ClassReference Self) => Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        public static System.Type ClassInfo(Elrevia.Delphi.ClassReference Self) => Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        public static bool InheritsFrom(Elrevia.Delphi.ClassReference Self, Elrevia.Delphi.ClassReference AClass) => Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        public static System.Reflection.MemberInfo MethodAddress(Elrevia.Delphi.ClassReference Self, [System.Runtime.InteropServices.In] string AName) => Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        public static string MethodName(Elrevia.Delphi.ClassReference Self, System.Reflection.MemberInfo ACode) => Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([System.Runtime.InteropServices.In] string AName) => Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        static TFormHostWrapper()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VclFormContainer.Unit).TypeHandle);
        }

        /// <summary>
        /// MulDiv multiplies before it divides, so no precision is lost to an early division; 300,
        /// 1080 and 480 give 675.
        /// </summary>
        private static int ScaleValue(int AValue, int AScreenSize, int ABaseSize, bool ADoScale)
        {
            if (ADoScale)
                return Elrevia.Vcl.Windows.Unit.MulDiv(AValue, AScreenSize, ABaseSize);
            else
                return AValue;
        }
    }

    public partial class TDataModuleCustomModule : Elrevia.Vcl.Design.DesignEditors.TCustomModule, Elrevia.Vcl.Design.VCLEditors.ICustomDesignForm80
    {
        /// <summary>
        /// Rejects any class the base rejects or that ClassInheritsFrom reports as descending from
        /// "TCONTROL", so visual controls are refused.
        /// </summary>
        public override bool ValidateComponentClass([Elrevia.Delphi.TAliasType(typeof(Elrevia.Vcl.Classes.TComponentClass))] Elrevia.Delphi.ClassReference ComponentClass)
        {
            bool LValid;
            if (!base.ValidateComponentClass(ComponentClass) || Elrevia.Vcl.Design.DesignEditors.Unit.ClassInheritsFrom(ComponentClass, "TCONTROL")) LValid = false; else LValid = true;
            return LValid;
        }

        /// <summary>
        /// With EmbeddedDesigner on, Root is wrapped in a borderless TDataModuleForm inside a new
        /// TFormContainerForm, and the component container handed back is that data module form's
        /// Container rather than Root. With the option off, both outputs are null.
        /// </summary>
        protected internal void CreateDesignerForm([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.DesignIntf.IDesigner Designer, System.ComponentModel.Component Root, out Elrevia.Vcl.Design.DesignIntf.IHostForm DesignForm, out Elrevia.Vcl.Controls.TWinControl ComponentContainer)
        {
            TFormContainerForm LForm;
            Elrevia.Vcl.Design.DMForm.TDataModuleForm LDMForm;

            Elrevia.Studio.ToolsAPI.IOTAService LService = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService)) as Elrevia.Studio.ToolsAPI.IOTAService;
            if ((bool)(object)((Elrevia.Studio.ToolsAPI.IOTAOptions)LService.EnvironmentOptions).GetOptionValue("EmbeddedDesigner"))
            {
                LForm = new Elrevia.Vcl.Design.VclFormContainer.TFormContainerForm(Designer);

                LForm.wl = Root;
                LDMForm = new Elrevia.Vcl.Design.DMForm.TDataModuleForm(Root, Designer);
                LDMForm.BorderStyle = Elrevia.Vcl.Forms.TFormBorderStyle.bsNone;

                LForm.wj = LDMForm;

                LForm.Control.Parent = LForm;
                LForm.Control.Visible = true;

                LForm.a.Designer = Designer;
                LForm.a.Control = LForm.Control;

                LForm.a.ResizeControl();
                LDMForm.FormResize(LDMForm);

                DesignForm = (Elrevia.Vcl.Design.DesignIntf.IHostForm)new TFormHostWrapper(LForm);
                ComponentContainer = LDMForm.Container;
                LForm.wk = ComponentContainer;
            }
            else
            {
                DesignForm = null;
                ComponentContainer = null;
            }
        }

        /// <summary>
        /// Explicit interface member that forwards to the protected method, so callers going
        /// through ICustomDesignForm80 reach it.
        /// </summary>
        void Elrevia.Vcl.Design.VCLEditors.ICustomDesignForm80.CreateDesignerForm(Elrevia.Vcl.Design.DesignIntf.IDesigner Designer, System.ComponentModel.Component Root, out Elrevia.Vcl.Design.DesignIntf.IHostForm DesignForm, out Elrevia.Vcl.Controls.TWinControl ComponentContainer) { this.CreateDesignerForm(Designer, Root, out DesignForm, out ComponentContainer); }

        static TDataModuleCustomModule()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VclFormContainer.Unit).TypeHandle);
        }

        public TDataModuleCustomModule(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(ARoot, ADesigner)
        {
        }
    }

    /// <summary>
    /// Validates and hosts the same way as the data module module: only components that are not
    /// controls are accepted, and Root is wrapped in a borderless TDataModuleForm.
    /// </summary>
    public class TIDESourceModuleCustomModule : Elrevia.Vcl.Design.DesignEditors.TCustomModule, Elrevia.Vcl.Design.VCLEditors.ICustomDesignForm80
    {
        public override bool ValidateComponentClass([Elrevia.Delphi.TAliasType(typeof(Elrevia.Vcl.Classes.TComponentClass))] Elrevia.Delphi.ClassReference ComponentClass)
        {
            bool LValid;
            if (!base.ValidateComponentClass(ComponentClass) || Elrevia.Vcl.Design.DesignEditors.Unit.ClassInheritsFrom(ComponentClass, "TCONTROL")) LValid = false; else LValid = true;
            return LValid;
        }

        protected internal void CreateDesignerForm([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.DesignIntf.IDesigner Designer, System.ComponentModel.Component Root, out Elrevia.Vcl.Design.DesignIntf.IHostForm DesignForm, out Elrevia.Vcl.Controls.TWinControl ComponentContainer)
        {
            TFormContainerForm LForm;
            Elrevia.Vcl.Design.DMForm.TDataModuleForm LDMForm;

            Elrevia.Studio.ToolsAPI.IOTAService LService = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService)) as Elrevia.Studio.ToolsAPI.IOTAService;
            if ((bool)(object)((Elrevia.Studio.ToolsAPI.IOTAOptions)LService.EnvironmentOptions).GetOptionValue("EmbeddedDesigner"))
            {
                LForm = new Elrevia.Vcl.Design.VclFormContainer.TFormContainerForm(Designer);

                LForm.wl = Root;
                LDMForm = new Elrevia.Vcl.Design.DMForm.TDataModuleForm(Root, Designer);
                LDMForm.BorderStyle = Elrevia.Vcl.Forms.TFormBorderStyle.bsNone;

                LForm.wj = LDMForm;

                LForm.Control.Parent = LForm;
                LForm.Control.Visible = true;

                LForm.a.Designer = Designer;
                LForm.a.Control = LForm.Control;

                LForm.a.ResizeControl();
                LDMForm.FormResize(LDMForm);

                DesignForm = (Elrevia.Vcl.Design.DesignIntf.IHostForm)new TFormHostWrapper(LForm);
                ComponentContainer = LDMForm.Container;
                LForm.wk = ComponentContainer;
            }
            else
            {
                DesignForm = null;
                ComponentContainer = null;
            }
        }

        void Elrevia.Vcl.Design.VCLEditors.ICustomDesignForm80.CreateDesignerForm(Elrevia.Vcl.Design.DesignIntf.IDesigner Designer, System.ComponentModel.Component Root, out Elrevia.Vcl.Design.DesignIntf.IHostForm DesignForm, out Elrevia.Vcl.Controls.TWinControl ComponentContainer) { this.CreateDesignerForm(Designer, Root, out DesignForm, out ComponentContainer); }

        static TIDESourceModuleCustomModule()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VclFormContainer.Unit).TypeHandle);
        }

        public TIDESourceModuleCustomModule(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(ARoot, ADesigner)
        {
        }
    }

    public partial class TWinControlCustomModule : Elrevia.Vcl.Design.DesignEditors.TCustomModule, Elrevia.Vcl.Design.VCLEditors.ICustomDesignForm80
    {
        /// <summary>
        /// With EmbeddedDesigner on, a borderless TWinControlForm is placed in a new
        /// TFormContainerForm, and Root, which is itself the component container, is parented into
        /// that form. Whether GetAttributes includes cmaVirtualSize goes to the TWinControlForm
        /// constructor as a bool. With the option off, both outputs are null.
        /// </summary>
        public void CreateDesignerForm([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.DesignIntf.IDesigner Designer, System.ComponentModel.Component Root, out Elrevia.Vcl.Design.DesignIntf.IHostForm DesignForm, out Elrevia.Vcl.Controls.TWinControl ComponentContainer)
        {
            TFormContainerForm LForm;
            Elrevia.Vcl.Design.WCtlForm.TWinControlForm LWinForm;

            Elrevia.Studio.ToolsAPI.IOTAService LService = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService)) as Elrevia.Studio.ToolsAPI.IOTAService;
            if ((bool)(object)((Elrevia.Studio.ToolsAPI.IOTAOptions)LService.EnvironmentOptions).GetOptionValue("EmbeddedDesigner"))
            {
                LForm = new Elrevia.Vcl.Design.VclFormContainer.TFormContainerForm(Designer);

                LForm.wl = Root;
                LWinForm = new Elrevia.Vcl.Design.WCtlForm.TWinControlForm(Designer, (GetAttributes() & Elrevia.Vcl.Design.DesignIntf.TCustomModuleAttributes.cmaVirtualSize) != 0);
                LWinForm.BorderStyle = Elrevia.Vcl.Forms.TFormBorderStyle.bsNone;

                LForm.wj = LWinForm;

                LForm.Control.Parent = LForm;
                LForm.Control.Visible = true;

                LForm.a.Designer = Designer;
                LForm.a.Control = LForm.Control;

                LForm.a.ResizeControl();

                DesignForm = (Elrevia.Vcl.Design.DesignIntf.IHostForm)new TFormHostWrapper(LForm) as Elrevia.Vcl.Design.DesignIntf.IHostForm;
                ComponentContainer = (Elrevia.Vcl.Controls.TWinControl)(object)Root;
                ((Elrevia.Vcl.Controls.TControl)ComponentContainer).Parent = LWinForm;
                LForm.wk = ComponentContainer;
            }
            else
            {
                DesignForm = null;
                ComponentContainer = null;
            }
        }

        static TWinControlCustomModule()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VclFormContainer.Unit).TypeHandle);
        }

        public TWinControlCustomModule(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(ARoot, ADesigner)
        {
        }
    }
}
