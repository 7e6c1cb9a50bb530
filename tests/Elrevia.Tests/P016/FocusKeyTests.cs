/*
 * Checks the form-level focus order, the delivery of a typed character and the turning of wheel
 * deltas into up and down steps. Focus is driven through the form's SetFocusedControl and recorded
 * by each control's OnEnter and OnExit. A character is sent as a message through Perform. The
 * non-public wheel handler is reached by reflection.
 */
using System.Reflection;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Types;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>Focus moving between a form's controls, typed characters and the mouse wheel, as the grid and its editor use them.</summary>
    public class FocusKeyTests
    {
        [Fact]
        public void TheFormTellsTheControlLosingFocusBeforeTheOneTakingIt()
        {
            TForm Form = new TForm(null);
            TWinControl A = new TWinControl(null), B = new TWinControl(null);
            string Seen = "";
            A.OnEnter += S => Seen += "A+"; A.OnExit += S => Seen += "A-";
            B.OnEnter += S => Seen += "B+"; B.OnExit += S => Seen += "B-";
            Assert.True(Form.SetFocusedControl(A));
            Assert.True(Form.SetFocusedControl(B));
            Assert.True(Form.SetFocusedControl(B));                      // already focused: nobody told again
            Assert.Equal("A+A-B+", Seen);
            Assert.Same(B, Form.ActiveControl);
        }

        [Fact]
        public void ATypedCharacterReachesOnKeyPress()
        {
            TWinControl C = new TWinControl(null);
            string Got = "";
            // Got records each character as it reaches the handler, before the handler rewrites
            // Key.
            C.OnKeyPress += (object S, ref char Key) => { Got += Key; if (Key == 'x') Key = '\0'; else Key = char.ToUpper(Key); };
            C.Perform(258 /*WM_CHAR*/, 'a', 0);
            C.Perform(258, 'x', 0);
            Assert.Equal("ax", Got);
        }

        [Fact]
        public void TheWheelTurnsOnlyWholeNotchesIntoUpOrDownSteps()
        {
            TWinControl C = new TWinControl(null);
            int Up = 0, Down = 0;
            C.OnMouseWheelUp = (object S, TShiftState Sh, TPoint P, ref bool H) => { Up++; H = true; };
            C.OnMouseWheelDown = (object S, TShiftState Sh, TPoint P, ref bool H) => { Down++; H = true; };
            // DoMouseWheel is not public, so the test reaches it by reflection on TControl and
            // calls it on the TWinControl instance.
            MethodInfo Wheel = typeof(TControl).GetMethod("DoMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.False((bool)Wheel.Invoke(C, new object[] { default(TShiftState), 60, default(TPoint) }));   // half a notch
            // The two half-notch deltas add up to 120, one whole notch, which gives the single up
            // step; the -240 that follows is two notches, which gives Down its count of 2.
            Assert.True((bool)Wheel.Invoke(C, new object[] { default(TShiftState), 60, default(TPoint) }));
            Assert.True((bool)Wheel.Invoke(C, new object[] { default(TShiftState), -240, default(TPoint) }));
            Assert.Equal(1, Up);
            Assert.Equal(2, Down);
        }
    }
}
