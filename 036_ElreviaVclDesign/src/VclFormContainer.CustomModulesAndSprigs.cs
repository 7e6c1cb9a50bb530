/*
 * Adapts a VCL design-time container form to the IDE host-form contract, and supplies the custom
 * modules and structure-tree nodes (sprigs) that rely on it. Each module's CreateDesignerForm
 * builds the embedded designer only when the "InternalEmbeddedDesigner" environment option is on.
 * It wraps a TFormContainerForm around a borderless inner form and hands it to a DesignFormHost;
 * otherwise it returns nulls. Each explicit IHostForm method here forwards to a protected internal
 * twin, and most of those read the shared formContainer field. A free-notifier created in the
 * constructor clears that field when the container is destroyed elsewhere, which is why most
 * members test it for null. The sprig classes decide, by ownership and a control style bit, which
 * tree nodes accept dragged or palette items.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Delphi.Classes;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.CommonDialogs;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Registry;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Design
{
    internal partial class DesignFormHost : IHostForm, IDisposable
    {
        /// <summary>
        /// The container form this host wraps. It is set by the constructor and cleared by
        /// OnComponentDestroyed, and Dispose reassigns it after freeing, so members that can run
        /// after the container is gone test it first.
        /// </summary>
        internal TFormContainerForm formContainer;
        
        /// <summary>
        /// Set at the end of Dispose so that a second call skips all of its freeing work.
        /// </summary>
        protected internal bool Disposed_;
        
        /// <summary>
        /// Free-notification callback wired up in the constructor. It acts only when the destroyed
        /// component is the wrapped container. The designer is torn down against the container's
        /// root component first, while the field still points at the container. Only then is the
        /// field cleared, so later calls take their null branches.
        /// </summary>
        internal void OnComponentDestroyed(object sender, System.ComponentModel.Component component)
        {
            if (object.Equals((object)component, (object)formContainer))
            {
                ((IHostForm)(object)this).DeinitializeDesigner((System.ComponentModel.Component)formContainer.RootComponent);
                formContainer = null;
            }
        }
        
        
        /// <summary>
        /// Walks the module's file editors in index order and returns the first one that supports
        /// IOTASourceEditor. It returns null when there is no container, no module, or no such
        /// editor. GetVisible and Show release the returned COM object in a finally block.
        /// </summary>
        internal Elrevia.Studio.ToolsAPI.IOTASourceEditor GetSourceEditor()
        {
            if ((object)formContainer != null && (object)formContainer.Module != null)
            {
                int count = formContainer.Module.ModuleFileCount;
                for (int index = 0; index < count; index++)
                {
                    Elrevia.Studio.ToolsAPI.IOTAEditor editor = formContainer.Module.ModuleFileEditors(index);
                    object found;
                    if (Elrevia.Vcl.Units.SysUtils.Supports((object)editor, typeof(Elrevia.Studio.ToolsAPI.IOTASourceEditor).TypeHandle, out found))
                    {
                        // The as-cast yields null rather than throwing if the object Supports
                        // handed back is not of that interface type.
                        return found as Elrevia.Studio.ToolsAPI.IOTASourceEditor;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Has an empty body, so an IHostForm BringToFront request has no effect on this host.
        /// </summary>
        protected internal void BringToFront()
        {
        }
        
        void IHostForm.BringToFront()
        {
            BringToFront();
        }
        
        /// <summary>
        /// Detects that the native window size of the designed control has drifted from its VCL
        /// Width and Height, and if so posts message 45156 to that window. The check is skipped
        /// while the sizer is mid-resize, and skipped for non-windowed controls, which have no
        /// handle to query.
        /// </summary>
        protected internal void CheckPosChanged()
        {
            if ((object)formContainer != null && formContainer.Control is TWinControl && !formContainer.Sizer.Sizing)
            {
                TRect r;
                Elrevia.Vcl.Units.Windows.GetWindowRect(((TWinControl)formContainer.Control).Handle, out r);
                // Example: a window rect of (0,0)-(640,480) against a control Width of 630 gives
                // 640 != 630, so a message is queued even though the heights match.
                if (r.Right - r.Left != formContainer.Control.Width || r.Bottom - r.Top != formContainer.Control.Height)
                {
                    tagMSG Msg;
                    // Flag 0 makes PeekMessage only look without removing anything. Posting only
                    // when no such message is already pending keeps repeated calls from queuing
                    // duplicates.
                    if (Elrevia.Vcl.Units.Windows.PeekMessage(out Msg, ((TWinControl)formContainer.Control).Handle, (uint)45156, (uint)45156, (uint)0) == (Elrevia.Delphi.LongBool)0)
                    {
                        Elrevia.Vcl.Units.Windows.PostMessage(((TWinControl)formContainer.Control).Handle, (uint)45156, System.IntPtr.Zero, System.IntPtr.Zero);
                    }
                }
            }
        }
        
        void IHostForm.CheckPosChanged()
        {
            CheckPosChanged();
        }
        
        /// <summary>
        /// Tears the container down in a fixed order. Designing is switched off and the form's
        /// designer hook is cleared, then the container is hidden and marked as destroying. The
        /// hosted control and inner container are detached only when the control is not the root
        /// itself; when it is the root, the method stops after Destroying and leaves the control
        /// alive.
        /// </summary>
        protected internal void DeinitializeDesigner(System.ComponentModel.Component ARoot)
        {
            if ((object)formContainer != null)
            {
                Elrevia.Vcl.Units.Classes.SetComponentDesigning(formContainer, false, true);
                if (formContainer.Control is TCustomForm)
                {
                    ((TCustomForm)formContainer.Control).Designer = (IDesignerHook)null;
                }
                formContainer.Hide();
                formContainer.Destroying();
                if (!object.Equals((object)formContainer.Control, (object)ARoot))
                {
                    // RemoveComponent takes the control and inner container out of the container
                    // form's owned list, so they are no longer destroyed along with it.
                    formContainer.AutoScroll = false;
                    formContainer.RemoveComponent((System.ComponentModel.Component)formContainer.Control);
                    formContainer.RemoveComponent((System.ComponentModel.Component)formContainer.Container);
                    formContainer.Control.Parent = (TWinControl)null;
                    // When control and container are the same object, it was already unparented
                    // above and is not freed here.
                    if (!object.Equals((object)formContainer.Control, (object)formContainer.Container))
                    {
                        ((TControl)formContainer.Container).Parent = (TWinControl)null;
                        // The root is removed from the control's owned components before Free, so
                        // freeing the control does not also destroy the root being designed.
                        formContainer.Control.RemoveComponent(ARoot);
                        formContainer.Control.Free();
                    }
                }
            }
        }
        
        void IHostForm.DeinitializeDesigner(System.ComponentModel.Component ARoot)
        {
            DeinitializeDesigner(ARoot);
        }
        
        /// <summary>
        /// Printing is offered for every hosted control except a TDataModuleForm. This reads
        /// formContainer without a null check, so it must only be called while a container is
        /// attached.
        /// </summary>
        protected internal bool GetCanPrint()
        {
            return (bool)(!(formContainer.Control is TDataModuleForm));
        }
        
        bool IHostForm.GetCanPrint()
        {
            return GetCanPrint();
        }
        
        protected internal string GetCaption()
        {
            // The cast throws InvalidCastException when the hosted control is not a TCustomForm,
            // and a detached container throws NullReferenceException.
            return ((TCustomForm)formContainer.Control).Caption;
        }
        
        string IHostForm.GetCaption()
        {
            return GetCaption();
        }
        
        protected internal TDesignerState GetDesignerState()
        {
            // Always reports the designer as visible, whatever the container's state.
            return TDesignerState.dsVisible;
        }
        
        TDesignerState IHostForm.GetDesignerState()
        {
            return GetDesignerState();
        }
        
        protected internal System.MarshalByRefObject GetFont()
        {
            // Returns the container form's font, not the hosted control's.
            return formContainer.Font;
        }
        
        System.MarshalByRefObject IHostForm.GetFont()
        {
            return GetFont();
        }
        
        protected internal System.ComponentModel.Component GetForm()
        {
            // Null once the container has been destroyed or disposed.
            if ((object)formContainer != null)
            {
                return (System.ComponentModel.Component)formContainer.Control;
            }
            return null;
        }
        
        System.ComponentModel.Component IHostForm.GetForm()
        {
            return GetForm();
        }
        
        protected internal object GetFormImage()
        {
            // Delegates to the hosted form's own image capture. It yields null with no container
            // or when the control is not a TCustomForm.
            if ((object)formContainer != null && formContainer.Control is TCustomForm)
            {
                return ((TCustomForm)formContainer.Control).GetFormImage();
            }
            return null;
        }
        
        object IHostForm.GetFormImage()
        {
            return GetFormImage();
        }
        
        protected internal int GetScrollPos(bool Horiz)
        {
            // Reads the inner container's scroll position on the chosen axis. It returns 0 when
            // there is no container or the container cannot scroll.
            if ((object)formContainer != null && formContainer.Container is TScrollingWinControl)
            {
                if (Horiz)
                {
                    return ((TScrollingWinControl)formContainer.Container).HorzScrollBar.ScrollPos;
                }
                else
                {
                    return ((TScrollingWinControl)formContainer.Container).VertScrollBar.ScrollPos;
                }
            }
            return 0;
        }
        
        int IHostForm.GetScrollPos(bool Horiz)
        {
            return GetScrollPos(Horiz);
        }
        
        protected internal bool GetVisible()
        {
            // Visible means an attached container plus a source editor with at least one edit
            // view. The editor is fetched before the try so the finally block can release it on
            // every path, including when the container is null.
            Elrevia.Studio.ToolsAPI.IOTASourceEditor SourceEditor = GetSourceEditor();
            try
            {
                return (bool)((object)formContainer != null && (object)SourceEditor != null && SourceEditor.EditViewCount > 0);
            }
            finally
            {
                if((object)SourceEditor != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(SourceEditor);
                }
            }
        }
        
        bool IHostForm.GetVisible()
        {
            return GetVisible();
        }
        
        protected internal TShowState GetWindowState()
        {
            // Always reports a normal window state.
            return TShowState.ssNormal;
        }
        
        TShowState IHostForm.GetWindowState()
        {
            return GetWindowState();
        }
        
        /// <summary>
        /// Empty, like ShowWindow: hide and show-state requests are ignored by this host.
        /// </summary>
        protected internal void HideWindow()
        {
        }
        
        void IHostForm.HideWindow()
        {
            HideWindow();
        }
        
        /// <summary>
        /// Has the same preconditions as GetCaption: an attached container whose control is a
        /// TCustomForm.
        /// </summary>
        protected internal void SetCaption([System.Runtime.InteropServices.In] string ACaption)
        {
            ((TCustomForm)formContainer.Control).Caption = ACaption;
        }
        
        void IHostForm.SetCaption(string ACaption)
        {
            SetCaption(ACaption);
        }
        
        /// <summary>
        /// The designer object is cast to IDesignerHook. An object that does not implement it
        /// throws, while null clears the hook.
        /// </summary>
        protected internal void SetDesigner([System.Runtime.InteropServices.In] [@Elrevia.Delphi.IInterface] object ADesigner)
        {
            ((TCustomForm)formContainer.Control).Designer = (IDesignerHook)ADesigner;
        }
        
        void IHostForm.SetDesigner(object ADesigner)
        {
            SetDesigner(ADesigner);
        }
        
        /// <summary>
        /// Toggles design mode on the hosted control, whereas DeinitializeDesigner turns it off on
        /// the container form.
        /// </summary>
        protected internal void SetDesigning(bool DesignMode)
        {
            Elrevia.Vcl.Units.Classes.SetComponentDesigning((System.ComponentModel.Component)formContainer.Control, DesignMode, true);
        }
        
        void IHostForm.SetDesigning(bool DesignMode)
        {
            SetDesigning(DesignMode);
        }
        
        protected internal void Show()
        {
            // If the module has no source editor, nothing happens. If the editor has no sub-views
            // yet, it is shown first and then switched to the form designer view. The editor is
            // released afterwards either way.
            Elrevia.Studio.ToolsAPI.IOTASourceEditor SourceEditor = GetSourceEditor();
            if ((object)SourceEditor != null)
            {
                try
                {
                    if (SourceEditor.SubViewCount == 0)
                    {
                        ((Elrevia.Studio.ToolsAPI.IOTAEditor)(object)SourceEditor).Show();
                    }
                    // Uses the exact view name "Elrevia.FormDesignerView".
                    SourceEditor.SwitchToView("Elrevia.FormDesignerView");
                }
                finally
                {
                    if((object)SourceEditor != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(SourceEditor);
                    }
                }
            }
        }
        
        void IHostForm.Show()
        {
            Show();
        }
        
        protected internal void ShowWindow(TShowState AShowState)
        {
        }
        
        void IHostForm.ShowWindow(TShowState AShowState)
        {
            ShowWindow(AShowState);
        }
        
        /// <summary>
        /// Sizes the hosted control from the given design size, then optionally scales it to the
        /// primary monitor and refits the container. Example: a TCustomForm root with Width 800 is
        /// halved to 400; with DoScale on a 1280-wide monitor, MulDiv(400, 1280, 640) gives 800. A
        /// non-form root with Width 300 is doubled to 600 and halved back to 300, so only form
        /// roots shrink.
        /// </summary>
        protected internal void SetFormDefaults(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.In] string ARootName, int Width, int Height, bool DoScale)
        {
            if ((object)formContainer != null && (object)formContainer.Control != null)
            {
                TMonitor m = Elrevia.Vcl.Units.Forms.Screen.PrimaryMonitor;
                if (!(ARoot is TCustomForm))
                {
                    // Inside unchecked, a value above int.MaxValue / 2 wraps to a negative number
                    // when doubled instead of raising OverflowException.
                    unchecked
                    {
                        Width = Width * 2;
                        Height = Height * 2;
                    }
                }
                formContainer.Control.SetBounds(formContainer.Control.Left, formContainer.Control.Top, ScaleIfNeeded(Width / 2, m.Width, 640, DoScale), ScaleIfNeeded(Height / 2, m.Height, 480, DoScale));
                // Once the control's bounds change, the sizer resizes the container around it so
                // the frame follows the new size.
                formContainer.SizerControl.ResizeContainer();
            }
        }
        
        void IHostForm.SetFormDefaults(System.ComponentModel.Component ARoot, string ARootName, int Width, int Height, bool DoScale)
        {
            SetFormDefaults(ARoot, ARootName, Width, Height, DoScale);
        }
        
        /// <summary>
        /// Only runs for a windowed control whose handle already exists, so no handle gets created
        /// just to check the queue. Flag 1 removes a pending message 45156; the removed message's
        /// id is then compared with 18, and on a match a quit message is posted with its wParam.
        /// </summary>
        protected internal virtual void Unmodify()
        {
            if ((object)formContainer != null && formContainer.Control is TWinControl && ((TWinControl)formContainer.Control).HandleAllocated())
            {
                tagMSG msg;
                if (Elrevia.Vcl.Units.Windows.PeekMessage(out msg, ((TWinControl)formContainer.Control).Handle, (uint)45156, (uint)45156, (uint)1) != (Elrevia.Delphi.LongBool)0 && (uint)msg.message == 18)
                {
                    Elrevia.Vcl.Units.Windows.PostQuitMessage((int)msg.wParam);
                }
            }
        }
        
        void IHostForm.Unmodify()
        {
            Unmodify();
        }
        
        /// <summary>
        /// Stores the container and creates an ownerless notifier component whose destroyed event
        /// calls OnComponentDestroyed. Registering FreeNotification on the container is what makes
        /// that callback fire when the container is freed. A null container skips registration.
        /// </summary>
        public DesignFormHost(TFormContainerForm AForm) : base()
        {
            formContainer = AForm;
            System.ComponentModel.Component root = null;
            freeNotifier = new DelphiComponentBase(root);
            freeNotifier.set_OnComponentDestroyed(new TComponentDestroyedEvent(this.OnComponentDestroyed));
            if ((object)formContainer != null)
            {
                freeNotifier.FreeNotification(formContainer);
            }
        }
        
        /// <summary>
        /// Unregisters the notification before freeing the container, so freeing it does not call
        /// back into OnComponentDestroyed and DeinitializeDesigner during disposal. The container
        /// and notifier pass through object locals because FreeAndNil takes a ref object. The
        /// fields are then reassigned from those locals.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (freeNotifier != null && (object)formContainer != null)
                {
                    freeNotifier.RemoveFreeNotification(formContainer);
                }
                object container = formContainer;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref container);
                formContainer = container as TFormContainerForm;
                object notifier = freeNotifier;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref notifier);
                freeNotifier = notifier as DelphiComponentBase;
                Disposed_ = true;
            }
        }
        
        public void Free()
        {
            // Delegates to TObjectHelper.Free with this host as the instance.
            TObjectHelper.Free((object)this);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType((object)this);
        }
        
        /// <summary>
        /// These class-level helpers take the class as Self, cast it to ClassReference and forward
        /// to the matching TObjectHelper routine.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute((ushort)4)]
        public static string ClassName(HostFormAdapterFactory Self)
        {
            return (string)TObjectHelper.ClassName((ClassReference)Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute((ushort)4)]
        public static bool ClassNameIs(HostFormAdapterFactory Self, [System.Runtime.InteropServices.In] string Name)
        {
            return (bool)TObjectHelper.ClassNameIs((ClassReference)Self, Name);
        }
        
        [Elrevia.Delphi.TMethodAttribute((ushort)4)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(HostFormAdapterFactory Self)
        {
            return (ClassReference)TObjectHelper.ClassParent((ClassReference)Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute((ushort)4)]
        public static System.Type ClassInfo(HostFormAdapterFactory Self)
        {
            return (System.Type)TObjectHelper.ClassInfo((ClassReference)Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute((ushort)4)]
        public static bool InheritsFrom(HostFormAdapterFactory Self, ClassReference AClass)
        {
            return (bool)TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
        }
        
        [Elrevia.Delphi.TMethodAttribute((ushort)4)]
        public static System.Reflection.MemberInfo MethodAddress(HostFormAdapterFactory Self, [System.Runtime.InteropServices.In] string AName)
        {
            return (System.Reflection.MemberInfo)TObjectHelper.MethodAddress((ClassReference)Self, AName);
        }
        
        [Elrevia.Delphi.TMethodAttribute((ushort)4)]
        public static string MethodName(HostFormAdapterFactory Self, System.Reflection.MemberInfo ACode)
        {
            return (string)TObjectHelper.MethodName((ClassReference)Self, ACode);
        }
        
        /// <summary>
        /// Instance-level counterparts forward this object itself to TObjectHelper.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return (object)TObjectHelper.FieldAddress((object)this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch((object)this, ref Message);
        }
        
        /// <summary>
        /// Runs the VclFormContainer unit's class constructor before any DesignFormHost member is
        /// used, so that unit's static state is ready first.
        /// </summary>
        static DesignFormHost()
        {
            unchecked
            {
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VclFormContainer).TypeHandle);
            }
        }
        
        /// <summary>
        /// Scales value by screenSize over designSize through MulDiv when doScale is set, and
        /// returns it unchanged otherwise. Example: 300 on a 960-pixel screen against a design size
        /// of 640 gives 450.
        /// </summary>
        private static int ScaleIfNeeded(int value, int screenSize, int designSize, bool doScale)
        {
            if (doScale)
            {
                return Elrevia.Vcl.Units.Windows.MulDiv(value, screenSize, designSize);
            }
            return value;
        }
        
    }
    
    /// <summary>
    /// Custom module for a data-module root designed inside the embedded container form.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.VclFormContainer")]
    public class TEmbeddedDataModuleCustomModule : TCustomModule, ICustomDesignForm80
    {
        /// <summary>
        /// Accepts whatever the base module accepts, except classes that inherit from the class
        /// named "TCONTROL", so visual controls are rejected for this root.
        /// </summary>
        public override bool ValidateComponentClass([Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] ClassReference ComponentClass)
        {
            return (bool)((bool)base.ValidateComponentClass(ComponentClass) && !(bool)Elrevia.Vcl.Design.Units.DesignEditors.ClassInheritsFrom(ComponentClass, "TCONTROL"));
        }
        
        /// <summary>
        /// Builds the embedded designer only when the IDE option "InternalEmbeddedDesigner" is
        /// true; otherwise both outputs are null. The container takes the root component, and a
        /// borderless TDataModuleForm becomes its root control, parented into the container and
        /// made visible. The sizer is then given the designer and control and resized, and
        /// FormResize runs before the host is created.
        /// </summary>
        protected internal void CreateDesignerForm([System.Runtime.InteropServices.In] IDesigner Designer, System.ComponentModel.Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer)
        {
            Elrevia.Studio.ToolsAPI.IOTAService ideService = (Elrevia.Studio.ToolsAPI.IOTAService)ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService));
            // The option value is unboxed straight to bool, so a null or non-boolean value throws
            // here.
            bool experimental = (bool)((Elrevia.Studio.ToolsAPI.IOTAOptions)ideService.EnvironmentOptions).GetOptionValue("InternalEmbeddedDesigner");
            if (experimental)
            {
                TFormContainerForm Form = new TFormContainerForm(Designer);
                Form.RootComponent = Root;
                TDataModuleForm MainForm = new TDataModuleForm(Root, Designer);
                unchecked
                {
                    MainForm.BorderStyle = TFormBorderStyle.@bsNone;
                    Form.RootControl = MainForm;
                    ((TWinControl)Form.Control).Parent = (TWinControl)Form;
                    Form.Control.Visible = true;
                    Form.SizerControl.Designer = Designer;
                    Form.SizerControl.Control = Form.Control;
                    Form.SizerControl.ResizeControl();
                    MainForm.FormResize((System.Object)MainForm);
                    DesignForm = new DesignFormHost(Form);
                    // Components are placed into the data-module form's own container, and the
                    // container form records that same control as its ComponentContainer.
                    ComponentContainer = MainForm.Container;
                    Form.ComponentContainer = ComponentContainer;
                }
                return;
            }
            DesignForm = null;
            ComponentContainer = null;
        }
        
        void ICustomDesignForm80.CreateDesignerForm(IDesigner Designer, System.ComponentModel.Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer)
        {
            CreateDesignerForm(Designer, Root, out DesignForm, out ComponentContainer);
        }
        
        static TEmbeddedDataModuleCustomModule()
        {
            unchecked
            {
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VclFormContainer).TypeHandle);
            }
        }
        
        public TEmbeddedDataModuleCustomModule(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.In] IDesigner ADesigner) : base(ARoot, ADesigner)
        {
        }
        
    }
    
    /// <summary>
    /// Custom module whose validation and designer construction match
    /// TEmbeddedDataModuleCustomModule, likewise built on a TDataModuleForm.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.VclFormContainer")]
    public class TIDESourceModuleCustomModule : TCustomModule, ICustomDesignForm80
    {
        public override bool ValidateComponentClass([Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] ClassReference ComponentClass)
        {
            // Rejects any class inheriting from the class named "TCONTROL", on top of the base
            // module's checks.
            return (bool)((bool)base.ValidateComponentClass(ComponentClass) && !(bool)Elrevia.Vcl.Design.Units.DesignEditors.ClassInheritsFrom(ComponentClass, "TCONTROL"));
        }
        
        protected internal void CreateDesignerForm([System.Runtime.InteropServices.In] IDesigner Designer, System.ComponentModel.Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer)
        {
            Elrevia.Studio.ToolsAPI.IOTAService ideService = (Elrevia.Studio.ToolsAPI.IOTAService)ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService));
            // The same environment option gates this module; when it is false, both outputs come
            // back null.
            bool experimental = (bool)((Elrevia.Studio.ToolsAPI.IOTAOptions)ideService.EnvironmentOptions).GetOptionValue("InternalEmbeddedDesigner");
            if (experimental)
            {
                TFormContainerForm Form = new TFormContainerForm(Designer);
                Form.RootComponent = Root;
                TDataModuleForm MainForm = new TDataModuleForm(Root, Designer);
                unchecked
                {
                    MainForm.BorderStyle = TFormBorderStyle.@bsNone;
                    Form.RootControl = MainForm;
                    ((TWinControl)Form.Control).Parent = (TWinControl)Form;
                    Form.Control.Visible = true;
                    Form.SizerControl.Designer = Designer;
                    Form.SizerControl.Control = Form.Control;
                    Form.SizerControl.ResizeControl();
                    MainForm.FormResize((System.Object)MainForm);
                    DesignForm = new DesignFormHost(Form);
                    ComponentContainer = MainForm.Container;
                    Form.ComponentContainer = ComponentContainer;
                }
                return;
            }
            DesignForm = null;
            ComponentContainer = null;
        }
        
        void ICustomDesignForm80.CreateDesignerForm(IDesigner Designer, System.ComponentModel.Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer)
        {
            CreateDesignerForm(Designer, Root, out DesignForm, out ComponentContainer);
        }
        
        static TIDESourceModuleCustomModule()
        {
            unchecked
            {
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VclFormContainer).TypeHandle);
            }
        }
        
        public TIDESourceModuleCustomModule(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.In] IDesigner ADesigner) : base(ARoot, ADesigner)
        {
        }
        
    }
    
    /// <summary>
    /// Custom module for a windowed-control root. It builds the same container and sizer setup but
    /// uses a TWinControlForm, and it keeps the base class's component-class validation.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.VclFormContainer")]
    public class TEmbeddedWinControlCustomModule : TCustomModule, ICustomDesignForm80
    {
        public void CreateDesignerForm([System.Runtime.InteropServices.In] IDesigner Designer, System.ComponentModel.Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer)
        {
            Elrevia.Studio.ToolsAPI.IOTAService ideService = (Elrevia.Studio.ToolsAPI.IOTAService)ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService));
            bool experimental = (bool)((Elrevia.Studio.ToolsAPI.IOTAOptions)ideService.EnvironmentOptions).GetOptionValue("InternalEmbeddedDesigner");
            if (experimental)
            {
                TFormContainerForm Form = new TFormContainerForm(Designer);
                Form.RootComponent = Root;
                // The inner form is told whether the module's attributes include cmaVirtualSize; a
                // zero result from the mask means false.
                TWinControlForm MainForm = new TWinControlForm(Designer, (this.GetAttributes() & TCustomModuleAttributes.cmaVirtualSize) != 0);
                unchecked
                {
                    MainForm.BorderStyle = TFormBorderStyle.@bsNone;
                    Form.RootControl = MainForm;
                    ((TWinControl)Form.Control).Parent = (TWinControl)Form;
                    Form.Control.Visible = true;
                    Form.SizerControl.Designer = Designer;
                    Form.SizerControl.Control = Form.Control;
                    Form.SizerControl.ResizeControl();
                    DesignForm = new DesignFormHost(Form);
                    // Unlike the data-module modules, the root itself becomes the component
                    // container and is reparented into the inner form. A root that is not a
                    // TWinControl makes this cast throw.
                    ComponentContainer = (TWinControl)((System.ComponentModel.Component)Root);
                    ComponentContainer.Parent = (TWinControl)MainForm;
                    Form.ComponentContainer = ComponentContainer;
                }
                return;
            }
            DesignForm = null;
            ComponentContainer = null;
        }
        
        static TEmbeddedWinControlCustomModule()
        {
            unchecked
            {
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VclFormContainer).TypeHandle);
            }
        }
        
        public TEmbeddedWinControlCustomModule(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.In] IDesigner ADesigner) : base(ARoot, ADesigner)
        {
        }
        
    }
    
    /// <summary>
    /// Frame module: nestable, with a single verb that turns the frame's class into a template
    /// through the IDE environment.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.VclFormContainer")]
    public class TFrameModule : TEmbeddedWinControlCustomModule
    {
        /// <summary>
        /// Proceeds only if the root can be saved. It then streams, in order, the root's bounds as
        /// left, top, right and bottom, a signature, the class name, a component name made of the
        /// class name plus "1", and four list ends. Example: Left 10, Top 20, Width 200, Height 100
        /// writes 10, 20, 210, 120. The stream and a list holding the class's unit name are then
        /// passed to RequestTemplate.
        /// </summary>
        public override void ExecuteVerb(int Index)
        {
            if (CanRootBeSaved(this, TComponentHelper.get_Name(Root)))
            {
                TStream Stream = new TMemoryStream();
                try
                {
                    TWriter Writer = new TWriter(Stream, (int)128);
                    System.ComponentModel.Component R;
                    try
                    {
                        R = (System.ComponentModel.Component)Root;
                        // A root that is not a TWinControl writes no bounds, so the stream starts
                        // directly with the signature.
                        if (R is TWinControl)
                        {
                            TWinControl Ctrl = (TWinControl)R;
                            Writer.WriteInteger(Ctrl.Left);
                            Writer.WriteInteger(Ctrl.Top);
                            Writer.WriteInteger(Ctrl.Left + Ctrl.Width);
                            Writer.WriteInteger(Ctrl.Top + Ctrl.Height);
                        }
                        Writer.WriteSignature();
                        Writer.WriteStr(TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetClassReference((object)R)));
                        Writer.WriteStr(System.String.Concat(TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetClassReference((object)R)), (string)"1"));
                        Writer.WriteListEnd();
                        Writer.WriteListEnd();
                        Writer.WriteListEnd();
                        Writer.WriteListEnd();
                    }
                    finally
                    {
                        // The writer is freed before the stream is handed on, while the stream
                        // itself stays alive until the outer finally.
                        Writer.Free();
                    }
                    TStrings Units = new TStringList();
                    try
                    {
                        // The unit list starts with the unit declaring the root's class, and the
                        // same unit name is passed separately to RequestTemplate.
                        Units.Add(Elrevia.Vcl.Units.TypInfo.GetTypeData(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.GetClassReference((object)R))).UnitName());
                        ((IInternalRoot)(object)Designer).Designer.Environment.RequestTemplate(Elrevia.Vcl.Units.TypInfo.GetTypeData(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.GetClassReference((object)R))).UnitName(), TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetClassReference((object)R)), Stream, Units);
                    }
                    finally
                    {
                        Units.Free();
                    }
                }
                finally
                {
                    Stream.Free();
                }
            }
        }
        
        public override bool Nestable()
        {
            // Frames may be nested inside other designed roots.
            return (bool)true;
        }
        
        public override System.String GetVerb(int Index)
        {
            string Result = default(string);
            // Only index 0 has a caption, matching the verb count of 1; any other index yields
            // null.
            if (Index == 0)
            {
                Result = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.VclFormContainer), "Elrevia.Vcl.Design.VclFormContainer:sFrameAddToPalette");
            }
            return (System.String)Result;
        }
        
        public override int GetVerbCount()
        {
            return (int)1;
        }
        
        /// <summary>
        /// Throws a formatted exception naming the component's class when bit 1 of its
        /// ComponentStyle is clear. The frame-specific check runs only for components that pass.
        /// </summary>
        public override void ValidateComponent(System.ComponentModel.Component Component)
        {
            if (((int)TComponentHelper.get_ComponentStyle(Component) & 1) == 0)
            {
                unchecked
                {
                    ClassReference exceptionClass = Elrevia.Delphi.Units.System.ClassReferenceFromHandle(typeof(System.Exception).TypeHandle);
                    string message = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.VclFormContainer), "Elrevia.Vcl.Design.VclFormContainer:SClassNotApplicableInFrame");
                    object[] args = new object[1];
                    args[0] = (object)TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetClassReference((object)Component));
                    throw ExceptionHelper.CreateFmt(exceptionClass, message, args);
                }
            }
            Elrevia.Vcl.Design.Units.VclFormContainer.ValidateFrameComponent(Component, Root);
        }
        
        static TFrameModule()
        {
            unchecked
            {
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VclFormContainer).TypeHandle);
            }
        }
        
        public TFrameModule(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.In] IDesigner ADesigner) : base(ARoot, ADesigner)
        {
        }
        
        /// <summary>
        /// Looks up the root's designer by name through this module's designer. It returns false
        /// when no designer or module is found, or when the module is unnamed and SaveModule fails.
        /// It returns true otherwise, so an unnamed module must be saved before its frame can be
        /// used.
        /// </summary>
        private static bool CanRootBeSaved([System.Runtime.InteropServices.In] TFrameModule module, [System.Runtime.InteropServices.In] string rootName)
        {
            bool Result = false;
            IInternalRoot Designer = (IInternalRoot)(object)module.Designer;
            Designer = (IInternalRoot)(object)((IComponentDesigner)Designer.Designer).FindRoot(rootName);
            if (Designer != null)
            {
                IDesignerModule Module = Designer.Module;
                if (Module != null)
                {
                    if (Module.Unnamed && !Module.SaveModule())
                    {
                        return Result;
                    }
                    Result = true;
                }
            }
            return (bool)Result;
        }
        
    }
    
    /// <summary>
    /// Frame module that adds nothing to TFrameModule beyond its own static initialisation.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.VclFormContainer")]
    public class TIDEFrameModule : TFrameModule
    {
        static TIDEFrameModule()
        {
            unchecked
            {
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VclFormContainer).TypeHandle);
            }
        }
        
        public TIDEFrameModule(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.In] IDesigner ADesigner) : base(ARoot, ADesigner)
        {
        }
        
    }
    
    /// <summary>
    /// Structure-tree node for a control; the constructor that takes only the item sets image index
    /// 6.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.VCLSprigs")]
    public class TControlSprig : TComponentSprig
    {
        public TControlSprig(System.MarshalByRefObject AItem) : base(AItem)
        {
            unchecked
            {
                this.ImageIndex = (short)6;
            }
        }
        
        public override bool DragOverTo(TSprig AParent)
        {
            // A control may be dragged only onto a control node or window-root node whose control
            // has ControlStyle bit 1 set; DragDropTo applies the same test. The parent's item is
            // cast to TControl, so a non-control item throws.
            return (bool)((AParent is TControlSprig || AParent is TWinControlRootSprig) && ((int)((TControl)AParent.Item).ControlStyle & 1) != 0);
        }
        
        public override bool DragDropTo(TSprig AParent)
        {
            return (bool)((AParent is TControlSprig || AParent is TWinControlRootSprig) && ((int)((TControl)AParent.Item).ControlStyle & 1) != 0);
        }
        
        static TControlSprig()
        {
            unchecked
            {
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLSprigs).TypeHandle);
            }
        }
        
        public TControlSprig(System.MarshalByRefObject AItem, TSprig AOwner) : base(AItem, AOwner)
        {
        }
        
        public TControlSprig()
        {
        }
        
    }
    
    /// <summary>
    /// Root tree node for a windowed control, accepting its own direct children and palette drops.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.VCLSprigs")]
    public class TWinControlRootSprig : TRootSprig
    {
        public TWinControlRootSprig(System.MarshalByRefObject AItem) : base(AItem)
        {
            unchecked
            {
                // Picks the image from CUIControlImageIndex by the control's style bit: index 1
                // when ControlStyle bit 1 is set, 0 otherwise.
                this.ImageIndex = (short)Elrevia.Vcl.Design.Units.TreeIntf.CUIControlImageIndex[((int)((TControl)Item).ControlStyle & 1) != 0 ? (int)1 : (int)0];
            }
        }
        
        public override bool DragOver(TSprig AItem)
        {
            // Only items owned directly by this root node can be dragged over it, and the
            // control-level check must also pass.
            return (bool)(Object.Equals((System.Object)AItem.Owner(), (System.Object)this) && Elrevia.Vcl.Design.Units.VCLSprigs.CanDragOverControl((TSprig)this, AItem));
        }
        
        public override bool DragDrop(TSprig AItem)
        {
            // Because && binds tighter than ||, this reads as (owned by this, a control sprig, and
            // DropControl succeeds) or (any component sprig and the base drop succeeds).
            // TControlSprig derives from TComponentSprig, so a control sprig that fails the first
            // part can still be taken by the base.
            return (bool)(Object.Equals((System.Object)AItem.Owner(), (System.Object)this) && (bool)(AItem is TControlSprig && Elrevia.Vcl.Design.Units.VCLSprigs.DropControl((TSprig)this, AItem)) || AItem is TComponentSprig && base.DragDrop(AItem));
        }
        
        public override bool PaletteOver(TSprig.SprigClass ASprigClass, [Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] ClassReference AClass)
        {
            // Accepts palette items the control check allows, plus any sprig class inheriting from
            // the component sprig factory's class.
            return (bool)(Elrevia.Vcl.Design.Units.VCLSprigs.CanPaletteOverControl((TSprig)this, ASprigClass, AClass) || TInformant.InheritsFrom(ASprigClass, (ClassReference)TComponentSprig.ComponentSprigFactory.Instance));
        }
        
        static TWinControlRootSprig()
        {
            unchecked
            {
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLSprigs).TypeHandle);
            }
        }
        
        public TWinControlRootSprig()
        {
        }
        
    }
    
    /// <summary>
    /// Tree node for a windowed control inside a root; it picks its image the same way as the root
    /// node.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.VCLSprigs")]
    public class TWinControlSprig : TControlSprig
    {
        public TWinControlSprig(System.MarshalByRefObject AItem) : base(AItem)
        {
            unchecked
            {
                this.ImageIndex = (short)Elrevia.Vcl.Design.Units.TreeIntf.CUIControlImageIndex[((int)((TControl)Item).ControlStyle & 1) != 0 ? (int)1 : (int)0];
            }
        }
        
        public override bool DragOver(TSprig AItem)
        {
            // Unlike the root node, this requires the dragged item to be a sibling: its owner must
            // equal this node's owner, not this node.
            return (bool)(Object.Equals((System.Object)AItem.Owner(), (System.Object)this.Owner()) && Elrevia.Vcl.Design.Units.VCLSprigs.CanDragOverControl((TSprig)this, AItem));
        }
        
        public override bool DragDrop(TSprig AItem)
        {
            return (bool)(Object.Equals((System.Object)AItem.Owner(), (System.Object)this.Owner()) && Elrevia.Vcl.Design.Units.VCLSprigs.DropControl((TSprig)this, AItem));
        }
        
        public override bool PaletteOver(TSprig.SprigClass ASprigClass, [Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] ClassReference AClass)
        {
            // Only the control check applies here, without the component-sprig fallback that the
            // root node allows.
            return Elrevia.Vcl.Design.Units.VCLSprigs.CanPaletteOverControl((TSprig)this, ASprigClass, AClass);
        }
        
        static TWinControlSprig()
        {
            unchecked
            {
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLSprigs).TypeHandle);
            }
        }
        
        public TWinControlSprig(System.MarshalByRefObject AItem, TSprig AOwner) : base(AItem, AOwner)
        {
        }
        
        public TWinControlSprig()
        {
        }
        
    }
    
}
