/*
 * Checks what the Controls and Forms units set up when their static constructors run, then the
 * Controls unit's cursor-name conversions, hint splitting and modal-result helpers. The first test
 * forces the Forms unit's class constructor, so the Controls globals and the cursor name table
 * must be in place before its lookups run. It then replaces the shared Screen, which is why the
 * class joins the collection that keeps tests reading those globals apart. The other two tests
 * call static helpers only and need no prepared state.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Xunit;
using Controls = Elrevia.Vcl.Controls;
using Forms = Elrevia.Vcl.Forms;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// The Controls and Forms units' starts, which run on the Win32 device stand-in: the mouse,
    /// screen, application and null dock site, the cursor names, the global component lookup.
    /// </summary>
    [Collection("VclGlobals")] // they read the Forms unit's Screen
    public class UnitStartTests
    {
        [Fact]
        public void TheFormsStartMakesTheControlsGlobalsAndFindsAFormByNameThroughTheClassesLookup()
        {
            // Running the class constructor explicitly makes the start happen here rather than on
            // some later field access, so the asserts below see its result; the runtime runs it at
            // most once per type.
            RuntimeHelpers.RunClassConstructor(typeof(Forms.Unit).TypeHandle);
            Assert.NotNull(Controls.Unit.Mouse);
            Assert.NotNull(Controls.Unit.NullDockSite);
            Assert.NotNull(Forms.Unit.Application);
            Assert.IsType<THintWindow.jt>(Forms.Unit.HintWindowClass);
            Assert.NotNull(Elrevia.Vcl.Classes.Unit.FindIdentToInt(typeof(TCursor)));   // the cursor names registered

            // A new Screen is set before the form is made, so the global lookup below searches a
            // screen that holds this form.
            Forms.Unit.Screen = new TScreen(null);
            TForm Form = new TForm(null);
            TComponentHelper.set_Name(Form, "StartForm");
            Assert.Same(Form, Elrevia.Vcl.Classes.Unit.FindGlobalComponent("startform"));   // any case
            Assert.Null(Elrevia.Vcl.Classes.Unit.FindGlobalComponent("NoSuchForm"));
        }

        [Fact]
        public void CursorNamesGoBothWaysAndOtherValuesAreNumbers()
        {
            Assert.Equal("crHSplit", Controls.Unit.CursorToString(Controls.Unit.crHSplit));
            Assert.Equal("crSizeAll", Controls.Unit.CursorToString(Controls.Unit.StringToCursor("crSize")));
            Assert.Equal("5", Controls.Unit.CursorToString((TCursor)5));
            // The text 65535 is not a cursor name, so it is read as a number and comes back as -1,
            // the value the 16-bit wrap gives.
            Assert.Equal((TCursor)(-1), Controls.Unit.StringToCursor("65535"));
            Assert.ThrowsAny<System.Exception>(() => Controls.Unit.StringToCursor("crNowhere"));   // neither a name nor a number
        }

        [Fact]
        public void TheShortHintIsTheTextBeforeTheBarAndAllAnswersStripToTheirSingleForm()
        {
            Assert.Equal("Open", Controls.Unit.GetShortHint("Open|Open a file"));
            Assert.Equal("Open", Controls.Unit.GetShortHint("Open"));
            Assert.Equal(TModalResult.mrYes, Controls.Unit.StripAllFromResult(TModalResult.mrYesToAll));
            Assert.Equal(TModalResult.mrCancel, Controls.Unit.StripAllFromResult(TModalResult.mrCancel));
            Assert.True(Controls.Unit.IsPositiveResult(TModalResult.mrAll));
            Assert.False(Controls.Unit.IsPositiveResult(TModalResult.mrNoToAll));
        }
    }
}
