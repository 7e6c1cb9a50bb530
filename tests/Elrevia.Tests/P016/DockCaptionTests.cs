using Elrevia.Vcl.CaptionedDockTree;
using Elrevia.Vcl.Types;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>What a point on a docked pane's caption strip hits (the captioned dock tree's hit test).</summary>
    public class DockCaptionTests
    {
        static TPoint P(int X, int Y) { return new TPoint { X = X, Y = Y }; }

        [Theory]
        [InlineData(TDockCaptionOrientation.dcoHorizontal, 90, 8, TDockCaptionHitTest.dchtClose)]     // the square at the right end
        [InlineData(TDockCaptionOrientation.dcoHorizontal, 83, 8, TDockCaptionHitTest.dchtCaption)]
        [InlineData(TDockCaptionOrientation.dcoHorizontal, 40, 16, TDockCaptionHitTest.dchtNone)]     // below the strip
        [InlineData(TDockCaptionOrientation.dcoVertical, 8, 12, TDockCaptionHitTest.dchtClose)]       // the square at the top
        public void TheCloseButtonIsASquareAsDeepAsTheStripAtItsFarEnd(TDockCaptionOrientation Orientation, int X, int Y, TDockCaptionHitTest Expected)
        {
            TDockCaptionDrawer Drawer = new TDockCaptionDrawer(Orientation);
            TRect Strip = Orientation == TDockCaptionOrientation.dcoHorizontal ? TRect.Bounds(0, 0, 100, 16) : TRect.Bounds(0, 0, 16, 100);
            Assert.Equal(Expected, Drawer.DockCaptionHitTest(Strip, P(X, Y)));
        }
    }
}
