/*
 * Checks the net control container, which hosts a Windows Forms control inside a VCL control. It
 * tests taking the control in, keeping position, size, text, enabled and visible state in step,
 * scaling, and the design-time message hook. The Container subclass makes the protected resize
 * handler, ChangeScale and MessageHandler callable from the tests. Only the first test creates a
 * form; the others use a container with no owner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.NetControl;
using Elrevia.Vcl.NetControlContainer;
using Xunit;
using Forms = Elrevia.Vcl.Forms;

namespace Elrevia.Tests.P083
{
    [Collection("VclGlobals")] // they set the Forms unit's Application and Screen
    public class ContainerTests
    {
        // Reaches the container's protected handlers as the hosted control's events and the form's
        // scaling reach them once its window exists.
        class Container : TNetControlContainer
        {
            /// <summary>
            /// No owner and no parent window.
            /// </summary>
            public Container() : base((System.ComponentModel.Component)null) { }
            /// <summary>
            /// Calls the resize handler with no sender, as the hosted control's move or resize
            /// event would.
            /// </summary>
            public void ControlMoved() { WFCResize(null, EventArgs.Empty); }
            public void Scale(int M, int D) { ChangeScale(M, D); }
            /// <summary>
            /// Wraps the message number in a TMessage whose parameters are zero and returns whether
            /// the handler set Handled.
            /// </summary>
            public bool Hooked(uint Msg)
            {
                TMessage Message = new TMessage(Msg, 0, 0);
                bool Handled = false;
                MessageHandler(ref Message, ref Handled);
                return Handled;
            }
        }

        [Fact]
        public void ANetControlOnAFormTakesItsControlInUntilTheWindowAndKeepsTextStateInStep()
        {
            Forms.Unit.Screen = new TScreen(null);
            Forms.Unit.Application = new TApplication(null);
            TForm Form = new TForm(Forms.Unit.Application);
            TNetControl Net = new TNetControl(Form);
            Net.SetBounds(8, 8, 10, 10);
            // the form's window comes first (Win32 here)
            Assert.ThrowsAny<Exception>(() => Net.Activator.Activate("System.Windows.Forms", "System.Windows.Forms.Button"));
            Button Button = Assert.IsType<Button>(Net.Control);
            Assert.Same(Form, Net.Parent);
            // The container keeps its own position of 8,8 and takes the button's width and height,
            // while the button sits at 0,0 inside it.
            Assert.Equal(new[] { 8, 8, Button.Width, Button.Height }, new[] { Net.Left, Net.Top, Net.Width, Net.Height });
            Assert.Equal(Point.Empty, Button.Location);
            Net.ControlText = "Hosted";
            Assert.Equal("Hosted", Button.Text);
            Net.Enabled = false;
            Net.Visible = false;
            Assert.False(Button.Enabled);
            Assert.False(Button.Visible);
            Net.Enabled = true;
            Assert.True(Button.Enabled);
            // After Dispose the container no longer refers to a hosted control.
            Net.Dispose();
            Assert.Null(Net.Control);
        }

        [Fact]
        public void AtDesignTimeANetControlWhoseObjectIsNoControlHostsNothing()
        {
            TNetControl Net = new TNetControl((System.ComponentModel.Component)null);
            TComponentHelper.SetDesigning(Net, true, true);
            Assert.True(Net.Activator.Activate(typeof(Timer)));
            Assert.Null(Net.Control);
        }

        [Fact]
        public void WithNothingHostedTheTextIsEmptyAndStateChangesStayInTheContainer()
        {
            Container Net = new Container();
            Net.ControlText = "ignored";
            // With no hosted control, the text that was set is dropped and reads back as "".
            Assert.Equal("", Net.ControlText);
            Net.Enabled = false;
            Assert.False(Net.Enabled);
            Net.SetBounds(10, 20, 100, 40);
            // ChangeScale multiplies by 3 and divides by 2, so bounds 10,20,100,40 become
            // 15,30,150,60.
            Net.Scale(3, 2);
            Assert.Equal(new[] { 15, 30, 150, 60 }, new[] { Net.Left, Net.Top, Net.Width, Net.Height });
        }

        [Fact]
        public void AMovedControlMovesTheContainerByItsOffsetAndScalingScalesOnlyTheControl()
        {
            Container Net = new Container();
            Net.SetBounds(100, 50, 10, 10);
            Button Button = new Button { Size = new Size(80, 20) };
            // Setting Control throws for lack of a parent window, yet the button is still taken
            // in, as the checks below show.
            Assert.ThrowsAny<Exception>(() => Net.Control = Button); // no parent window
            Button.Location = new Point(5, 3);
            // The button was moved to 5,3 inside the container, so the container moves by that
            // offset from 100,50 to 105,53 and takes the size 80x20. The button goes back to 0,0.
            Net.ControlMoved();
            Assert.Equal(new[] { 105, 53, 80, 20 }, new[] { Net.Left, Net.Top, Net.Width, Net.Height });
            Assert.Equal(new Rectangle(0, 0, 80, 20), Button.Bounds);
            // A scale of 2/1 doubles the button to 160x40 but leaves the container's width at 80.
            // A divisor of 0 raises OverflowException.
            Net.Scale(2, 1);
            Assert.Equal(new Size(160, 40), Button.Size);
            Assert.Equal(80, Net.Width);
            Assert.Throws<OverflowException>(() => Net.Scale(1, 0));
        }

        [Fact]
        public void AtDesignTimeTheHostedControlsMouseAndKeyMessagesAreMarkedHandled()
        {
            Container Net = new Container();
            // WM_RBUTTONUP: the left button's handlers take the mouse capture (Win32).
            Assert.False(Net.Hooked(517));
            // In design mode mouse and key messages are marked handled, but a focus message is
            // not.
            TComponentHelper.SetDesigning(Net, true, true);
            Assert.True(Net.Hooked(517));
            Assert.True(Net.Hooked(256)); // WM_KEYDOWN
            Assert.False(Net.Hooked(7)); // WM_SETFOCUS
        }
    }
}
