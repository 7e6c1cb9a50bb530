/*
 * Adapts a generic component root to VCL forms, frames and data modules: InitCustomModule picks or
 * builds the host form (acu) and the windowed container (acv), InitializeDesigner then builds the
 * design surface and its TDesigner, and DeinitializeDesigner takes them apart again. Through many
 * interfaces it answers the IDE's editing queries: clipboard cut, copy and paste, edit-state
 * flags, tab order, creation order of non-visual components, alignment availability, scaling and
 * flipping. It does this mostly by reading Selections, Root and the container. Form and Container
 * expose the two fields, and most window operations go through Form, so they depend on
 * InitCustomModule having run. A large remaining set of members forwards unchanged to
 * TComponentRoot, so each explicit interface implementation reaches the base behavior.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design
{
    internal partial class VclFormRoot : TComponentRoot, IFile, IRoot, IInternalRoot, IDesigner, ISurfaceHost, Elrevia.Studio.ToolsAPI.IOTAScaleable, Elrevia.Studio.ToolsAPI.IOTATabOrderable, Elrevia.Studio.ToolsAPI.IOTACreateOrderable, IEditHandler, IHintMessage, IImageListProvider, Elrevia.Studio.ToolsAPI.IOTAAlignable, Elrevia.Studio.ToolsAPI.IOTAAlignableState, IWindowsSurface, IDesigner70, IDesigner60, IDesigner80
    {
        /// <summary>
        /// ControlStyle bit treated as "accepts child controls". FindSelectionContainer and
        /// RefuseChildren test it, and RefuseChildren and ForceRefuseChildren clear it.
        /// </summary>
        private const int AcceptsControlsFlag = 1;
        /// <summary>
        /// Standard Windows message telling a window to cancel modes such as mouse capture;
        /// CancelModes passes it on.
        /// </summary>
        private const uint WM_CANCELMODE = 31;
        /// <summary>
        /// Standard clipboard format identifiers for ANSI and Unicode text. CanPaste accepts either
        /// one when PossibleStream approves the text.
        /// </summary>
        private const ushort CF_TEXT = 1;
        private const ushort CF_UNICODETEXT = 13;
        /// <summary>
        /// Button set handed to MessageDlg by QueryRedirectLinks and NonAncestorDeleteWarning; both
        /// then map the Yes, No and Cancel results declared below.
        /// </summary>
        private const int YesNoCancelButtons = 11;
        /// <summary>
        /// Modal results compared against dialog return values; ModalResultIgnoreAll is only
        /// matched in RootReadError and ModalResultOk only there as well.
        /// </summary>
        private const int ModalResultOk = 1;
        private const int ModalResultCancel = 2;
        private const int ModalResultYes = 6;
        private const int ModalResultNo = 7;
        private const int ModalResultIgnoreAll = 42;

        /// <summary>
        /// Scans the parent's direct children in index order and returns the first windowed one
        /// whose TabOrder equals tabOrder. Non-windowed children become null through the as-cast
        /// and are skipped. Returns null for a null parent or when nothing matches, and
        /// GetTabCompCount uses that null as its stop condition.
        /// </summary>
        internal TWinControl FindChildByTabOrder(TWinControl parent, int tabOrder)
        {
            if (parent != null)
            {
                // With zero children lastIndex is -1, so the loop body never runs and the result
                // is null.
                int lastIndex = parent.ControlCount - 1;
                for (int index = 0; index <= lastIndex; index++)
                {
                    TWinControl child = parent.get_Controls(index) as TWinControl;
                    if (child != null && (int)child.TabOrder == tabOrder)
                    {
                        return child;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the windowed control whose children tab-order editing works on. It starts at the
        /// current parent and walks up through Parent, returning the first control that has
        /// AcceptsControlsFlag set and holds at least one windowed child.
        /// </summary>
        internal TWinControl FindSelectionContainer()
        {
            TWinControl container;
            Component currentParent = FindCurrentParent();
            // Stays null when the current parent is not a windowed control, so tab-order queries
            // then see no container.
            container = null;
            if (currentParent is TWinControl)
            {
                container = currentParent as TWinControl;
                // The walk stops at the host form's own form without testing it, so with no closer
                // match the result is that form. If a null Parent ends the chain first, the result
                // is null.
                for (; container != null && !ReferenceEquals(container, Form.GetForm()); container = container.Parent)
                {
                    // A control without the accepts bit is passed over even if it has windowed
                    // children, and the walk moves on to its parent.
                    if (((int)container.ControlStyle & AcceptsControlsFlag) != 0)
                    {
                        int lastIndex = container.ControlCount - 1;
                        for (int index = 0; index <= lastIndex; index++)
                        {
                            if (container.get_Controls(index) is TWinControl)
                            {
                                return container;
                            }
                        }
                    }
                }
            }
            return container;
        }

        /// <summary>
        /// Host form held in acu. InitCustomModule sets it, and DeinitializeDesigner and
        /// ClearRootReferences clear it, so callers outside that span can see null.
        /// </summary>
        protected internal IHostForm Form
        {
            get
            {
                var result = acu;
                return result;
            }
        }

        /// <summary>
        /// Windowed control that holds the designed controls, held in acv. Depending on the path in
        /// InitCustomModule it is the root itself, a container supplied by a custom module or data
        /// module form, or the host form's own form.
        /// </summary>
        protected internal TWinControl Container
        {
            get
            {
                var result = acv;
                return result;
            }
        }

        /// <summary>
        /// The class implements IDesigner itself, so the designer handed out is this same instance.
        /// </summary>
        protected internal IDesigner GetDesigner()
        {
            IDesigner result = this;
            return result;
        }

        IDesigner IRoot.GetDesigner()
        {
            return GetDesigner();
        }

        /// <summary>
        /// Opaque object stored in acy by SetInteropRoot and returned unchanged; nothing else in
        /// this class reads it.
        /// </summary>
        protected internal object GetInteropRoot()
        {
            var result = acy;
            return result;
        }

        object IRoot.GetInteropRoot()
        {
            return GetInteropRoot();
        }

        /// <summary>
        /// Reads the state from the host form, so it fails if Form is null.
        /// </summary>
        protected internal TDesignerState GetState()
        {
            var result = Form.GetDesignerState();
            return result;
        }

        TDesignerState IRoot.GetState()
        {
            return GetState();
        }

        /// <summary>
        /// The null check lets Hide run after DeinitializeDesigner or ClearRootReferences have
        /// cleared the host form.
        /// </summary>
        protected internal void Hide()
        {
            if (Form != null)
            {
                Form.HideWindow();
            }
        }

        void IRoot.Hide()
        {
            Hide();
        }

        protected internal void SetInteropRoot(object AInteropRoot)
        {
            acy = AInteropRoot;
        }

        void IRoot.SetInteropRoot(object AInteropRoot)
        {
            SetInteropRoot(AInteropRoot);
        }

        /// <summary>
        /// The order matters. Resurrect runs before the window is shown, and Activate(true) runs
        /// last because its full activation path checks Form.Visible, which is only true after
        /// Show.
        /// </summary>
        protected internal void Show()
        {
            Resurrect();
            Form.Show();
            Activate(true);
        }

        void IRoot.Show()
        {
            Show();
        }

        /// <summary>
        /// Same sequence as Show but with an explicit window state. A minimized window gets no
        /// Activate call at all, so neither the module nor the designer is notified in that case.
        /// </summary>
        protected internal void ShowAs(TShowState ShowState)
        {
            Resurrect();
            Form.ShowWindow(ShowState);
            if (ShowState != TShowState.ssMinimized)
            {
                Activate(true);
            }
        }

        void IRoot.ShowAs(TShowState ShowState)
        {
            ShowAs(ShowState);
        }

        /// <summary>
        /// Dragging is cancelled first. A selected component other than the root gets class help
        /// unless it is a control and ShowControlContextHelp returns true. With nothing selected or
        /// the root selected, help goes to RootBaseClass when that string is non-empty, otherwise
        /// to the root's runtime class name.
        /// </summary>
        protected internal void ShowComponentHelp()
        {
            SurfaceDesigner.CancelDragging();
            var selected = SelectedComponent();
            if (selected != null && !ReferenceEquals(selected, Root))
            {
                if (!(selected is TControl) || !ShowControlContextHelp(this, selected))
                {
                    Environment.ShowClassHelp(Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(selected)));
                }
            }
            else
            {
                string rootBaseClass = RootBaseClass;
                // The test is false for both a null and an empty string, so either one falls
                // through to the root's own class name.
                if (rootBaseClass?.Length > 0)
                {
                    Environment.ShowClassHelp(RootBaseClass);
                }
                else
                {
                    Environment.ShowClassHelp(Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Root)));
                }
            }
        }

        void IRoot.ShowComponentHelp()
        {
            ShowComponentHelp();
        }

        /// <summary>
        /// WM_CANCELMODE is passed to VclFormDesigner.a only when Windows.a() returns a non-zero
        /// value. The surface designer's drag is cancelled in every case.
        /// </summary>
        protected internal void CancelModes()
        {
            if (Elrevia.Vcl.Units.Windows.a() != 0U)
            {
                Elrevia.Vcl.Design.Units.VclFormDesigner.a(Elrevia.Vcl.Units.Windows.a(), WM_CANCELMODE, 0, 0);
            }
            SurfaceDesigner.CancelDragging();
        }

        void IInternalRoot.CancelModes()
        {
            CancelModes();
        }

        /// <summary>
        /// Saves whether the host window was visible in acx and, if it was, its window state in acw
        /// before hiding it; DesignerShow reads both back. A dormant root is left alone, and acx
        /// keeps whatever value it had before.
        /// </summary>
        protected internal void DesignerHide()
        {
            if (!IsDormant())
            {
                acx = Form.Visible;
                if (acx)
                {
                    acw = Form.GetWindowState();
                    Form.HideWindow();
                }
            }
        }

        void IInternalRoot.DesignerHide()
        {
            DesignerHide();
        }

        /// <summary>
        /// Restores the window only if it was visible at the last DesignerHide, using the saved
        /// state. acx starts false, so calling this without an earlier hide shows nothing.
        /// </summary>
        protected internal void DesignerShow()
        {
            if (!IsDormant() && acx)
            {
                Form.ShowWindow(acw);
            }
        }

        void IInternalRoot.DesignerShow()
        {
            DesignerShow();
        }

        /// <summary>
        /// Parameterless form used by IDesigner60. With false, Activate only reports this root to
        /// Designer.RootActivated.
        /// </summary>
        protected internal void Activate()
        {
            Activate(false);
        }

        void IDesigner60.Activate()
        {
            Activate();
        }

        /// <summary>
        /// Fills a 256-byte key-state buffer through Windows.a and converts it with
        /// KeyboardStateToShiftState. If that call returns zero, the result is the empty shift set.
        /// </summary>
        protected internal TShiftState GetShiftState()
        {
            TShiftState shiftState;
            var keyboardState = new byte[256];
            if (Elrevia.Vcl.Units.Windows.a(keyboardState) != (Elrevia.Delphi.LongBool)0)
            {
                shiftState = Elrevia.Vcl.Units.Forms.KeyboardStateToShiftState(keyboardState);
            }
            else
            {
                shiftState = default(TShiftState);
            }
            return shiftState;
        }

        TShiftState IDesigner60.GetShiftState()
        {
            return GetShiftState();
        }

        /// <summary>
        /// Scales only when the root is also the container, that is, when the designed control
        /// itself holds the controls. ScaleBy(Factor, 100) treats Factor as a percentage: Factor
        /// 150 turns a 200-pixel-wide container into 300 pixels. The form is then marked modified.
        /// </summary>
        protected internal void Scale(int Factor)
        {
            if (ReferenceEquals(Root, Container))
            {
                Container.ScaleBy(Factor, 100);
                Modified();
            }
        }

        void Elrevia.Studio.ToolsAPI.IOTAScaleable.Scale(int Factor)
        {
            Scale(Factor);
        }

        /// <summary>
        /// Counts tab orders upward from 0 until the first order with no matching windowed child,
        /// so the result is the length of the unbroken run that starts at 0. Children with orders
        /// 0, 1 and 3 give 2. A null container gives 0 because FindChildByTabOrder returns null at
        /// once.
        /// </summary>
        protected internal int GetTabCompCount()
        {
            int count = 0;
            for (var tabContainer = FindSelectionContainer(); FindChildByTabOrder(tabContainer, count) != null; count++)
            {
            }
            return count;
        }

        int Elrevia.Studio.ToolsAPI.IOTATabOrderable.GetTabCompCount()
        {
            return GetTabCompCount();
        }

        /// <summary>
        /// Looks up the windowed child at tab position Order in the selection container. The
        /// outputs are cleared first, so a false result always comes with null name, class name and
        /// component.
        /// </summary>
        protected internal bool GetTabCompInfo(int Order, out string Name, out string ClassName, out object Comp)
        {
            TWinControl tabContainer;
            TWinControl child;
            bool found = false;
            Name = null;
            ClassName = null;
            Comp = null;
            tabContainer = FindSelectionContainer();
            if (tabContainer != null)
            {
                child = FindChildByTabOrder(tabContainer, Order);
                if (child != null)
                {
                    found = true;
                    Name = ((TControl)child).Name;
                    // The class name is taken from the child's runtime class reference, so a
                    // subclass reports its own name rather than TWinControl.
                    ClassName = TControl.ClassName((TControl.ControlClassRef)((object)Elrevia.Delphi.Units.System.ClassOfObject(child) as TWinControl.WinControlClassRef));
                    Comp = child;
                }
            }
            return found;
        }

        /// <summary>
        /// A null Comp is ignored and nothing is marked modified. Order is narrowed to short for
        /// TTabOrder, and values outside the short range wrap under the default unchecked cast.
        /// </summary>
        protected internal void SetTabCompOrder(object Comp, int Order)
        {
            if (Comp != null)
            {
                (Comp as TWinControl).TabOrder = (TTabOrder)(short)Order;
                Modified();
            }
        }

        void Elrevia.Studio.ToolsAPI.IOTATabOrderable.SetTabCompOrder(object Comp, int Order)
        {
            SetTabCompOrder(Comp, Order);
        }

        /// <summary>
        /// Left, top and center-on-canvas alignment are unavailable when nothing is selected or
        /// when the root is among the selection. Every other affect, and these three in all other
        /// cases, report oasMultiple.
        /// </summary>
        protected internal Elrevia.Studio.ToolsAPI.OTAAlignableState GetAlignAffectState(Elrevia.Studio.ToolsAPI.OTAAffect Affect)
        {
            Elrevia.Studio.ToolsAPI.OTAAlignableState state = Elrevia.Studio.ToolsAPI.OTAAlignableState.oasMultiple;
            if (Affect == Elrevia.Studio.ToolsAPI.OTAAffect.oaLefts || Affect == Elrevia.Studio.ToolsAPI.OTAAffect.oaTops || Affect == Elrevia.Studio.ToolsAPI.OTAAffect.oaCenterOnCanvas)
            {
                if (Selections.Count == 0 || IsRootSelected())
                {
                    state = Elrevia.Studio.ToolsAPI.OTAAlignableState.oasUnavailable;
                }
            }
            return state;
        }

        Elrevia.Studio.ToolsAPI.OTAAlignableState Elrevia.Studio.ToolsAPI.IOTAAlignableState.GetAlignAffectState(Elrevia.Studio.ToolsAPI.OTAAffect Affect)
        {
            return GetAlignAffectState(Affect);
        }

        /// <summary>
        /// Size changes report oasMultiple for every affect value; the argument is not read.
        /// </summary>
        protected internal Elrevia.Studio.ToolsAPI.OTAAlignableState GetSizeAffectState(Elrevia.Studio.ToolsAPI.OTASizeAffect Affect)
        {
            var state = Elrevia.Studio.ToolsAPI.OTAAlignableState.oasMultiple;
            return state;
        }

        Elrevia.Studio.ToolsAPI.OTAAlignableState Elrevia.Studio.ToolsAPI.IOTAAlignableState.GetSizeAffectState(Elrevia.Studio.ToolsAPI.OTASizeAffect Affect)
        {
            return GetSizeAffectState(Affect);
        }

        /// <summary>
        /// Takes the handle of the container acv and narrows it to int; it needs acv to be set.
        /// </summary>
        protected internal int GetHandle()
        {
            int handle = (int)acv.Handle;
            return handle;
        }

        int IWindowsSurface.GetHandle()
        {
            return GetHandle();
        }

        protected internal int Handle
        {
            get
            {
                var handle = GetHandle();
                return handle;
            }
        }

        /// <summary>
        /// Creation-order listing covers only non-visual components. The component at Index is
        /// returned unless it is a control or IsNoIconComponent flags it; in those cases null marks
        /// the slot as skipped.
        /// </summary>
        protected internal object GetNVComp(int Index)
        {
            Component component = CompIndexToComponent(Index);
            object result;
            if (component is TControl || Elrevia.Vcl.Design.Units.ComponentDesigner.IsNoIconComponent(component))
            {
                result = null;
            }
            else
            {
                result = component;
            }
            return result;
        }

        object Elrevia.Studio.ToolsAPI.IOTACreateOrderable.GetNVComp(int Index)
        {
            return GetNVComp(Index);
        }

        /// <summary>
        /// Moves the component to position Order in its owner's component list and marks the form
        /// modified; a null Comp is ignored.
        /// </summary>
        protected internal void SetNVComp(object Comp, int Order)
        {
            if (Comp != null)
            {
                TComponentHelper.set_ComponentIndex(Comp as Component, Order);
                Modified();
            }
        }

        void Elrevia.Studio.ToolsAPI.IOTACreateOrderable.SetNVComp(object Comp, int Order)
        {
            SetNVComp(Comp, Order);
        }

        /// <summary>
        /// Sends each IDE edit command to the matching selection operation, with undo routed to
        /// DoUndelete. handled starts true and no case changes it, so the result is true for every
        /// action, including values that have no case.
        /// </summary>
        protected internal bool EditAction(TEditAction Action)
        {
            var handled = true;
            switch (Action)
            {
                case TEditAction.eaUndo:
                    DoUndelete();
                    break;
                case TEditAction.eaCut:
                    CutSelection();
                    break;
                case TEditAction.eaCopy:
                    CopySelection();
                    break;
                case TEditAction.eaPaste:
                    PasteSelection();
                    break;
                case TEditAction.eaDelete:
                    DeleteSelection();
                    break;
                case TEditAction.eaSelectAll:
                    SelectAll();
                    break;
                case TEditAction.eaPrint:
                    Print();
                    break;
            }
            return handled;
        }

        bool IEditHandler.EditAction(TEditAction Action)
        {
            return EditAction(Action);
        }

        /// <summary>
        /// Builds the edit-command flag set only when a container exists; without one the result is
        /// empty. Print comes from the host form, select-all depends on selection size, cut, copy
        /// and delete need a non-root selection, paste follows CanPaste, and create-template is
        /// only added on top of copy.
        /// </summary>
        protected internal TEditState GetEditState()
        {
            var state = new TEditState();
            if (Container != null)
            {
                if (Form.GetCanPrint())
                {
                    state = TEditState.esCanPrint;
                }
                else
                {
                    state = new TEditState();
                }
                // The root does not count against select-all. With Selections holding the root and
                // two components, and the root owning five components, selectedCount is 2, and 2 <
                // 5 sets esCanSelectAll.
                var selectedCount = Selections.Count;
                if (IsRootSelected())
                {
                    selectedCount--;
                }
                if (selectedCount < TComponentHelper.get_ComponentCount(Root))
                {
                    state |= TEditState.esCanSelectAll;
                }
                if (CanUndelete())
                {
                    state |= TEditState.esCanUndo;
                }
                // Delete is offered for any non-empty selection without the root. Cut and copy
                // also need SelectionCanBeCopied, which rejects selections that contain a no-icon
                // component.
                if (Selections.Count > 0 && !IsRootSelected())
                {
                    if (SelectionCanBeCopied(this))
                    {
                        state |= TEditState.esCanCut;
                        state |= TEditState.esCanCopy;
                    }
                    state |= TEditState.esCanDelete;
                }
                if (CanPaste())
                {
                    state |= TEditState.esCanPaste;
                }
                // This reads the copy flag set above, so it has to stay after the cut/copy block.
                if ((state & TEditState.esCanCopy) != 0 && SelectionCanBeTemplate(this))
                {
                    state |= TEditState.esCanCreateTemplate;
                }
            }
            return state;
        }

        TEditState IEditHandler.GetEditState()
        {
            return GetEditState();
        }

        /// <summary>
        /// Passes the message to the design surface when the surface implements IHintMessage;
        /// otherwise the message is reported as not being a hint.
        /// </summary>
        protected internal bool IsHintMsg(ref tagMSG Msg)
        {
            var surface = Surface;
            bool supported;
            bool isHint;
            IHintMessage hintMessage;
            object supportedObject;
            supported = Elrevia.Vcl.Units.SysUtils.Supports(surface, typeof(IHintMessage).TypeHandle, out supportedObject);
            hintMessage = supportedObject as IHintMessage;
            if (supported)
            {
                isHint = hintMessage.IsHintMsg(ref Msg);
            }
            else
            {
                isHint = false;
            }
            return isHint;
        }

        bool IHintMessage.IsHintMsg(ref tagMSG Msg)
        {
            return IsHintMsg(ref Msg);
        }

        /// <summary>
        /// The image list comes from the environment when it implements IImageListProvider, and is
        /// null otherwise.
        /// </summary>
        protected internal TCustomImageList GetImageList()
        {
            var environment = Environment;
            bool supported;
            TCustomImageList imageList;
            IImageListProvider provider;
            object supportedObject;
            supported = Elrevia.Vcl.Units.SysUtils.Supports(environment, typeof(IImageListProvider).TypeHandle, out supportedObject);
            provider = supportedObject as IImageListProvider;
            if (supported)
            {
                imageList = provider.GetImageList();
            }
            else
            {
                imageList = null;
            }
            return imageList;
        }

        TCustomImageList IImageListProvider.GetImageList()
        {
            return GetImageList();
        }

        /// <summary>
        /// Collects the classes needed for Obj into ClassList without duplicates, checking IndexOf
        /// before each Add. For a TPicture, the class of its graphic is added. Obj's own class is
        /// added when it has class info and is not a MarshalByRefObject. A TPicture without a
        /// graphic skips the first step only.
        /// </summary>
        protected internal override void AddClassProp(TList ClassList, object Obj)
        {
            if (Obj is TPicture && (Obj as TPicture).Graphic != null && ClassList.IndexOf((object)(Obj as TPicture).Graphic.ClassType()) < 0)
            {
                ClassList.Add((object)(Obj as TPicture).Graphic.ClassType());
            }
            if (Obj != null && !(Obj is MarshalByRefObject) && (object)Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Obj)) != null && ClassList.IndexOf((object)Elrevia.Delphi.TObjectHelper.ClassType(Obj)) < 0)
            {
                ClassList.Add((object)Elrevia.Delphi.TObjectHelper.ClassType(Obj));
            }
        }

        /// <summary>
        /// Only controls that have a parent are moved. When Windows.b returns non-zero for either
        /// rectangle, PlaceWithoutOverlap positions the control; otherwise ApplyAdjustment maps it
        /// from AdjustmentBounds into AdjustmentRect.
        /// </summary>
        protected internal override void AdjustComponent(Component Component, [In]TRect AdjustmentRect, [In]TRect AdjustmentBounds)
        {
            // Both rectangles are copied into a local AdjustmentInfo because Windows.b and
            // ApplyAdjustment take them by reference.
            AdjustmentInfo adjustment;
            adjustment.AdjustmentBounds = AdjustmentBounds;
            adjustment.AdjustmentRect = AdjustmentRect;
            if (Component is TControl && ((TControl)Component).Parent != null)
            {
                if (Elrevia.Vcl.Units.Windows.b(ref adjustment.AdjustmentRect) != (Elrevia.Delphi.LongBool)0 || Elrevia.Vcl.Units.Windows.b(ref adjustment.AdjustmentBounds) != (Elrevia.Delphi.LongBool)0)
                {
                    PlaceWithoutOverlap(this, Component);
                }
                else
                {
                    ApplyAdjustment(ref adjustment, Component);
                }
            }
        }

        /// <summary>
        /// Only classes that inherit from TWinControl can act as frames here.
        /// </summary>
        protected internal override bool CanClassBeFrame([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]Elrevia.Delphi.ClassReference Cls)
        {
            bool canBeFrame = Elrevia.Delphi.TObjectHelper.InheritsFrom(Cls, (Elrevia.Delphi.ClassReference)TWinControl.WinControlClassRef.Instance);
            return canBeFrame;
        }

        /// <summary>
        /// DisableAlign and EnableAlign nest in the VCL, so this call has to be balanced by
        /// EnableAlignments. Non-windowed roots have nothing to suspend.
        /// </summary>
        protected internal override void DisableAlignments()
        {
            if (Root is TWinControl)
            {
                (Root as TWinControl).DisableAlign();
            }
        }

        /// <summary>
        /// The steps run in this order: acv is dropped, the root is told it is being destroyed, and
        /// the host form undoes its designer setup for the root and is disposed if it implements
        /// IDisposable. Only then is acu cleared. Afterwards Form and Container both return null.
        /// </summary>
        protected internal override void DeinitializeDesigner()
        {
            acv = null;
            TComponentHelper.Destroying(Root);
            if (acu != null)
            {
                acu.DeinitializeDesigner(Root);
            }
            IHostForm hostForm = acu;
            bool supported;
            System.IDisposable disposable;
            object supportedObject;
            supported = Elrevia.Vcl.Units.SysUtils.Supports(hostForm, typeof(System.IDisposable).TypeHandle, out supportedObject);
            disposable = supportedObject as System.IDisposable;
            if (supported)
            {
                disposable.Dispose();
            }
            acu = null;
        }

        /// <summary>
        /// Releases the root through the Delphi TObject helper's Free.
        /// </summary>
        protected internal override void FreeRoot(Component Root)
        {
            Elrevia.Delphi.TObjectHelper.Free(Root);
        }

        /// <summary>
        /// Counterpart of DisableAlignments; only windowed roots are touched.
        /// </summary>
        protected internal override void EnableAlignments()
        {
            if (Root is TWinControl)
            {
                (Root as TWinControl).EnableAlign();
            }
        }

        /// <summary>
        /// Sets the new root name as the caption of the host form and, when the container is itself
        /// a form, of the container too, so both show the same name.
        /// </summary>
        protected internal override void FinalizeNewRoot(Component Component, [In]string RootName)
        {
            if (acu != null)
            {
                acu.Caption = RootName;
            }
            if (acv != null && acv is TCustomForm)
            {
                ((TCustomForm)(acv as TCustomForm)).Caption = RootName;
            }
        }

        /// <summary>
        /// Recovery for inherited roots is handed unchanged to FIRecov.FormInheritenceRecovery,
        /// including the frame flag and the component name it may rewrite.
        /// </summary>
        protected internal override TRecoveryResult InheritenceRecovery([In]string RootName, [In]string AncestorName, ref string ComponentName, [In]string Names, bool RecoveringFrame)
        {
            TRecoveryResult result = Elrevia.Vcl.Design.Units.FIRecov.FormInheritenceRecovery(RootName, AncestorName, ref ComponentName, Names, RecoveringFrame);
            return result;
        }

        /// <summary>
        /// Runs after InitCustomModule. For a windowed root it fills acv from the host form if acv
        /// is still empty. It then builds the VCL design surface over host form, container and
        /// root, passing this instance for the last three arguments, and wraps the surface,
        /// selection items and environment tools in a TDesigner. Unmodify comes last so that the
        /// setup does not leave the form marked as changed.
        /// </summary>
        protected internal override void InitializeDesigner()
        {
            if (acv == null && Root is TWinControl)
            {
                acv = (TWinControl)acu.GetForm();
            }
            Surface = Elrevia.Vcl.Design.Units.VCLSurface.GetVCLDesignSurface(acu, acv, Root, this, this, this);
            SurfaceDesigner = new TDesigner(Surface, Selections.Items, new TEnvironmentTools(Environment));
            Form.Unmodify();
        }

        /// <summary>
        /// Menu items are the only components exempt from the blank-name inheritance check.
        /// </summary>
        protected internal override bool IsBlankNameInheritenceException(Component Component)
        {
            bool isException = Component is TMenuItem;
            return isException;
        }

        /// <summary>
        /// Shows an error dialog built from the sRedirectLinks resource, filled with the root and
        /// component names. Yes and No map directly; any other result, including closing the
        /// dialog, gives qrCancel.
        /// </summary>
        protected internal override TQueryRedirectLinksResult QueryRedirectLinks([In]string RootName, [In]string ComponentName)
        {
            string messageFormat = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.VclFormDesigner), "Elrevia.Vcl.Design.VclFormDesigner:sRedirectLinks");
            TQueryRedirectLinksResult result;
            object[] args = new object[2]
            {
                RootName,
                ComponentName
            };
            switch (Elrevia.Vcl.Units.Dialogs.MessageDlg(Elrevia.Vcl.Units.SysUtils.Format(messageFormat, args), TMsgDlgType.mtError, (TMsgDlgButtons)YesNoCancelButtons, 25030))
            {
                case ModalResultYes:
                    result = TQueryRedirectLinksResult.qrYes;
                    break;
                case ModalResultNo:
                    result = TQueryRedirectLinksResult.qrNo;
                    break;
                default:
                    result = TQueryRedirectLinksResult.qrCancel;
                    break;
            }
            return result;
        }

        protected internal override void RedirectLinks(Component Root, [In]string LinkName)
        {
        }

        /// <summary>
        /// FormReadError reports the message and returns a modal result. OK maps to rerOK,
        /// IgnoreAll to rerIgnoreAll, and any other result to rerCancel.
        /// </summary>
        protected internal override TRootReadErrorResult RootReadError([In]string Message)
        {
            TRootReadErrorResult result;
            switch (Elrevia.Vcl.Design.Units.FormRead.FormReadError(Message))
            {
                case (TModalResult)ModalResultOk:
                    result = TRootReadErrorResult.rerOK;
                    break;
                case (TModalResult)ModalResultIgnoreAll:
                    result = TRootReadErrorResult.rerIgnoreAll;
                    break;
                default:
                    result = TRootReadErrorResult.rerCancel;
                    break;
            }
            return result;
        }

        protected internal override void SetDesignerListenerFor(Component Component)
        {
        }

        /// <summary>
        /// Windowed and non-windowed roots get different default arguments, and only the windowed
        /// set passes true as the last flag. Afterwards the host form's font is passed with the
        /// environment to VclFormDesigner.a, which needs acu to be set.
        /// </summary>
        protected internal override void SetRootDefaults(Component Component, [In]string RootName)
        {
            if (!(Root is TWinControl))
            {
                Form.SetFormDefaults(Root, RootName, 215, 150, false);
            }
            else
            {
                Form.SetFormDefaults(Root, RootName, 435, 300, true);
            }
            Elrevia.Vcl.Design.Units.VclFormDesigner.a(Environment, (TFont)acu.GetFont());
        }

        /// <summary>
        /// Chooses the host form (acu) and container (acv) by falling back through several sources
        /// until acu is set. A registered custom module is tried first through ICustomDesignForm80,
        /// which supplies both, then through the older ICustomDesignForm, whose form is wrapped in
        /// a HostForm. Without a result, a form root hosts itself, another windowed root goes
        /// through a TWinControlCustomModule, and a non-windowed root through a
        /// TDataModuleCustomModule; each tries the newer interface, then the older one, then a
        /// built-in form.
        /// </summary>
        protected internal override void InitCustomModule()
        {
            bool supportsDesignForm80;
            bool supportsDesignForm;
            bool dataModuleSupportsDesignForm;
            bool controlSupportsDesignForm;
            ICustomDesignForm designForm;
            ICustomDesignForm80 designForm80;
            TCustomForm hostedForm;
            if (CustomModule != null)
            {
                ICustomModule customModule = CustomModule;
                object supportedDesignForm80;
                supportsDesignForm80 = Elrevia.Vcl.Units.SysUtils.Supports(customModule, typeof(ICustomDesignForm80).TypeHandle, out supportedDesignForm80);
                designForm80 = supportedDesignForm80 as ICustomDesignForm80;
                if (supportsDesignForm80)
                {
                    designForm80.CreateDesignerForm(this, Root, out acu, out acv);
                }
                // Also reached when the newer interface is supported but leaves acu null.
                if (acu == null)
                {
                    ICustomModule legacyModule = CustomModule;
                    object supportedDesignForm;
                    supportsDesignForm = Elrevia.Vcl.Units.SysUtils.Supports(legacyModule, typeof(ICustomDesignForm).TypeHandle, out supportedDesignForm);
                    designForm = supportedDesignForm as ICustomDesignForm;
                    if (supportsDesignForm)
                    {
                        designForm.CreateDesignerForm(this, Root, out hostedForm, out acv);
                        // The older interface only supplies a bare form, so it is wrapped together
                        // with the environment to become the host form.
                        acu = new HostForm(hostedForm, Environment);
                    }
                }
            }
            if (acu == null)
            {
                if (Root is TWinControl)
                {
                    if (Root is TCustomForm)
                    {
                        // A form root serves as its own host window; acv is left for the final
                        // default below.
                        acu = new HostForm((TCustomForm)Root, Environment);
                    }
                    else
                    {
                        designForm80 = new TWinControlCustomModule(Root, this);
                        designForm80.CreateDesignerForm(this, Root, out acu, out acv);
                        if (acu == null)
                        {
                            ICustomDesignForm80 controlModule = designForm80;
                            object controlDesignForm;
                            controlSupportsDesignForm = Elrevia.Vcl.Units.SysUtils.Supports(controlModule, typeof(ICustomDesignForm).TypeHandle, out controlDesignForm);
                            designForm = controlDesignForm as ICustomDesignForm;
                            if (controlSupportsDesignForm)
                            {
                                designForm.CreateDesignerForm(this, Root, out hostedForm, out acv);
                            }
                            else
                            {
                                // Built-in fallback: the root itself becomes the container, and
                                // the hosting form is told to use virtual sizing when the custom
                                // module's attributes include cmaVirtualSize.
                                hostedForm = new TWinControlForm(this, (CustomModule.GetAttributes() & TCustomModuleAttributes.cmaVirtualSize) != 0);
                                acv = (TWinControl)Root;
                            }
                            acu = new HostForm(hostedForm, Environment);
                        }
                    }
                }
                else
                {
                    designForm80 = new TDataModuleCustomModule(Root, this);
                    designForm80.CreateDesignerForm(this, Root, out acu, out acv);
                    if (acu == null)
                    {
                        ICustomDesignForm80 dataModule = designForm80;
                        object dataModuleDesignForm;
                        dataModuleSupportsDesignForm = Elrevia.Vcl.Units.SysUtils.Supports(dataModule, typeof(ICustomDesignForm).TypeHandle, out dataModuleDesignForm);
                        designForm = dataModuleDesignForm as ICustomDesignForm;
                        if (dataModuleSupportsDesignForm)
                        {
                            designForm.CreateDesignerForm(this, Root, out hostedForm, out acv);
                        }
                        else
                        {
                            // A TDataModuleForm hosts the non-windowed root, and that form's
                            // Container becomes acv.
                            hostedForm = new TDataModuleForm(Root, this);
                            acv = ((TDataModuleForm)hostedForm).Container;
                        }
                        acu = new HostForm(hostedForm, Environment);
                    }
                }
            }
            // Any path that set a host form but no container falls back to the host form's own
            // form.
            if (acv == null)
            {
                acv = (TWinControl)acu.GetForm();
            }
        }

        /// <summary>
        /// Goes from the instance's persistent helper to its root designer and returns that
        /// designer's root when it implements IDesignerHook. A null instance, or a designer of
        /// another type, gives null.
        /// </summary>
        protected internal override Component FindRootOf(MarshalByRefObject Instance)
        {
            bool supported;
            Component root = null;
            if (Instance != null)
            {
                IDesignerNotify rootDesigner = (Elrevia.Delphi.Units.System.GetClassHelper((object)Instance, typeof(TPersistentHelper)) as Elrevia.Vcl.IPersistentHost).GetRootDesigner();
                IDesignerHook designerHook;
                object supportedObject;
                supported = Elrevia.Vcl.Units.SysUtils.Supports(rootDesigner, typeof(IDesignerHook).TypeHandle, out supportedObject);
                designerHook = supportedObject as IDesignerHook;
                if (supported)
                {
                    root = designerHook.GetRoot();
                }
            }
            return root;
        }

        /// <summary>
        /// Asks before deleting components that are not in the ancestor. The result starts at
        /// dwCancel, so any modal result other than Yes or No also cancels.
        /// </summary>
        protected internal override TDeleteWarnResult NonAncestorDeleteWarning([In]string Name, [In]string NonAncestors)
        {
            TDeleteWarnResult result = TDeleteWarnResult.dwCancel;
            string messageFormat = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sAncestorDeleteWarning");
            object[] args = new object[2]
            {
                Name,
                NonAncestors
            };
            switch (Elrevia.Vcl.Units.Dialogs.MessageDlg(Elrevia.Vcl.Units.SysUtils.Format(messageFormat, args), TMsgDlgType.mtWarning, (TMsgDlgButtons)YesNoCancelButtons, 0))
            {
                case ModalResultYes:
                    result = TDeleteWarnResult.dwYes;
                    break;
                case ModalResultNo:
                    result = TDeleteWarnResult.dwNo;
                    break;
                case ModalResultCancel:
                    result = TDeleteWarnResult.dwCancel;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Non-windowed objects report zero children, so tree walks through GetControl stop at
        /// them.
        /// </summary>
        protected internal override int GetControlCount(MarshalByRefObject APersistent)
        {
            int count;
            if (APersistent != null && APersistent is TWinControl)
            {
                count = ((TWinControl)(APersistent as TWinControl)).ControlCount;
            }
            else
            {
                count = 0;
            }
            return count;
        }

        /// <summary>
        /// Returns null for non-windowed objects; for windowed ones Index goes straight to Controls
        /// without a range check.
        /// </summary>
        protected internal override Component GetControl(MarshalByRefObject APersistent, int Index)
        {
            Component control;
            if (APersistent != null && APersistent is TWinControl)
            {
                control = (APersistent as TWinControl).get_Controls(Index);
            }
            else
            {
                control = null;
            }
            return control;
        }

        protected internal override bool IsTControl(MarshalByRefObject APersistent)
        {
            bool isControl = APersistent is TControl;
            return isControl;
        }

        /// <summary>
        /// Controls report their visual Parent, other components their Owner, and anything else
        /// null. In this tree a non-visual component therefore sits under the component that owns
        /// it.
        /// </summary>
        protected internal override Component GetParent(MarshalByRefObject APersistent)
        {
            Component parent;
            if (APersistent is TControl)
            {
                parent = (APersistent as TControl).Parent;
            }
            else if (APersistent is Component)
            {
                parent = TComponentHelper.get_Owner(APersistent as Component);
            }
            else
            {
                parent = null;
            }
            return parent;
        }

        /// <summary>
        /// Clears the accepts-controls bit on a windowed component only when its parent lacks that
        /// bit too, so a control inside an accepting container keeps it. The code reads
        /// control.Parent, so the component must already be parented.
        /// </summary>
        protected internal override void RefuseChildren(Component Component)
        {
            if (Component is TWinControl)
            {
                TWinControl control = Component as TWinControl;
                if (((int)control.Parent.ControlStyle & AcceptsControlsFlag) == 0)
                {
                    control.ControlStyle = control.ControlStyle & ~(TControlStyle)AcceptsControlsFlag;
                }
            }
        }

        /// <summary>
        /// Unlike RefuseChildren, this clears the accepts-controls bit whatever the parent allows.
        /// </summary>
        protected internal override void ForceRefuseChildren(Component Component)
        {
            if (Component is TWinControl)
            {
                TWinControl control = Component as TWinControl;
                control.ControlStyle = control.ControlStyle & ~(TControlStyle)AcceptsControlsFlag;
            }
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        protected internal override Elrevia.Delphi.ClassReference GetActiveClassGroup()
        {
            // The active class group is always the one for TForm.
            Elrevia.Delphi.ClassReference classGroup = TForm.FormClassRef.Instance;
            return classGroup;
        }

        protected internal override bool SendRootComponent()
        {
            // True when the host form's form is a different object from the root, as happens when
            // the root is placed inside a separate design form.
            bool send = !ReferenceEquals(Form.GetForm(), Root);
            return send;
        }

        /// <summary>
        /// Drops both references without any of the teardown steps DeinitializeDesigner performs.
        /// </summary>
        protected internal override void ClearRootReferences()
        {
            acu = null;
            acv = null;
        }

        /// <summary>
        /// Parents new instances to the host form's form; with no host form the instance is left as
        /// it is.
        /// </summary>
        protected internal override void SetInstanceParent(Component Instance)
        {
            if (Form != null)
            {
                TComponentHelper.SetComponentParent(Instance, Form.GetForm());
            }
        }

        /// <summary>
        /// With a selection and AllLevels false, each selected item flips its own children.
        /// Otherwise the whole container flips at the requested depth, and the surface's
        /// FlipContainers runs afterwards. Modified is called both before and after the change on
        /// each path. With AllLevels true, the selection is ignored.
        /// </summary>
        protected internal override void FlipChildren(bool AllLevels)
        {
            if (Selections != null && Selections.Count > 0 && !AllLevels)
            {
                Modified();
                int lastIndex = Selections.Count - 1;
                for (int index = 0; index <= lastIndex; index++)
                {
                    ((IInternalItem)(object)Selections.Items[index]).FlipChildren();
                }
                Modified();
            }
            else if (Container != null)
            {
                Modified();
                Container.FlipChildren(AllLevels);
                Surface.FlipContainers();
                Modified();
            }
        }

        /// <summary>
        /// Full activation happens only when Activating is true and the form is visible: the module
        /// is activated, the designer is told this root is active, and the form editor, when
        /// present, is notified. In every other case only Designer.RootActivated is called.
        /// </summary>
        public void Activate(bool Activating)
        {
            if (Activating && Form.Visible)
            {
                Module.Activate(true);
                Designer.RootActivated(this);
                if (OTAFormEditor != null)
                {
                    OTAFormEditor.NotifyActivate();
                }
            }
            else
            {
                Designer.RootActivated(this);
            }
        }

        /// <summary>
        /// An empty selection leaves the clipboard untouched. ForceCommonParent runs before the
        /// selection is streamed, and the stream is freed in finally even if streaming or the
        /// clipboard copy throws.
        /// </summary>
        public void CopySelection()
        {
            if (Selections.Count > 0)
            {
                ForceCommonParent();
                var stream = new TMemoryStream();
                try
                {
                    StreamSelection(stream, false, false, null);
                    Elrevia.Vcl.Design.Units.VCLEditors.CopyStreamToClipboard(stream);
                }
                finally
                {
                    stream.Free();
                }
            }
        }

        /// <summary>
        /// ValidateEdit runs before anything changes, and copying comes before deletion, so the
        /// removed components are already on the clipboard when they go.
        /// </summary>
        public void CutSelection()
        {
            Module.ValidateEdit();
            CopySelection();
            DeleteSelection();
        }

        /// <summary>
        /// Paste is possible when the clipboard holds the component format, or holds ANSI or
        /// Unicode text that PossibleStream accepts. Any exception while the clipboard is read
        /// gives false instead of propagating.
        /// </summary>
        public bool CanPaste()
        {
            bool canPaste;
            try
            {
                canPaste = Elrevia.Vcl.Units.Clipbrd.Clipboard().HasFormat(Elrevia.Vcl.Design.Units.VCLEditors.CF_COMPONENTS)
                    || ((Elrevia.Vcl.Units.Clipbrd.Clipboard().HasFormat(CF_TEXT) || Elrevia.Vcl.Units.Clipbrd.Clipboard().HasFormat(CF_UNICODETEXT))
                        && Elrevia.Vcl.Design.Units.DesignEditors.PossibleStream(Elrevia.Vcl.Units.Clipbrd.Clipboard().AsText));
            }
            catch (System.Exception)
            {
                canPaste = false;
            }
            return canPaste;
        }

        /// <summary>
        /// Checks CanPaste again, so an unusable clipboard makes this a no-op. The stream is read
        /// into the current parent with an empty rectangle and freed in finally even if reading
        /// fails.
        /// </summary>
        public void PasteSelection()
        {
            if (CanPaste())
            {
                Module.ValidateEdit();
                TStream stream = Elrevia.Vcl.Design.Units.VCLEditors.GetClipboardStream();
                try
                {
                    SelectReadStream(stream, FindCurrentParent(), true, Elrevia.Vcl.Design.Units.ComponentDesigner.EmptyRect);
                    Modified();
                }
                finally
                {
                    stream.Free();
                }
            }
        }

        /// <summary>
        /// Runs the VclFormDesigner class constructor before this class is first used.
        /// </summary>
        static VclFormRoot()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VclFormDesigner).TypeHandle);
        }

        /// <summary>
        /// All arguments go to TComponentRoot; the host form and container are set later by
        /// InitCustomModule.
        /// </summary>
        public VclFormRoot([In]IComponentDesigner Designer, [In]IDesignerModule AModule, [In]string AFileName, bool Existing, [In]IDatedStream RootStream, [In]IDatedStream DesignStream, [In]string ARootName, [In]string AAncestor, [In]string AFileSystem) : base(Designer, AModule, AFileName, Existing, RootStream, DesignStream, ARootName, AAncestor, AFileSystem)
        {
        }

        /// <summary>
        /// From here on, the protected internal members forward to the TComponentRoot member of the
        /// same name. Each is paired with explicit interface implementations that call it, so
        /// callers through IDesigner80, IDesigner60, IRoot, IFile, IInternalRoot and ISurfaceHost
        /// reach the base behavior.
        /// </summary>
        protected internal Elrevia.Delphi.TMethod CreateMethod([In]string Name, [In]IEventInfo AEventInfo)
        {
            var result = base.CreateMethod(Name, AEventInfo);
            return result;
        }

        Elrevia.Delphi.TMethod IDesigner80.CreateMethod(string Name, IEventInfo AEventInfo)
        {
            return CreateMethod(Name, AEventInfo);
        }

        protected internal void GetMethods([In]IEventInfo AEventInfo, TGetStrProc Proc)
        {
            base.GetMethods(AEventInfo, Proc);
        }

        void IDesigner80.GetMethods(IEventInfo AEventInfo, TGetStrProc Proc)
        {
            GetMethods(AEventInfo, Proc);
        }

        protected internal void SelectComponent([In]IDesignObject ADesignObject)
        {
            base.SelectComponent(ADesignObject);
        }

        void IDesigner80.SelectComponent(IDesignObject ADesignObject)
        {
            SelectComponent(ADesignObject);
        }

        /// <summary>
        /// new hides the base Modified. IInternalRoot, IDesigner60 and ISurfaceHost all route here,
        /// and so do the tab, creation-order, scale, flip and paste operations above.
        /// </summary>
        protected internal new void Modified()
        {
            base.Modified();
        }

        void IInternalRoot.Modified()
        {
            Modified();
        }

        void IDesigner60.Modified()
        {
            Modified();
        }

        void ISurfaceHost.Modified()
        {
            Modified();
        }

        protected internal Elrevia.Delphi.TMethod CreateMethod([In]string Name, TTypeData TypeData)
        {
            var result = base.CreateMethod(Name, TypeData);
            return result;
        }

        Elrevia.Delphi.TMethod IDesigner60.CreateMethod(string Name, TTypeData TypeData)
        {
            return CreateMethod(Name, TypeData);
        }

        protected internal string GetMethodName([In]Elrevia.Delphi.TMethod Method)
        {
            var result = base.GetMethodName(Method);
            return result;
        }

        string IDesigner60.GetMethodName(Elrevia.Delphi.TMethod Method)
        {
            return GetMethodName(Method);
        }

        protected internal void GetMethods(TTypeData TypeData, TGetStrProc Proc)
        {
            base.GetMethods(TypeData, Proc);
        }

        void IDesigner60.GetMethods(TTypeData TypeData, TGetStrProc Proc)
        {
            GetMethods(TypeData, Proc);
        }

        protected internal string GetPathAndBaseExeName()
        {
            var result = base.GetPathAndBaseExeName();
            return result;
        }

        string IDesigner60.GetPathAndBaseExeName()
        {
            return GetPathAndBaseExeName();
        }

        protected internal string GetPrivateDirectory()
        {
            var result = base.GetPrivateDirectory();
            return result;
        }

        string IDesigner60.GetPrivateDirectory()
        {
            return GetPrivateDirectory();
        }

        protected internal string GetBaseRegKey()
        {
            var result = base.GetBaseRegKey();
            return result;
        }

        string IDesigner60.GetBaseRegKey()
        {
            return GetBaseRegKey();
        }

        protected internal TCustomIniFile GetIDEOptions()
        {
            var result = base.GetIDEOptions();
            return result;
        }

        TCustomIniFile IDesigner60.GetIDEOptions()
        {
            return GetIDEOptions();
        }

        protected internal void GetSelections([In]IDesignerSelections List)
        {
            base.GetSelections(List);
        }

        void IDesigner60.GetSelections(IDesignerSelections List)
        {
            GetSelections(List);
        }

        protected internal bool MethodExists([In]string Name)
        {
            var result = base.MethodExists(Name);
            return result;
        }

        bool IDesigner60.MethodExists(string Name)
        {
            return MethodExists(Name);
        }

        protected internal void RenameMethod([In]string CurName, [In]string NewName)
        {
            base.RenameMethod(CurName, NewName);
        }

        void IDesigner60.RenameMethod(string CurName, string NewName)
        {
            RenameMethod(CurName, NewName);
        }

        protected internal void SelectComponent(MarshalByRefObject Instance)
        {
            base.SelectComponent(Instance);
        }

        void IDesigner60.SelectComponent(MarshalByRefObject Instance)
        {
            SelectComponent(Instance);
        }

        protected internal void SetSelections([In]IDesignerSelections List)
        {
            base.SetSelections(List);
        }

        void IDesigner60.SetSelections(IDesignerSelections List)
        {
            SetSelections(List);
        }

        protected internal void ShowMethod([In]string Name)
        {
            base.ShowMethod(Name);
        }

        void IDesigner60.ShowMethod(string Name)
        {
            ShowMethod(Name);
        }

        protected internal void GetComponentNames(TTypeData TypeData, TGetStrProc Proc)
        {
            base.GetComponentNames(TypeData, Proc);
        }

        void IDesigner60.GetComponentNames(TTypeData TypeData, TGetStrProc Proc)
        {
            GetComponentNames(TypeData, Proc);
        }

        protected internal Component GetComponent([In]string Name)
        {
            var result = base.GetComponent(Name);
            return result;
        }

        Component IDesigner60.GetComponent(string Name)
        {
            return GetComponent(Name);
        }

        protected internal string GetComponentName(Component Component)
        {
            var result = base.GetComponentName(Component);
            return result;
        }

        string IDesigner60.GetComponentName(Component Component)
        {
            return GetComponentName(Component);
        }

        protected internal MarshalByRefObject GetObject([In]string Name)
        {
            var result = base.GetObject(Name);
            return result;
        }

        MarshalByRefObject IDesigner60.GetObject(string Name)
        {
            return GetObject(Name);
        }

        protected internal string GetObjectName(MarshalByRefObject Instance)
        {
            var result = base.GetObjectName(Instance);
            return result;
        }

        string IDesigner60.GetObjectName(MarshalByRefObject Instance)
        {
            return GetObjectName(Instance);
        }

        protected internal void GetObjectNames(TTypeData TypeData, TGetStrProc Proc)
        {
            base.GetObjectNames(TypeData, Proc);
        }

        void IDesigner60.GetObjectNames(TTypeData TypeData, TGetStrProc Proc)
        {
            GetObjectNames(TypeData, Proc);
        }

        protected internal bool MethodFromAncestor([In]Elrevia.Delphi.TMethod Method)
        {
            var result = base.MethodFromAncestor(Method);
            return result;
        }

        bool IDesigner60.MethodFromAncestor(Elrevia.Delphi.TMethod Method)
        {
            return MethodFromAncestor(Method);
        }

        protected internal Component CreateComponent([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]Elrevia.Delphi.ClassReference ComponentClass, Component Parent, int Left, int Top, int Width, int Height)
        {
            var result = base.CreateComponent(ComponentClass, Parent, Left, Top, Width, Height);
            return result;
        }

        Component IDesigner60.CreateComponent(Elrevia.Delphi.ClassReference ComponentClass, Component Parent, int Left, int Top, int Width, int Height)
        {
            return CreateComponent(ComponentClass, Parent, Left, Top, Width, Height);
        }

        protected internal Component CreateCurrentComponent(Component Parent, [In]TRect Rect)
        {
            var result = base.CreateCurrentComponent(Parent, Rect);
            return result;
        }

        Component IDesigner60.CreateCurrentComponent(Component Parent, TRect Rect)
        {
            return CreateCurrentComponent(Parent, Rect);
        }

        protected internal bool IsComponentLinkable(Component Component)
        {
            var result = base.IsComponentLinkable(Component);
            return result;
        }

        bool IDesigner60.IsComponentLinkable(Component Component)
        {
            return IsComponentLinkable(Component);
        }

        protected internal bool IsComponentHidden(Component Component)
        {
            var result = base.IsComponentHidden(Component);
            return result;
        }

        bool IDesigner60.IsComponentHidden(Component Component)
        {
            return IsComponentHidden(Component);
        }

        protected internal void MakeComponentLinkable(Component Component)
        {
            base.MakeComponentLinkable(Component);
        }

        void IDesigner60.MakeComponentLinkable(Component Component)
        {
            MakeComponentLinkable(Component);
        }

        protected internal void Revert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
        {
            base.Revert(Instance, PropInfo);
        }

        void IInternalRoot.Revert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
        {
            Revert(Instance, PropInfo);
        }

        void IDesigner60.Revert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
        {
            Revert(Instance, PropInfo);
        }

        /// <summary>
        /// GetIsDormant serves IDesigner60, while IsDormant further down serves IInternalRoot and
        /// guards DesignerHide and DesignerShow.
        /// </summary>
        protected internal bool GetIsDormant()
        {
            var result = base.GetIsDormant();
            return result;
        }

        bool IDesigner60.GetIsDormant()
        {
            return GetIsDormant();
        }

        protected internal void GetProjectModules(TGetModuleProc Proc)
        {
            base.GetProjectModules(Proc);
        }

        void IDesigner60.GetProjectModules(TGetModuleProc Proc)
        {
            GetProjectModules(Proc);
        }

        protected internal IDesigner GetAncestorDesigner()
        {
            IDesigner result = base.GetAncestorDesigner();
            return result;
        }

        IDesigner IDesigner60.GetAncestorDesigner()
        {
            return GetAncestorDesigner();
        }

        protected internal bool IsSourceReadOnly()
        {
            var result = base.IsSourceReadOnly();
            return result;
        }

        bool IDesigner60.IsSourceReadOnly()
        {
            return IsSourceReadOnly();
        }

        protected internal TPoint GetScrollRanges([In]TPoint ScrollPosition)
        {
            var result = base.GetScrollRanges(ScrollPosition);
            return result;
        }

        TPoint IDesigner60.GetScrollRanges(TPoint ScrollPosition)
        {
            return GetScrollRanges(ScrollPosition);
        }

        protected internal void Edit([In]Component Component)
        {
            base.Edit(Component);
        }

        void IInternalRoot.Edit(Component Component)
        {
            Edit(Component);
        }

        void IDesigner60.Edit(Component Component)
        {
            Edit(Component);
        }

        protected internal void ChainCall([In]string MethodName, [In]string InstanceName, [In]string InstanceMethod, TTypeData TypeData)
        {
            base.ChainCall(MethodName, InstanceName, InstanceMethod, TypeData);
        }

        void IDesigner60.ChainCall(string MethodName, string InstanceName, string InstanceMethod, TTypeData TypeData)
        {
            ChainCall(MethodName, InstanceName, InstanceMethod, TypeData);
        }

        protected internal void ChainCall([In]string MethodName, [In]string InstanceName, [In]string InstanceMethod, [In]IEventInfo AEventInfo)
        {
            base.ChainCall(MethodName, InstanceName, InstanceMethod, AEventInfo);
        }

        void IDesigner60.ChainCall(string MethodName, string InstanceName, string InstanceMethod, IEventInfo AEventInfo)
        {
            ChainCall(MethodName, InstanceName, InstanceMethod, AEventInfo);
        }

        /// <summary>
        /// ADoAll defaults to false, and EditAction and CutSelection rely on that default when they
        /// call it without an argument.
        /// </summary>
        protected internal new void DeleteSelection([Optional][DefaultParameterValueAttribute(false)]bool ADoAll)
        {
            base.DeleteSelection(ADoAll);
        }

        void ISurfaceHost.DeleteSelection(bool ADoAll)
        {
            DeleteSelection(ADoAll);
        }

        void IDesigner60.DeleteSelection(bool ADoAll)
        {
            DeleteSelection(ADoAll);
        }

        protected internal void ClearSelection()
        {
            base.ClearSelection();
        }

        void IDesigner60.ClearSelection()
        {
            ClearSelection();
        }

        protected internal void NoSelection()
        {
            base.NoSelection();
        }

        void IDesigner60.NoSelection()
        {
            NoSelection();
        }

        protected internal void ModuleFileNames(ref string ImplFileName, ref string IntfFileName, ref string FormFileName)
        {
            base.ModuleFileNames(ref ImplFileName, ref IntfFileName, ref FormFileName);
        }

        void IDesigner60.ModuleFileNames(ref string ImplFileName, ref string IntfFileName, ref string FormFileName)
        {
            ModuleFileNames(ref ImplFileName, ref IntfFileName, ref FormFileName);
        }

        protected internal string GetRootClassName()
        {
            var result = base.GetRootClassName();
            return result;
        }

        string IDesigner60.GetRootClassName()
        {
            return GetRootClassName();
        }

        protected internal string UniqueName([In]string ClassName)
        {
            var result = base.UniqueName(ClassName);
            return result;
        }

        string ISurfaceHost.UniqueName(string ClassName)
        {
            return UniqueName(ClassName);
        }

        string IDesigner60.UniqueName(string ClassName)
        {
            return UniqueName(ClassName);
        }

        /// <summary>
        /// The same base root is returned through both IRoot and IDesigner60.
        /// </summary>
        protected internal Component GetRoot()
        {
            var result = base.GetRoot();
            return result;
        }

        Component IRoot.GetRoot()
        {
            return GetRoot();
        }

        Component IDesigner60.GetRoot()
        {
            return GetRoot();
        }

        protected internal void ModalEdit(char EditKey, [In]IActivatable ReturnWindow)
        {
            base.ModalEdit(EditKey, ReturnWindow);
        }

        void ISurfaceHost.ModalEdit(char EditKey, IActivatable ReturnWindow)
        {
            ModalEdit(EditKey, ReturnWindow);
        }

        void IDesigner60.ModalEdit(char EditKey, IActivatable ReturnWindow)
        {
            ModalEdit(EditKey, ReturnWindow);
        }

        protected internal void SelectItemName([In]string PropertyName)
        {
            base.SelectItemName(PropertyName);
        }

        void ISurfaceHost.SelectItemName(string PropertyName)
        {
            SelectItemName(PropertyName);
        }

        void IDesigner60.SelectItemName(string PropertyName)
        {
            SelectItemName(PropertyName);
        }

        /// <summary>
        /// Show and ShowAs call this as their first step.
        /// </summary>
        protected internal void Resurrect()
        {
            base.Resurrect();
        }

        void IInternalRoot.Resurrect()
        {
            Resurrect();
        }

        void IDesigner60.Resurrect()
        {
            Resurrect();
        }

        protected internal Component FindRootAncestor([In]string AClassName)
        {
            var result = base.FindRootAncestor(AClassName);
            return result;
        }

        Component IDesigner70.FindRootAncestor(string AClassName)
        {
            return FindRootAncestor(AClassName);
        }

        protected internal void Align(Elrevia.Studio.ToolsAPI.OTAAffect Affect)
        {
            base.Align(Affect);
        }

        void Elrevia.Studio.ToolsAPI.IOTAAlignable.Align(Elrevia.Studio.ToolsAPI.OTAAffect Affect)
        {
            Align(Affect);
        }

        protected internal void Size(Elrevia.Studio.ToolsAPI.OTASizeAffect Affect, int Value)
        {
            base.Size(Affect, Value);
        }

        void Elrevia.Studio.ToolsAPI.IOTAAlignable.Size(Elrevia.Studio.ToolsAPI.OTASizeAffect Affect, int Value)
        {
            Size(Affect, Value);
        }

        /// <summary>
        /// Count, name and type by index are shared by IRoot and the creation-order interface,
        /// alongside GetNVComp.
        /// </summary>
        protected internal int GetCompCount()
        {
            int result = base.GetCompCount();
            return result;
        }

        int IRoot.GetCompCount()
        {
            return GetCompCount();
        }

        int Elrevia.Studio.ToolsAPI.IOTACreateOrderable.GetCompCount()
        {
            return GetCompCount();
        }

        protected internal string GetCompName(int Index)
        {
            var result = base.GetCompName(Index);
            return result;
        }

        string IRoot.GetCompName(int Index)
        {
            return GetCompName(Index);
        }

        string Elrevia.Studio.ToolsAPI.IOTACreateOrderable.GetCompName(int Index)
        {
            return GetCompName(Index);
        }

        protected internal string GetCompType(int Index)
        {
            var result = base.GetCompType(Index);
            return result;
        }

        string IRoot.GetCompType(int Index)
        {
            return GetCompType(Index);
        }

        string Elrevia.Studio.ToolsAPI.IOTACreateOrderable.GetCompType(int Index)
        {
            return GetCompType(Index);
        }

        protected internal Component FindGlobalComponent([In]string Name)
        {
            var result = base.FindGlobalComponent(Name);
            return result;
        }

        Component ISurfaceHost.FindGlobalComponent(string Name)
        {
            return FindGlobalComponent(Name);
        }

        protected internal ICustomModule GetCustomModule()
        {
            var result = base.GetCustomModule();
            return result;
        }

        ICustomModule IInternalRoot.GetCustomModule()
        {
            return GetCustomModule();
        }

        ICustomModule ISurfaceHost.GetCustomModule()
        {
            return GetCustomModule();
        }

        protected internal ISelectionEditorList GetSelectionEditors()
        {
            var result = base.GetSelectionEditors();
            return result;
        }

        ISelectionEditorList ISurfaceHost.GetSelectionEditors()
        {
            return GetSelectionEditors();
        }

        protected internal IComponentEditor GetComponentEditor()
        {
            var result = base.GetComponentEditor();
            return result;
        }

        IComponentEditor ISurfaceHost.GetComponentEditor()
        {
            return GetComponentEditor();
        }

        protected internal IItem FindSelection(MarshalByRefObject Instance)
        {
            var result = base.FindSelection(Instance);
            return result;
        }

        IItem ISurfaceHost.FindSelection(MarshalByRefObject Instance)
        {
            return FindSelection(Instance);
        }

        protected internal IInternalPaletteItem GetPaletteItem([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]Elrevia.Delphi.ClassReference ComponentClass)
        {
            var result = base.GetPaletteItem(ComponentClass);
            return result;
        }

        IInternalPaletteItem ISurfaceHost.GetPaletteItem([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]Elrevia.Delphi.ClassReference ComponentClass)
        {
            return GetPaletteItem(ComponentClass);
        }

        protected internal void ValidateRename(Component AComponent, [In]string CurName, [In]string NewName)
        {
            base.ValidateRename(AComponent, CurName, NewName);
        }

        void ISurfaceHost.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            ValidateRename(AComponent, CurName, NewName);
        }

        protected internal void InstanceInserted(MarshalByRefObject AInstance)
        {
            base.InstanceInserted(AInstance);
        }

        void ISurfaceHost.InstanceInserted(MarshalByRefObject AInstance)
        {
            InstanceInserted(AInstance);
        }

        protected internal void InstanceRemoved(MarshalByRefObject AInstance)
        {
            base.InstanceRemoved(AInstance);
        }

        void ISurfaceHost.InstanceRemoved(MarshalByRefObject AInstance)
        {
            InstanceRemoved(AInstance);
        }

        protected internal bool ModifiableFrame(Component AComponent)
        {
            bool result = base.ModifiableFrame(AComponent);
            return result;
        }

        bool ISurfaceHost.ModifiableFrame(Component AComponent)
        {
            return ModifiableFrame(AComponent);
        }

        protected internal void ValidateModification()
        {
            base.ValidateModification();
        }

        void ISurfaceHost.ValidateModification()
        {
            ValidateModification();
        }

        protected internal bool HasSelectableChildren(Component AComponent)
        {
            bool result = base.HasSelectableChildren(AComponent);
            return result;
        }

        bool ISurfaceHost.HasSelectableChildren(Component AComponent)
        {
            return HasSelectableChildren(AComponent);
        }

        protected internal void EditComponent([In]Component Component)
        {
            base.EditComponent(Component);
        }

        void ISurfaceHost.EditComponent(Component Component)
        {
            EditComponent(Component);
        }

        protected internal bool GetTextDFM()
        {
            bool result = base.GetTextDFM();
            return result;
        }

        bool ISurfaceHost.GetTextDFM()
        {
            return GetTextDFM();
        }

        protected internal bool CanRevert()
        {
            bool result = base.CanRevert();
            return result;
        }

        bool ISurfaceHost.CanRevert()
        {
            return CanRevert();
        }

        protected internal bool CanModify()
        {
            bool result = base.CanModify();
            return result;
        }

        bool ISurfaceHost.CanModify()
        {
            return CanModify();
        }

        protected internal IDesignerSelections GetSelection()
        {
            var result = base.GetSelection();
            return result;
        }

        IDesignerSelections ISurfaceHost.GetSelection()
        {
            return GetSelection();
        }

        protected internal bool GetLocked()
        {
            bool result = base.GetLocked();
            return result;
        }

        bool ISurfaceHost.GetLocked()
        {
            return GetLocked();
        }

        /// <summary>
        /// GetEditState uses this to decide whether to set esCanUndo.
        /// </summary>
        protected internal bool CanUndelete()
        {
            bool result = base.CanUndelete();
            return result;
        }

        bool ISurfaceHost.CanUndelete()
        {
            return CanUndelete();
        }

        protected internal void Dialog(TDesignDialog Dialog)
        {
            base.Dialog(Dialog);
        }

        void ISurfaceHost.Dialog(TDesignDialog Dialog)
        {
            this.Dialog(Dialog);
        }

        protected internal void Command(TDesignCommand Command)
        {
            base.Command(Command);
        }

        void ISurfaceHost.Command(TDesignCommand Command)
        {
            this.Command(Command);
        }

        /// <summary>
        /// new hides the base DoUndelete; EditAction sends the undo command here.
        /// </summary>
        protected internal new void DoUndelete()
        {
            base.DoUndelete();
        }

        void ISurfaceHost.DoUndelete()
        {
            DoUndelete();
        }

        protected internal void ShowHelp()
        {
            base.ShowHelp();
        }

        void ISurfaceHost.ShowHelp()
        {
            ShowHelp();
        }

        protected internal int GetSelectableComponentCount()
        {
            int result = base.GetSelectableComponentCount();
            return result;
        }

        int ISurfaceHost.GetSelectableComponentCount()
        {
            return GetSelectableComponentCount();
        }

        protected internal Component GetSelectableComponents(int Index)
        {
            Component result = base.GetSelectableComponents(Index);
            return result;
        }

        Component ISurfaceHost.GetSelectableComponents(int Index)
        {
            return GetSelectableComponents(Index);
        }

        protected internal string GetDesignerExtension()
        {
            var result = base.GetDesignerExtension();
            return result;
        }

        string IDesigner.GetDesignerExtension()
        {
            return GetDesignerExtension();
        }

        protected internal bool CanRevert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
        {
            bool result = base.CanRevert(Instance, PropInfo);
            return result;
        }

        bool IInternalRoot.CanRevert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
        {
            return CanRevert(Instance, PropInfo);
        }

        protected internal void CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies)
        {
            base.CopySelectionToStream(S, UnitDependencies);
        }

        void IInternalRoot.CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies)
        {
            CopySelectionToStream(S, UnitDependencies);
        }

        protected internal TBaseCustomModule.BaseCustomModuleFactory GetCustomModuleClass()
        {
            var result = base.GetCustomModuleClass();
            return result;
        }

        TBaseCustomModule.BaseCustomModuleFactory IInternalRoot.GetCustomModuleClass()
        {
            return GetCustomModuleClass();
        }

        protected internal string GetRootBaseClass()
        {
            var result = base.GetRootBaseClass();
            return result;
        }

        string IInternalRoot.GetRootBaseClass()
        {
            return GetRootBaseClass();
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        protected internal Elrevia.Delphi.ClassReference GetRootClass()
        {
            Elrevia.Delphi.ClassReference result = base.GetRootClass();
            return result;
        }

        Elrevia.Delphi.ClassReference IInternalRoot.GetRootClass()
        {
            return GetRootClass();
        }

        protected internal IInternalComponentDesigner GetComponentDesigner()
        {
            IInternalComponentDesigner result = base.GetComponentDesigner();
            return result;
        }

        IInternalComponentDesigner IInternalRoot.GetComponentDesigner()
        {
            return GetComponentDesigner();
        }

        protected internal IUpdateManager GetUpdateManager()
        {
            IUpdateManager result = base.GetUpdateManager();
            return result;
        }

        IUpdateManager IInternalRoot.GetUpdateManager()
        {
            return GetUpdateManager();
        }

        protected internal TComponentRoot Implementor()
        {
            TComponentRoot result = base.Implementor();
            return result;
        }

        TComponentRoot IInternalRoot.Implementor()
        {
            return Implementor();
        }

        /// <summary>
        /// DesignerHide and DesignerShow do nothing while this returns true.
        /// </summary>
        protected internal bool IsDormant()
        {
            bool result = base.IsDormant();
            return result;
        }

        bool IInternalRoot.IsDormant()
        {
            return IsDormant();
        }

        protected internal bool IsFrame(MarshalByRefObject AInstance)
        {
            bool result = base.IsFrame(AInstance);
            return result;
        }

        bool IInternalRoot.IsFrame(MarshalByRefObject AInstance)
        {
            return IsFrame(AInstance);
        }

        protected internal void PasteSelectionFromStream(TMemoryStream S, Component Parent, [In]TRect Rect)
        {
            base.PasteSelectionFromStream(S, Parent, Rect);
        }

        void IInternalRoot.PasteSelectionFromStream(TMemoryStream S, Component Parent, TRect Rect)
        {
            PasteSelectionFromStream(S, Parent, Rect);
        }

        protected internal void RemoveDependenciesOn([In]Component Component)
        {
            base.RemoveDependenciesOn(Component);
        }

        void IInternalRoot.RemoveDependenciesOn(Component Component)
        {
            RemoveDependenciesOn(Component);
        }

        protected internal void Select(MarshalByRefObject Component, bool Extend)
        {
            base.Select(Component, Extend);
        }

        void IInternalRoot.Select(MarshalByRefObject Component, bool Extend)
        {
            Select(Component, Extend);
        }

        protected internal void SetActive(bool Value)
        {
            base.SetActive(Value);
        }

        void IInternalRoot.SetActive(bool Value)
        {
            SetActive(Value);
        }

        protected internal void SetControlsLocked(bool Value)
        {
            base.SetControlsLocked(Value);
        }

        void IInternalRoot.SetControlsLocked(bool Value)
        {
            SetControlsLocked(Value);
        }

        protected internal void UpdateDependencies()
        {
            base.UpdateDependencies();
        }

        void IInternalRoot.UpdateDependencies()
        {
            UpdateDependencies();
        }

        protected internal void UpdateOptions()
        {
            base.UpdateOptions();
        }

        void IInternalRoot.UpdateOptions()
        {
            UpdateOptions();
        }

        protected internal void Close()
        {
            base.Close();
        }

        void IRoot.Close()
        {
            Close();
        }

        protected internal void CreateComponent([In]IInternalPaletteItem Item)
        {
            base.CreateComponent(Item);
        }

        void IRoot.CreateComponent(IInternalPaletteItem Item)
        {
            CreateComponent(Item);
        }

        protected internal void CreateComponentPos([In]IInternalPaletteItem Item, int X, int Y)
        {
            base.CreateComponentPos(Item, X, Y);
        }

        void IRoot.CreateComponentPos(IInternalPaletteItem Item, int X, int Y)
        {
            CreateComponentPos(Item, X, Y);
        }

        protected internal string FindCompClass([In]string CompName)
        {
            var result = base.FindCompClass(CompName);
            return result;
        }

        string IRoot.FindCompClass(string CompName)
        {
            return FindCompClass(CompName);
        }

        protected internal string GetAncestorName()
        {
            var result = base.GetAncestorName();
            return result;
        }

        string IRoot.GetAncestorName()
        {
            return GetAncestorName();
        }

        protected internal void GetDependentRoots(TGetRootProc Proc)
        {
            base.GetDependentRoots(Proc);
        }

        void IRoot.GetDependentRoots(TGetRootProc Proc)
        {
            GetDependentRoots(Proc);
        }

        protected internal string GetDesignClassName()
        {
            var result = base.GetDesignClassName();
            return result;
        }

        string IRoot.GetDesignClassName()
        {
            return GetDesignClassName();
        }

        protected internal void GetDependencies(TGetRootProc Proc)
        {
            base.GetDependencies(Proc);
        }

        void IRoot.GetDependencies(TGetRootProc Proc)
        {
            GetDependencies(Proc);
        }

        protected internal ICompInfo GetCompInfo(int Index)
        {
            var result = base.GetCompInfo(Index);
            return result;
        }

        ICompInfo IRoot.GetCompInfo(int Index)
        {
            return GetCompInfo(Index);
        }

        protected internal IDesignerModule GetModule()
        {
            var result = base.GetModule();
            return result;
        }

        IDesignerModule IRoot.GetModule()
        {
            return GetModule();
        }

        protected internal string GetFileSystem()
        {
            var result = base.GetFileSystem();
            return result;
        }

        string IRoot.GetFileSystem()
        {
            return GetFileSystem();
        }

        protected internal string GetRootName()
        {
            var result = base.GetRootName();
            return result;
        }

        string IRoot.GetRootName()
        {
            return GetRootName();
        }

        protected internal void GetUnits(TGetStrProc Proc)
        {
            base.GetUnits(Proc);
        }

        void IRoot.GetUnits(TGetStrProc Proc)
        {
            GetUnits(Proc);
        }

        protected internal void GoDormant()
        {
            base.GoDormant();
        }

        void IRoot.GoDormant()
        {
            GoDormant();
        }

        protected internal void RenameRootMethod([In]string CurName, [In]string NewName)
        {
            base.RenameRootMethod(CurName, NewName);
        }

        void IRoot.RenameRootMethod(string CurName, string NewName)
        {
            RenameRootMethod(CurName, NewName);
        }

        protected internal bool RenameComponent([In]string CurName, [In]string NewName)
        {
            var result = base.RenameComponent(CurName, NewName);
            return result;
        }

        bool IRoot.RenameComponent(string CurName, string NewName)
        {
            return RenameComponent(CurName, NewName);
        }

        protected internal void RemoveDependentLinks()
        {
            base.RemoveDependentLinks();
        }

        void IRoot.RemoveDependentLinks()
        {
            RemoveDependentLinks();
        }

        protected internal void SetFileSystem([In]string FileSystem)
        {
            base.SetFileSystem(FileSystem);
        }

        void IRoot.SetFileSystem(string FileSystem)
        {
            SetFileSystem(FileSystem);
        }

        protected internal void SetRootName([In]string AName)
        {
            base.SetRootName(AName);
        }

        void IRoot.SetRootName(string AName)
        {
            SetRootName(AName);
        }

        protected internal void SetSelection([In]string Name)
        {
            base.SetSelection(Name);
        }

        void IRoot.SetSelection(string Name)
        {
            SetSelection(Name);
        }

        protected internal Elrevia.Studio.ToolsAPI.IOTAFormEditor GetFormEditor()
        {
            Elrevia.Studio.ToolsAPI.IOTAFormEditor result = base.GetFormEditor();
            return result;
        }

        Elrevia.Studio.ToolsAPI.IOTAFormEditor IRoot.GetFormEditor()
        {
            return GetFormEditor();
        }

        /// <summary>
        /// The IFile members from here on forward file opening, timestamps, renaming and saving to
        /// the base root.
        /// </summary>
        protected internal TStream FormFileOpen()
        {
            TStream result = base.FormFileOpen();
            return result;
        }

        TStream IFile.FormFileOpen()
        {
            return FormFileOpen();
        }

        protected internal string GetFileName()
        {
            var result = base.GetFileName();
            return result;
        }

        string IFile.GetFileName()
        {
            return GetFileName();
        }

        protected internal int GetTimeAtLoad()
        {
            int result = base.GetTimeAtLoad();
            return result;
        }

        int IFile.GetTimeAtLoad()
        {
            return GetTimeAtLoad();
        }

        protected internal int GetModifyTime()
        {
            int result = base.GetModifyTime();
            return result;
        }

        int IFile.GetModifyTime()
        {
            return GetModifyTime();
        }

        protected internal bool CheckFileDate()
        {
            bool result = base.CheckFileDate();
            return result;
        }

        bool IFile.CheckFileDate()
        {
            return CheckFileDate();
        }

        protected internal void Rename([In]string NewFileName)
        {
            base.Rename(NewFileName);
        }

        void IFile.Rename(string NewFileName)
        {
            Rename(NewFileName);
        }

        protected internal void Save()
        {
            base.Save();
        }

        void IFile.Save()
        {
            Save();
        }

        /// <summary>
        /// Clamps the position so the control fits in its parent's client area, then scans the
        /// siblings from last to first. Whenever another control sits at exactly the same top-left,
        /// the position steps down and right by the surface designer's grid size, is clamped again,
        /// and the scan restarts. It ends when no sibling shares the spot or a step no longer
        /// changes the position.
        /// </summary>
        private static void PlaceWithoutOverlap([In]VclFormRoot root, Component component)
        {
            TControl control = component as TControl;
            TControl sibling;
            int index;
            int top = control.Top;
            bool moved;
            int left = control.Left;
            // Example: with ClientHeight 100, Height 30 and Top 90, 90 + 30 > 100, so top becomes
            // 70. A control taller than the client area ends with a negative top.
            if (top + control.Height > ((TControl)control.Parent).ClientHeight)
            {
                top = ((TControl)control.Parent).ClientHeight - control.Height;
            }
            if (left + control.Width > ((TControl)control.Parent).ClientWidth)
            {
                left = ((TControl)control.Parent).ClientWidth - control.Width;
            }
            do
            {
                moved = false;
                index = control.Parent.ControlCount - 1;
                if (index >= 0)
                {
                    do
                    {
                        sibling = control.Parent.get_Controls(index);
                        // Only exact top-left matches count; partly overlapping siblings are not
                        // moved apart. The control itself is skipped because it is one of its
                        // parent's children.
                        if (sibling.Top == top && sibling.Left == left && !ReferenceEquals(sibling, component))
                        {
                            int previousTop = top;
                            int previousLeft = left;
                            // With an 8 by 8 grid, a sibling at (16, 16) moves the control to (24,
                            // 24), and the next pass checks that spot.
                            top += root.SurfaceDesigner.GridSize.Y;
                            left += root.SurfaceDesigner.GridSize.X;
                            if (top + control.Height > ((TControl)control.Parent).ClientHeight)
                            {
                                top = ((TControl)control.Parent).ClientHeight - control.Height;
                            }
                            if (left + control.Width > ((TControl)control.Parent).ClientWidth)
                            {
                                left = ((TControl)control.Parent).ClientWidth - control.Width;
                            }
                            // If clamping cancels the step, moved stays false and the outer loop
                            // ends even though a sibling still shares the spot, so the loop cannot
                            // spin at the parent's edge.
                            moved = left != previousLeft || top != previousTop;
                            break;
                        }
                        index--;
                    } while (index != -1);
                }
            } while (moved);
            // Bounds are written once at the end, so the comparisons above use the computed
            // position and not the control's current one.
            control.SetBounds(left, top, control.Width, control.Height);
        }

        /// <summary>
        /// Shifts the control by the offset between the two rectangles' top-left corners. It also
        /// lets the control grow with the rectangle when it touched the right or bottom edge of the
        /// old bounds. Example: Left 50, Bounds.Left 40 and Rect.Left 100 give left 110.
        /// </summary>
        private static void ApplyAdjustment([In]ref AdjustmentInfo adjustment, Component component)
        {
            TControl control = component as TControl;
            int width;
            int height;
            int growth;
            int top;
            int left = control.Left - adjustment.AdjustmentBounds.Left + adjustment.AdjustmentRect.Left;
            top = control.Top - adjustment.AdjustmentBounds.Top + adjustment.AdjustmentRect.Top;
            width = control.Width;
            height = control.Height;
            // Right-edge growth: with bounds spanning 40 to 140 and the rect spanning 100 to 260,
            // the gain is 160 - 100 = 60. It is added only when positive, so controls never shrink
            // here.
            if (control.Left + width == adjustment.AdjustmentBounds.Right)
            {
                growth = adjustment.AdjustmentRect.Right - adjustment.AdjustmentRect.Left - (adjustment.AdjustmentBounds.Right - adjustment.AdjustmentBounds.Left);
                if (growth > 0)
                {
                    width += growth;
                }
            }
            // Applies the same rule vertically to controls flush with the bottom of the old
            // bounds.
            if (control.Top + height == adjustment.AdjustmentBounds.Bottom)
            {
                growth = adjustment.AdjustmentRect.Bottom - adjustment.AdjustmentRect.Top - (adjustment.AdjustmentBounds.Bottom - adjustment.AdjustmentBounds.Top);
                if (growth > 0)
                {
                    height += growth;
                }
            }
            control.SetBounds(left, top, width, height);
        }

        private static bool ShowControlContextHelp([In]VclFormRoot root, Component component)
        {
            int helpContext;
            int helpCommand;
            bool helpFound = false;
            helpContext = 0;
            string helpFile = "";
            if (!helpFound || Elrevia.Delphi.Units.System.CompareStr(helpFile, "") == 0)
            {
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.VclFormDesigner), "Elrevia.Vcl.Design.VclFormDesigner:sNoHelpFile"));
            }
            helpCommand = 1;
            if (helpContext == 0)
            {
                helpCommand = 11;
            }
            root.Environment.ShowContextHelp(helpFile, helpCommand, helpContext);
            return helpFound;
        }

        /// <summary>
        /// True unless some selected component is a no-icon component. Selected items that are not
        /// components are allowed, and an empty selection gives true.
        /// </summary>
        private static bool SelectionCanBeCopied([In]VclFormRoot root)
        {
            int lastIndex = root.Selections.Count - 1;
            for (int index = 0; index <= lastIndex; index++)
            {
                if (root.Selections[index] is Component && Elrevia.Vcl.Design.Units.ComponentDesigner.IsNoIconComponent(root.Selections[index] as Component))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Stricter than SelectionCanBeCopied: every selected item must be a Component and none may
        /// be a no-icon one. An empty selection gives true, but GetEditState only asks when copy is
        /// already allowed.
        /// </summary>
        private static bool SelectionCanBeTemplate([In]VclFormRoot root)
        {
            int lastIndex = root.Selections.Count - 1;
            for (int index = 0; index <= lastIndex; index++)
            {
                if (!(root.Selections[index] is Component) || Elrevia.Vcl.Design.Units.ComponentDesigner.IsNoIconComponent(root.Selections[index] as Component))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Factory that the base root machinery uses to create VclFormRoot instances from the full
        /// set of root constructor arguments.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        protected internal class VclFormRootFactory : TComponentRoot.ComponentRootFactory
        {
            /// <summary>
            /// Records VclFormRoot as the instance type and takes the base factory prototype as its
            /// parent.
            /// </summary>
            public VclFormRootFactory()
            {
                FInstanceTypeHandle = typeof(VclFormRoot).TypeHandle;
                FClassParent = TComponentRoot.ComponentRootFactory.ComponentRootFactoryPrototype;
            }

            /// <summary>
            /// Creates the shared factory in amh and forces VclFormRoot's class constructor, which
            /// in turn runs the VclFormDesigner one.
            /// </summary>
            static VclFormRootFactory()
            {
                amh = new VclFormRoot.VclFormRootFactory();
                RuntimeHelpers.RunClassConstructor(typeof(VclFormRoot).TypeHandle);
            }

            /// <summary>
            /// Passes every argument unchanged to the VclFormRoot constructor and returns the new
            /// root typed as object.
            /// </summary>
            public override object CreateInstance([In]IComponentDesigner Designer, [In]IDesignerModule AModule, [In]string AFileName, bool Existing, [In]IDatedStream RootStream, [In]IDatedStream DesignStream, [In]string ARootName, [In]string AAncestor, [In]string AFileSystem)
            {
                object instance = new VclFormRoot(Designer, AModule, AFileName, Existing, RootStream, DesignStream, ARootName, AAncestor, AFileSystem);
                return instance;
            }
        }
    }
}
