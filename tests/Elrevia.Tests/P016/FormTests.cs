/*
 * Builds forms and controls in memory and checks ownership, alignment, reparenting, visibility and
 * panel borders. Aligned children are added through Child, and after each change the bounds are
 * read back as "left,top,width,height" strings. The first test registers forms with the global
 * Application and Screen, so it replaces both before it starts.
 */
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Xunit;
using Forms = Elrevia.Vcl.Forms;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// xUnit runs the test classes of one collection one after another, so no other test swaps
    /// these globals while a test is using them.
    /// </summary>
    [Collection("VclGlobals")] // they set the Forms unit's Application and Screen
    public class FormTests
    {
        /// <summary>
        /// Sets the size and alignment before the parent, so the bounds the tests read are the ones
        /// the parent's alignment gave the control once it was inserted.
        /// </summary>
        static TControl Child(TWinControl Parent, TAlign Align, int Width, int Height)
        {
            TControl Control = new TControl(null) { Width = Width, Height = Height, Align = Align };
            Control.Parent = Parent;
            return Control;
        }

        [Fact]
        public void AFormOwnsAndAlignsItsControlsAndClosingHidesIt()
        {
            Forms.Unit.Screen = new TScreen(null);          // fresh ones in place of the Controls unit's start's
            Forms.Unit.Application = new TApplication(null);
            TForm Form = new TForm(Forms.Unit.Application);
            Form.SetBounds(0, 0, 400, 300);
            TControl Top = Child(Form, TAlign.alTop, 50, 30);
            TControl Bottom = Child(Form, TAlign.alBottom, 50, 20);
            TControl Left = Child(Form, TAlign.alLeft, 80, 10);
            TControl Right = Child(Form, TAlign.alRight, 60, 10);
            TControl Client = Child(Form, TAlign.alClient, 1, 1);

            // The form is the first component owned by Application, and Screen counts it as its
            // only form.
            Assert.Same(Form, TComponentHelper.get_Components(Forms.Unit.Application, 0));
            Assert.Equal(1, Forms.Unit.Screen.FormCount);
            Assert.Same(Form, Forms.Unit.Screen.get_Forms(0));
            Assert.Equal(5, Form.ControlCount);
            Assert.Same(Form, Client.Parent);
            // Worked example on 400 by 300: the top strip takes 30 rows and the bottom takes 20,
            // which leaves 250 rows for left, right and client; the client width is 400 minus the
            // left's 80 minus the right's 60, which is 260.
            Assert.Equal("0,0,400,30", Bounds(Top));
            Assert.Equal("0,280,400,20", Bounds(Bottom));
            Assert.Equal("0,30,80,250", Bounds(Left));
            Assert.Equal("340,30,60,250", Bounds(Right));
            Assert.Equal("80,30,260,250", Bounds(Client));

            Form.Width = 500;                                // a resize realigns
            // The client alone absorbs the extra 100 of width: 260 becomes 360.
            Assert.Equal("80,30,360,250", Bounds(Client));
            Top.Visible = false;                             // a hidden control gives up its room
            // With the top strip gone, the left control runs from 0 down to the bottom strip at
            // 280.
            Assert.Equal("0,0,80,280", Bounds(Left));

            Form.Close();
            Assert.False(Form.Visible);
            Assert.False(Form.HandleAllocated());
            Elrevia.Delphi.TObjectHelper.Free(Form);              // as the program frees a form
            // Freeing the form removes it from Screen's list.
            Assert.Equal(0, Forms.Unit.Screen.FormCount);
        }

        static string Bounds(TControl C) { return C.Left + "," + C.Top + "," + C.Width + "," + C.Height; }

        [Fact]
        public void ReparentingMovesAControlAndAControlCantBeItsOwnParent()
        {
            TWinControl A = new TWinControl(null);
            TWinControl B = new TWinControl(null);
            TControl C = new TControl(null);
            C.Parent = A;
            C.Parent = B;
            Assert.Equal(0, A.ControlCount);
            Assert.Same(C, B.get_Controls(0));
            C.Dispose();
            Assert.Equal(0, B.ControlCount);
            // A control can't be made its own parent; trying this raises EInvalidOperation.
            Assert.Throws<EInvalidOperation>(() => A.Parent = A);
        }

        [Fact]
        public void ControlsOfOneAlignmentStackByPlaceAndAlignmentWaitsForEnableAlign()
        {
            TWinControl Panel = new TWinControl(null);
            Panel.SetBounds(0, 0, 100, 100);
            TControl Second = Child(Panel, TAlign.alNone, 10, 20);
            Second.Top = 50;
            TControl First = Child(Panel, TAlign.alNone, 10, 10);
            // While alignment is disabled, setting Align moves nothing; EnableAlign does the
            // pending layout.
            Panel.DisableAlign();
            Second.Align = TAlign.alTop;
            First.Align = TAlign.alTop;
            Assert.Equal(50, Second.Top);                    // not aligned yet
            Panel.EnableAlign();
            // Both controls are alTop, so they stack by their earlier Top: First was at 0 and
            // Second at 50, so First takes rows 0 to 10 and Second sits below it.
            Assert.Equal("0,0,100,10", Bounds(First));       // higher up comes first
            Assert.Equal("0,10,100,20", Bounds(Second));
        }

        [Fact]
        public void CreateFormMakesAnyComponentClassButOnlyAFormBecomesTheMainForm()
        {
            TApplication Application = new TApplication(null);
            object Reference = null;
            // The class reference given is for a TWinControl; it is still made and owned by
            // Application, but MainForm stays null because it is not a form.
            Application.CreateForm(TWinControl.ga.cla, ref Reference);
            Assert.IsType<TWinControl>(Reference);
            Assert.Same(Reference, TComponentHelper.get_Components(Application, 0));
            Assert.Null(Application.MainForm);
        }

        [Fact]
        public void AChildShowsOnlyInAShowingParentSoNoWindowIsMadeForIt()
        {
            TForm Form = new TForm(null);
            TWinControl Panel = new TWinControl(null);
            Panel.Parent = Form;
            Panel.Visible = false;
            Panel.Visible = true;                            // the form isn't shown: no window needed
            Assert.False(Panel.Showing);
            Assert.False(Panel.HandleAllocated());
        }

        [Fact]
        public void APanelLaysOutItsAlignedChildrenInsideItsBorderAndBevels()
        {
            Elrevia.Vcl.ExtCtrls.TPanel Panel = new Elrevia.Vcl.ExtCtrls.TPanel(null);
            Panel.SetBounds(0, 0, 100, 50);
            TControl Client = Child(Panel, TAlign.alClient, 1, 1);
            // Worked example on a 100 by 50 panel: a one-pixel bevel on each side leaves 98 by 48
            // at 1,1.
            Assert.Equal("1,1,98,48", Bounds(Client));       // its raised outer bevel, 1 wide
            Panel.BorderWidth = (TBorderWidth)2;
            Panel.BevelInner = TBevelCut.bvLowered;          // each change lays the children out again
            // A border of 2 plus the outer and inner bevels of 1 each gives an inset of 4 per
            // side, which leaves 92 by 42.
            Assert.Equal("4,4,92,42", Bounds(Client));
            Panel.BevelOuter = TBevelCut.bvNone;
            Panel.BevelInner = TBevelCut.bvNone;             // the border alone
            // With no bevels, only the border of 2 per side remains.
            Assert.Equal("2,2,96,46", Bounds(Client));
        }
    }
}
