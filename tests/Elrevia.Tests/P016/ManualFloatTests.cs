/*
 * Docks a control into a site and then floats it with ManualFloat, with and without the site's
 * consent. Site overrides UndockClient so a test can make it refuse to let the client go.
 */
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Types;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>A control floated by hand, as the tool dock object floats one when its drag starts.</summary>
    public class ManualFloatTests
    {
        class Site : TWinControl
        {
            public bool Keep;
            public Site() : base(null) { }
            /// <summary>
            /// When Keep is set, the site refuses and the base undocking is never called.
            /// </summary>
            protected override bool UndockClient(TControl NewTarget, TControl Client) { return !Keep && base.UndockClient(NewTarget, Client); }
        }

        [Fact]
        public void AControlLeavesItsSiteAndFloatsAtItsUndockSizeUnlessTheSiteKeepsIt()
        {
            Site A = new Site();
            TControl C = new TControl(null);
            C.SetBounds(0, 0, 40, 20);
            C.ManualDock(A, null, TAlign.alNone);
            C.UndockHeight = 90;                                  // the width stays its own

            A.Keep = true;
            // A refused undock leaves the control docked and not floating.
            Assert.False(C.ManualFloat(TRect.Bounds(5, 5, C.UndockWidth, C.UndockHeight)));
            Assert.Same(A, C.HostDockSite);
            Assert.False(C.Floating);

            A.Keep = false;
            Assert.True(C.ManualFloat(TRect.Bounds(5, 5, C.UndockWidth, C.UndockHeight)));
            Assert.True(C.Floating);
            Assert.Null(C.HostDockSite);
            Assert.Null(C.Parent);
            // The width 40 comes from the earlier SetBounds, the height 90 from UndockHeight, and
            // the position from the rectangle given to ManualFloat.
            Assert.Equal(new[] { 5, 5, 40, 90 }, new[] { C.Left, C.Top, C.Width, C.Height });
            Assert.Equal(0, A.DockClientCount);
        }
    }
}
