/*
 * Drives drag-docking of tool windows. A docked control is floated at the cursor as soon as the
 * drag object is created. While the control floats, the drag moves its parent form onto DockRect
 * instead of drawing an outline. AdjustDockRect is left empty so DockRect stays as given, and the
 * base erase runs only for docked controls.
 */
namespace Elrevia.Vcl.ToolWin {

    public partial class TToolDockObject : Elrevia.Vcl.Controls.TDragDockObject {

        protected internal override void AdjustDockRect(Elrevia.Vcl.Types.TRect ARect) {
        }

        protected internal override void DrawDragDockImage() {
            Elrevia.Vcl.Forms.TCustomForm Form;
            Elrevia.Vcl.Types.TPoint TopLeft;
            if (!Control.Floating) base.DrawDragDockImage(); else {
                Form = Elrevia.Vcl.Forms.Unit.GetParentForm(Control, true);
                if ((object)Form != null) {
                    TopLeft = Elrevia.Vcl.Types.TPoint.Create(Control.Left, Control.Top);
                    if (!System.Object.Equals(Control, Form)) {
                        Elrevia.Vcl.Types.TPoint[] Points = new Elrevia.Vcl.Types.TPoint[] { TopLeft };
                        // Maps Control.Left/Top from the form's client area to screen coordinates.
                        // A control that is the form itself already has screen coordinates.
                        Elrevia.Vcl.Windows.Unit.MapWindowPoints(Form.Handle, 0, Points, 1);
                        TopLeft = Points[0];
                    }
                    // Keeps the control under DockRect. For a form at 100,100 sized 300x200, a
                    // control at screen 110,130 sized 280x160 and DockRect 400,300,680,460, the
                    // form moves to 390,270 and stays 300x200.
                    Form.BoundsRect = Elrevia.Vcl.Types.TRect.Bounds(DockRect.Left + Form.Left - TopLeft.X, DockRect.Top + Form.Top - TopLeft.Y, DockRect.Right - DockRect.Left + Form.Width - Control.Width, DockRect.Bottom - DockRect.Top + Form.Height - Control.Height);
                }
            }
        }

        protected internal override void EraseDragDockImage() {
            if (!Control.Floating) base.EraseDragDockImage();
        }

        public TToolDockObject(Elrevia.Vcl.Controls.TControl AControl) : 
                base(AControl) {
            Elrevia.Vcl.Types.TPoint P;
            if (!AControl.Floating) {
                Elrevia.Vcl.Windows.Unit.GetCursorPos(out P);
                // Floats the control with its top-left 10 pixels up and left of the cursor, sized
                // UndockWidth by UndockHeight.
                AControl.ManualFloat(Elrevia.Vcl.Types.TRect.Bounds(P.X - 10, P.Y - 10, AControl.UndockWidth, AControl.UndockHeight));
            }
        }

        static TToolDockObject() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ToolWin.Unit).TypeHandle);
        }

		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class jz : Elrevia.Vcl.Controls.TDragDockObject.TDragDockObjectClass {

            public jz() {
                // Records TToolDockObject as the instance type and
                // TDragDockObjectClass.ClassInstance as the class parent.
                FInstanceTypeHandle = typeof(Elrevia.Vcl.ToolWin.TToolDockObject).TypeHandle;
				FClassParent = Elrevia.Vcl.Controls.TDragDockObject.TDragDockObjectClass.ClassInstance;
            }

            static jz() {
                Elrevia.Vcl.ToolWin.TToolDockObject.jz.cow = new TToolDockObject.jz();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ToolWin.TToolDockObject).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(Elrevia.Vcl.Controls.TControl AControl) {
                return new Elrevia.Vcl.ToolWin.TToolDockObject(AControl);
            }
        }
    }

}
