using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Forms {
    using Elrevia.Vcl.Units;

    [TUnitNameAttribute("Elrevia.Vcl.Forms")]
    public partial class TCustomFrame : TScrollingWinControl {
        /// <summary>
        /// A frame with no parent is given the application window as its owner window.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params) {
            base.CreateParams(ref Params);
            if (Parent == null) {
                Params.WndParent = Elrevia.Vcl.Units.Forms.Application.Handle;
            }
        }
        /// <summary>
        /// Only at design time, and only when this frame is the designer's root on a form, does it
        /// paint the designer grid, and only when themes are off or the parent background is not
        /// used.
        /// </summary>
        protected internal override void PaintWindow([THandle] IntPtr DC) {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) {
                if (Parent is TForm) {
                    TForm Form = Parent as TForm;
                    if (Form.Designer != null) {
                        if (TControlHelper.Equals(Form.Designer.GetRoot(), this)) {
                            if (!Themes.ThemeServices().ThemesEnabled || !ParentBackground)
                                Form.Designer.PaintGrid();
                        }
                    }
                }
            }
        }
        [UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
        protected internal override void SetParent(TWinControl AParent) {
            // The recreating flag is set only when a handle already exists, and the finally block
            // clears it even if reparenting throws.
            bool vCreation = HandleAllocated();
            if (vCreation)
                UpdateRecreatingFlag(true);
            try {
                // A handle created while the frame had no parent is destroyed before reparenting,
                // so it is made again under the new parent.
                if (Parent == null & vCreation)
                    DestroyHandle();
                base.SetParent(AParent);
            }
            finally {
                if (vCreation)
                    UpdateRecreatingFlag(false);
            }
        }
        public TCustomFrame(Component AOwner)
            : base(AOwner) {
            // Frames accept child controls and take their background from their parent.
            ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks |
                TControlStyle.csParentBackground | TControlStyle.csPannable;
            // A derived frame that is not a design instance must load its inherited layout; if
            // that fails, a resource-not-found error naming the class is raised.
            if (!object.Equals(ClassType(), TFrame.aac.bgx) && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesignInstance) == 0) {
                if (!Classes.InitInheritedComponent(this, TFrame.aac.bgx)) {
                    throw EResNotFound.CreateFmt(EResNotFound.__n8c34aa541e8e1879d2a5c195.__nb235c1e93c71e7796b98d39c, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SResNotFound"), new object[] {TControl.ClassName(Elrevia.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TCustomFrame.MetaClass)});
                }
            }
            else {
                // The base frame class and design instances get a default size of 320 by 240
                // instead.
                Width = 320;
                Height = 240;
            }
        }
        [UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
        public override void GetChildren(TGetChildProc Proc, Component Root) {
            base.GetChildren(Proc, Root);
            // When this frame is the root, owned components that have no parent are also handed to
            // Proc, so they are streamed with the frame.
            if (TComponentHelper.Equals(Root, this)) {
                {
                    Int32 last = TComponentHelper.get_ComponentCount(this) - 1, i = 0;
                    // The loop runs from 0 to the last index and is skipped when there are no
                    // components.
                    if (last >= i)
                        do {
                            Component Child = TComponentHelper.get_Components(this, i);
                            Elrevia.Vcl.__nc6e49cd5b8698dbf26b883c1 vCtl = Elrevia.Delphi.Units.System.__n9fc26ddb90bb0e00129ae1f8(Child, typeof(TComponentHelper)) as __nc6e49cd5b8698dbf26b883c1;
                            if (!vCtl.HasParent()) {
                                Proc.Invoke(Child);
                            }
                            i++;
                        }
                      while (i != last+1);
                }
            }
        }
        static TCustomFrame() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
        }
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaClass : TScrollingWinControl.mz {
            public MetaClass() {
                FInstanceTypeHandle = typeof(TCustomFrame).TypeHandle;
                FClassParent = TScrollingWinControl.mz.auc;
            }
            static MetaClass() {
                bgw = new TCustomFrame.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomFrame).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(Component AOwner) {
                object result = new TCustomFrame(AOwner);
                return result;
            }
        }
    }
}
