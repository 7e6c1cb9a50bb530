using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Types;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class ContextPopupTests
    {
        // WM_CONTEXTMENU, as an edit's window passes it on, reaches the control's handler through
        // its typed view (TWMContextMenu): OnContextPopup gets the point and answers whether it
        // handled it; the message's result is 1 only then.
        [Fact]
        public void AContextMenuGoesToOnContextPopupAtItsPoint()
        {
            TWinControl Control = new TWinControl(null);
            TPoint Seen = default(TPoint);
            bool Handle = true;
            Control.OnContextPopup += (object Sender, TPoint MousePos, ref bool Handled) => { Seen = MousePos; Handled = Handle; };

            Assert.Equal(1, Control.Perform(123, 0, (20 << 16) | 10));
            Assert.Equal(10, Seen.X);
            Assert.Equal(20, Seen.Y);
            Handle = false;                                   // left to the window (none here)
            Assert.Equal(0, Control.Perform(123, 0, (5 << 16) | 7));
            Assert.Equal(7, Seen.X);
        }
    }
}
