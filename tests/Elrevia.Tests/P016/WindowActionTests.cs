using System;
using System.Reflection;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdActns;
using Xunit;
using Forms = Elrevia.Vcl.Forms;

namespace Elrevia.Tests.P016
{
    [Collection("VclGlobals")] // they set the Forms unit's Screen
    public class WindowActionTests
    {
        [Fact]
        public void AnEditOrWindowActionStopsAtItsUnitsStartOnThisMachine()
        {
            foreach (Func<object> Make in new Func<object>[] { () => new TEditCopy(null), () => new TWindowCascade(null) })
            {
                Exception E = Assert.Throws<TypeInitializationException>(Make);
                for (; E is TypeInitializationException; E = E.InnerException) { }
                Assert.Contains("GetDC", E.Message);
            }
        }

        [Fact]
        public void AnMDIFramesChildrenAreTheScreensMDIChildFormsOnceItHasItsClientWindow()
        {
            Forms.Unit.Screen = new TScreen(null);
            TForm Frame = new TForm(null) { FormStyle = TFormStyle.fsMDIForm };
            TForm First = new TForm(null) { FormStyle = TFormStyle.fsMDIChild };
            new TForm(null);                                  // a normal form is no child
            TForm Second = new TForm(null) { FormStyle = TFormStyle.fsMDIChild };

            Assert.Equal(0, Frame.MDIChildCount);             // no MDI client window yet
            Assert.Null(Frame.ActiveMDIChild);
            typeof(TCustomForm).GetField("FClientHandle", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Frame, 7u);
            Assert.Equal(2, Frame.MDIChildCount);
            Assert.Same(First, Frame.get_MDIChildren(0));
            Assert.Same(Second, Frame[1]);
            Assert.Null(Frame[2]);
            Assert.Equal(0, First.MDIChildCount);             // a child is no frame
        }
    }
}
