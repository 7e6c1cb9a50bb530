/*
 * Checks how a scroll box or form works out its horizontal and vertical scroll ranges from its
 * children, all without a window handle. Each test builds a container, parents plain controls to
 * it with the Child helper, and calls Realign so the ranges are worked out before reading
 * HorzScrollBar and VertScrollBar. The tests cover which children count, how a range set by hand
 * stops automatic ranging, how ScrollBy shifts children, and how DisableAutoRange and
 * EnableAutoRange hold back the recalculation.
 */
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>A scrolling control's ranges (TScrollingWinControl, TControlScrollBar); no window is made.</summary>
    public class ScrollBarTests
    {
        /// <summary>
        /// Sets the bounds before the parent, so the control arrives in its container already at
        /// its final place.
        /// </summary>
        static TControl Child(TWinControl Parent, int Left, int Top, int Width, int Height)
        {
            TControl C = new TControl(null);
            C.SetBounds(Left, Top, Width, Height);
            C.Parent = Parent;
            return C;
        }

        [Fact]
        public void TheRangeReachesTheFarthestChildPlusWhatIsAlignedToTheFarSideAndTheMargin()
        {
            TScrollBox Box = new TScrollBox(null);
            Box.SetBounds(0, 0, 100, 100);
            Box.HorzScrollBar.Margin = 8;
            Child(Box, 20, 10, 150, 30);                       // reaches 170, 40
            Child(Box, 300, 0, 10, 10).Anchors = TAnchors.akTop | TAnchors.akRight; // moves with the edge: not counted
            TControl Right = Child(Box, 0, 0, 25, 10);
            Right.Align = TAlign.alRight;                      // adds its width
            TControl Hidden = Child(Box, 500, 500, 10, 10);
            Hidden.Visible = false;
            Box.Realign();

            // The plain child reaches 20 + 150 = 170, the right-aligned one adds its 25 and the
            // margin adds 8, giving 203; the anchored child and the hidden child add nothing.
            Assert.Equal(170 + 25 + 8, Box.HorzScrollBar.Range);
            Assert.Equal(40, Box.VertScrollBar.Range);
        }

        [Fact]
        public void ARangeSetByHandEndsAutoScrollAndTurningItOffClearsTheRanges()
        {
            TScrollBox Box = new TScrollBox(null);
            Child(Box, 0, 0, 300, 200);
            Box.Realign();
            Assert.Equal(300, Box.HorzScrollBar.Range);

            Box.HorzScrollBar.Range = 1000;
            Child(Box, 0, 0, 2000, 10);
            Box.Realign();
            Assert.Equal(1000, Box.HorzScrollBar.Range);       // the children no longer set it
            // A negative range is not kept as given; it is read back as 0.
            Box.HorzScrollBar.Range = -5;
            Assert.Equal(0, Box.HorzScrollBar.Range);

            TForm Form = new TForm(null);
            Child(Form, 0, 0, 400, 10);
            Form.Realign();
            Assert.Equal(400, Form.HorzScrollBar.Range);
            Form.AutoScroll = false;
            Assert.Equal(0, Form.HorzScrollBar.Range);
            Assert.True(Form.stored_AutoScroll());
        }

        [Fact]
        public void ScrollByMovesTheChildren()
        {
            TScrollBox Box = new TScrollBox(null);
            TControl C = Child(Box, 20, 30, 100, 50);
            Box.Realign();
            // Each child moves by the given amounts: 20 - 15 = 5 across and 30 - 10 = 20 down.
            Box.ScrollBy(-15, -10);
            Assert.Equal(5, C.Left);
            Assert.Equal(20, C.Top);
        }

        [Fact]
        public void AutoRangeWaitsWhileDisabled()
        {
            TScrollBox Box = new TScrollBox(null);
            Box.DisableAutoRange();
            Child(Box, 0, 0, 300, 10);
            Box.Realign();
            Assert.Equal(0, Box.HorzScrollBar.Range);
            // One EnableAutoRange balances the one DisableAutoRange and works the range out again,
            // picking up the 300-wide child that was added while ranging was held.
            Box.EnableAutoRange();
            Box.EnableAutoRange();                             // an extra call changes nothing
            Assert.Equal(300, Box.HorzScrollBar.Range);
        }
    }
}
