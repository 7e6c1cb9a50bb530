using System;
using Elrevia.Vcl.CaptionedDockTree;
using Elrevia.Vcl.DockTabSet;
using Elrevia.Vcl.Types;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// The dock tab set: making one, or calling into it or its client infos, runs its unit's
    /// start, which stops at the Graphics unit's GetDC (Win32); the caption's pin button.
    /// </summary>
    public class DockTabSetTests
    {
        [Fact]
        public void ADockTabSetStopsAtItsUnitsStartOnThisMachine()
        {
            Exception E = Assert.Throws<TypeInitializationException>(() => new TDockTabSet(null));
            for (; E is TypeInitializationException; E = E.InnerException) { }
            Assert.Contains("GetDC", E.Message);
        }

        [Theory]
        [InlineData(TDockCaptionPinButton.dcpbNone, 75, TDockCaptionHitTest.dchtCaption)]
        [InlineData(TDockCaptionPinButton.dcpbUp, 75, TDockCaptionHitTest.dchtPin)]      // the square before the close button
        [InlineData(TDockCaptionPinButton.dcpbDown, 60, TDockCaptionHitTest.dchtCaption)]
        public void ThePinButtonIsHitOnlyWhenShown(TDockCaptionPinButton Pin, int X, TDockCaptionHitTest Expected)
        {
            TDockCaptionDrawer Drawer = new TDockCaptionDrawer(TDockCaptionOrientation.dcoHorizontal);
            Drawer.DockCaptionPinButton = Pin;
            Assert.Equal(Expected, Drawer.DockCaptionHitTest(TRect.Bounds(0, 0, 100, 16), new TPoint { X = X, Y = 8 }));
        }
    }
}
