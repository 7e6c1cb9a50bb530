using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>A windowed control's window is made of its class, registered by name the first time (on the device stand-in).</summary>
    public class WindowClassTests
    {
        class TChildWindow : TWinControl { public TChildWindow() : base(null) { } }

        [Fact]
        public void AChildsWindowIsMadeOfItsRegisteredClassInsideItsFormsWindow()
        {
            TForm Form = new TForm(null, 0, 0);
            TChildWindow Child = new TChildWindow();
            Child.Parent = Form;
            Assert.NotEqual(0u, Child.Handle);
            Elrevia.Vcl.Windows.TWndClassInfo Info;
            Assert.NotEqual(0, (int)Elrevia.Vcl.Windows.Unit.GetClassInfo(0, "TChildWindow", out Info));
            Assert.Equal(Form.Handle, (uint)Elrevia.Vcl.Windows.Unit.GetWindowLong(Child.Handle, -8 /*GWL_HWNDPARENT*/));
        }
    }
}
