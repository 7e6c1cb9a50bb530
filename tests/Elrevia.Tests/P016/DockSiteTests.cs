/*
 * Checks the hooks a TWinControl gets as a control docks into it and leaves, and how FlipChildren
 * mirrors its children. Site logs every hook, and Keep makes it refuse to undock.
 */
using System.Collections.Generic;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Types;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class DockSiteTests
    {
        /// <summary>A dock site as the dock forms and page controls override it.</summary>
        class Site : TWinControl
        {
            public readonly List<string> Log = new List<string>();
            public bool Keep;
            public Site() : base(null) { }
            protected override void DoAddDockClient(TControl Client, TRect ARect) { Log.Add("add"); base.DoAddDockClient(Client, ARect); }
            /// <summary>
            /// With Keep set, base is never called and the undock is refused.
            /// </summary>
            protected override bool UndockClient(TControl NewTarget, TControl Client) { Log.Add("undock"); return !Keep && base.UndockClient(NewTarget, Client); }
            protected override void DoRemoveDockClient(TControl Client) { Log.Add("removed"); }
            protected override void ControlChange(bool Inserting, TControl Child) { Log.Add(Inserting ? "in" : "out"); }
            protected override void ControlListChange(bool Inserting, TControl Child) { Log.Add(Inserting ? "list+" : "list-"); }
        }

        [Fact]
        public void ASiteIsToldOfEachClientItTakesAndLosesAndMayKeepOne()
        {
            Site A = new Site(), B = new Site();
            TControl C = new TControl(null);

            // Docking into A logs "add", then "list+" and "in" from the base call, which makes C a
            // child.
            Assert.True(C.ManualDock(A, null, TAlign.alNone));
            Assert.Equal(new[] { "add", "list+", "in" }, A.Log);   // DoAddDockClient makes it a child
            Assert.Same(A, C.Parent);

            A.Keep = true;                                        // the site refuses to let it go
            // A refuses, so C stays docked in A and B hears nothing.
            Assert.False(C.ManualDock(B, null, TAlign.alNone));
            Assert.Same(A, C.HostDockSite);
            Assert.Empty(B.Log);

            A.Keep = false;
            A.Log.Clear();
            Assert.True(C.ManualDock(B, null, TAlign.alNone));
            // Leaving runs undock, removed, then the child notices in the reverse of their insert
            // order.
            Assert.Equal(new[] { "undock", "removed", "out", "list-" }, A.Log);
            Assert.Equal(0, A.DockClientCount);
            Assert.Same(B, C.Parent);
        }

        [Fact]
        public void FlippingMirrorsTheChildrenAndSwapsLeftAndRightAlignment()
        {
            TWinControl Parent = new TWinControl(null);
            Parent.SetBounds(0, 0, 200, 100);
            TControl Free = new TControl(null), Left = new TControl(null);
            // Left 10, width 30 inside the 200-wide parent.
            Free.SetBounds(10, 5, 30, 20);
            Free.Parent = Parent;
            Left.Width = 50;
            Left.Parent = Parent;
            Left.Align = TAlign.alLeft;

            Parent.FlipChildren(false);
            // Mirrored left is 200 - 10 - 30 = 160.
            Assert.Equal(200 - 10 - 30, Free.Left);
            Assert.Equal(TAlign.alRight, Left.Align);
            // alLeft becomes alRight, and the 50-wide control then sits at 200 - 50 = 150.
            Assert.Equal(150, Left.Left);
        }
    }
}
