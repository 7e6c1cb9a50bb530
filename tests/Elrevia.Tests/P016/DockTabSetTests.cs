using System;
using Elrevia.Vcl.CaptionedDockTree;
using Elrevia.Vcl.DockTabSet;
using Elrevia.Vcl.Types;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// The dock tab set: its unit's start makes the tabbed tree the default dock tree; a tab set
    /// draws its tab images (on the device stand-in) and stops at the image list that keeps them
    /// (comctl32, Win32). The caption's pin button.
    /// </summary>
    public class DockTabSetTests
    {
        [Fact]
        public void ADockTabSetsUnitMakesTheTabbedTreeTheDefaultAndItsImagesStopAtTheImageList()
        {
            var Before = Elrevia.Vcl.Controls.Unit.DefaultDockTreeClass;
            try
            {
                Exception E = Assert.Throws<DllNotFoundException>(() => new TDockTabSet(null));
                Assert.Contains("ImageList_Create", E.StackTrace);
                Assert.Same(TCaptionedTabDockTree.um.cze, Elrevia.Vcl.Controls.Unit.DefaultDockTreeClass);
            }
            finally
            {
                Elrevia.Vcl.Controls.Unit.DefaultDockTreeClass = Before;   // other tests' dock sites keep the plain tree
            }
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
