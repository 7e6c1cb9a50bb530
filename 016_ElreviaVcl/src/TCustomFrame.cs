/*
 * Supplies base frame behaviour on top of a scrolling container. A frame with no parent has the
 * application window as its owner window, and at design time it paints only the designer grid.
 * Reparenting a frame that already has a handle sets a recreating flag around the change.
 * Construction either loads inherited resource data or gives the frame a default size, and
 * streaming reports the frame's owned components that are not controls.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Forms {

    [TUnitNameAttribute("Elrevia.Vcl.Forms")]
    public partial class TCustomFrame : TScrollingWinControl {
        protected internal override void CreateParams(ref TCreateParams Params) {
            base.CreateParams(ref Params);
            // Only a frame with no parent gets the application's handle as its owner window. A
            // parented frame keeps the params the base call set.
            if (Parent == null) {
                Params.WndParent = Unit.Application.Handle;
            }
        }
        protected internal override void PaintWindow([Elrevia.Vcl.Windows.HDC] uint DC) {
            // Outside the designer this paints nothing. The grid appears only when the parent
            // form's designer has this frame as its root, and themes are off or ParentBackground
            // is false.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) {
                if (Parent is TForm) {
                    TForm Form = Parent as TForm;
                    if (Form.Designer != null) {
                        if (object.Equals(Form.Designer.GetRoot(), this)) {
                            if (!Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled || !ParentBackground)
                                Form.Designer.PaintGrid();
                        }
                    }
                }
            }
        }
        [UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
        protected internal override void SetParent(TWinControl AParent) {
            // The recreating flag is raised only when a handle exists, and it is cleared in
            // finally, so it is reset even if the base call throws.
            bool vCreation = HandleAllocated();
            if (vCreation)
                UpdateRecreatingFlag(true);
            try {
                // A frame that has no parent but already owns a handle loses that handle before it
                // is reparented, so the window made with the application as owner is not carried
                // over.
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
            ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks |
                TControlStyle.csParentBackground | TControlStyle.csPannable;
            // TFrame itself and design instances skip resource loading and take the 320x240
            // default size. Any other class must find its inherited resource data, or construction
            // throws EResNotFound naming the class.
            if (TObjectHelper.ClassType(this).InstanceType() != typeof(TFrame) && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesignInstance) == 0) {
                if (!Elrevia.Vcl.Classes.Unit.InitInheritedComponent(this, TFrame.MetaTFrame.Instance)) {
                    throw EResNotFound.CreateFmt(EResNotFound.MetaEResNotFound.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SResNotFound"), new object[] {TObjectHelper.ClassName(TObjectHelper.ClassType(this))});
                }
            }
            else {
                Width = 320;
                Height = 240;
            }
        }
        [UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
        public override void GetChildren(TGetChildProc Proc, Component Root) {
            base.GetChildren(Proc, Root);
            if (TComponentHelper.Equals(Root, this)) {
                {
                    // Walks owned components from index 0 up to count-1. With no owned components
                    // last is -1, and the loop body never runs.
                    Int32 last = TComponentHelper.get_ComponentCount(this) - 1, i = 0;
                    if (last >= i)
                        do {
                            Component Child = TComponentHelper.get_Components(this, i);
                            // A control has a parent to stream it (TControl.HasParent); any other
                            // component asks the component helper.
                            if (!(Child is TControl) && !TComponentHelper.HasParent(Child)) {
                                Proc.Invoke(Child);
                            }
                            i++;
                        }
                      while (i != last+1);
                }
            }
        }
        static TCustomFrame() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaTCustomFrame : TScrollingWinControl.gp {
            public static MetaTCustomFrame Instance;
            public MetaTCustomFrame() {
                FInstanceTypeHandle = typeof(TCustomFrame).TypeHandle;
                FClassParent = TScrollingWinControl.gp.clp;
            }
            static MetaTCustomFrame() {
                Instance = new TCustomFrame.MetaTCustomFrame();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomFrame).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(Component AOwner) {
                object result = new TCustomFrame(AOwner);
                return result;
            }
        }
    }
}
