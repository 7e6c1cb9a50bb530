/*
 * Drives a control's drag and dock objects directly and checks what they report: the end of a drag
 * or dock, the cursor shown, the docking outline, which site holds a docked control, and which
 * edge a drop lands on. Two small subclasses expose the protected ending, cursor and outline
 * methods, so each test can call them in a set order without a real mouse drag. The last test
 * starts a dock drag through BeginDrag, and its OnStartDock handler captures the dock object so
 * the outline can be read afterwards.
 */
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Types;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class DragDockTests
    {
        /// <summary>Reaches the drag object's ending and cursor as the drag functions call them.</summary>
        class Probe : TDragControlObject
        {
            /// <summary>
            /// Wraps a plain drag object for one control; the protected Finished and GetDragCursor
            /// are reached only through End and Cursor.
            /// </summary>
            public Probe(TControl AControl) : base(AControl) { }
            /// <summary>
            /// The drop point 3,4 is passed through but never checked; only the target and the
            /// accepted flag matter to the assertions.
            /// </summary>
            public void End(object Target, bool Accepted) { Finished(Target, 3, 4, Accepted); }
            public TCursor Cursor(bool Accepted) { return GetDragCursor(Accepted, 0, 0); }
        }

        class DockProbe : TDragDockObject
        {
            public DockProbe(TControl AControl) : base(AControl) { }
            /// <summary>
            /// Like Probe, but for a dock drag, which ends through OnEndDock rather than OnEndDrag,
            /// and which also exposes AdjustDockRect for the outline test.
            /// </summary>
            public void End(object Target, bool Accepted) { Finished(Target, 1, 2, Accepted); }
            public TCursor Cursor(bool Accepted) { return GetDragCursor(Accepted, 0, 0); }
            public void Adjust(TRect R) { AdjustDockRect(R); }
        }

        [Fact]
        public void ADragEndsWithItsTargetOnlyWhenTheDropIsAccepted()
        {
            TControl Source = new TControl(null);
            // Ended starts as a non-null string, so both the assignment of the target and the
            // later reset to null show up as real changes.
            object Ended = "none";
            Source.set_OnEndDrag((Sender, Target, X, Y) => Ended = Target);
            TControl Target = new TControl(null);
            Probe Drag = new Probe(Source);

            Drag.End(Target, true);
            Assert.Same(Target, Ended);
            Drag.End(Target, false);                         // a rejected drop reports no target
            Assert.Null(Ended);

            Source.DragCursor = TCursor.crHSplit;            // the control's cursor over a target that accepts
            Assert.Equal(TCursor.crHSplit, Drag.Cursor(true));
            Assert.Equal(TCursor.crNoDrop, Drag.Cursor(false));
            Assert.True(Elrevia.Vcl.Controls.Unit.IsDragObject(Drag));            // by the class names up its ancestors
            Assert.False(Elrevia.Vcl.Controls.Unit.IsDragObject(Target));
        }

        [Fact]
        public void ADockDragEndsWithOnEndDockAndItsOutlineFollowsTheMouseBackToTheSite()
        {
            TControl Source = new TControl(null);
            object Ended = "none";
            Source.set_OnEndDock((Sender, Target, X, Y) => Ended = Target);
            TWinControl Site = new TWinControl(null);
            DockProbe Dock = new DockProbe(Source);                  // its outline brush on the device stand-in

            Dock.End(Site, true);
            Assert.Same(Site, Ended);
            Assert.Equal(TCursor.crDefault, Dock.Cursor(false));     // accepted or not

            Dock.DockRect = TRect.Bounds(0, 0, 40, 20);
            Dock.DragPos = Elrevia.Vcl.Types.Unit.Point(50, 10);
            // Worked example: the site spans x 100 to 200 and the mouse at x 50 is 50 left of its
            // left edge, so the 40-wide outline moves 50 left, from 0..40 to -50..-10, while its
            // top and bottom stay put.
            Dock.Adjust(TRect.Bounds(100, 0, 100, 100));             // shifted by the mouse's distance past the nearest edge
            Assert.Equal(new[] { -50, 0, -10, 20 }, new[] { Dock.DockRect.Left, Dock.DockRect.Top, Dock.DockRect.Right, Dock.DockRect.Bottom });
        }

        [Fact]
        public void AControlDocksInOneSiteAtATime()
        {
            TWinControl A = new TWinControl(null), B = new TWinControl(null);
            TControl C = new TControl(null);

            // Docking into A sets HostDockSite and Parent, lists C among A's dock clients and
            // clears Floating.
            Assert.True(C.ManualDock(A, null, TAlign.alNone));
            Assert.Same(A, C.HostDockSite);
            Assert.Same(A, C.Parent);
            Assert.Same(C, A.get_DockClients(0));
            Assert.False(C.Floating);

            Assert.True(C.ManualDock(B, null, TAlign.alNone));  // leaves A for B
            Assert.Equal(0, A.DockClientCount);
            Assert.Equal(1, B.DockClientCount);
            C.Visible = false;
            Assert.Equal(0, B.VisibleDockClientCount);
            // A null site is refused, and the control stays where it was.
            Assert.False(C.ManualDock(null, null, TAlign.alNone));
            Assert.Same(B, C.HostDockSite);
        }

        [Fact]
        public void ADropSideIsTheClientEdgeNearestTheMouse()
        {
            // Each point lies within a few pixels of one edge of the 100 by 100 client area, so
            // that edge's alignment is expected.
            TControl Site = new TControl(null) { Width = 100, Height = 100 };
            Assert.Equal(TAlign.alLeft, Site.GetDockEdge(Elrevia.Vcl.Types.Unit.Point(5, 50)));
            Assert.Equal(TAlign.alTop, Site.GetDockEdge(Elrevia.Vcl.Types.Unit.Point(50, 3)));
            Assert.Equal(TAlign.alRight, Site.GetDockEdge(Elrevia.Vcl.Types.Unit.Point(97, 50)));
            Assert.Equal(TAlign.alBottom, Site.GetDockEdge(Elrevia.Vcl.Types.Unit.Point(50, 96)));
        }

        [Fact]
        public void AParentlessControlsDockDragStartsItsOutlineAtTheMouse()
        {
            Elrevia.Vcl.Windows.Unit.SetCursorPos(30, 40);
            TControl Control = new TControl(null) { Width = 50, Height = 20, DragKind = TDragKind.dkDock };
            TDragDockObject Dock = null;
            // The handler hands back a new dock object and keeps it in Dock, so its outline can
            // still be read after BeginDrag throws.
            Control.set_OnStartDock((object Sender, ref TDragDockObject DragObject) => DragObject = Dock = new TDragDockObject(Control));
            // the drag then stops at the mouse's cursor (GetCursor, user32: not stood in for)
            Assert.ThrowsAny<System.Exception>(() => Control.BeginDrag(true, -1));
            // Worked example: the mouse at 30,40 plus the control's 50 by 20 size gives the
            // outline 30,40 to 80,60.
            Assert.Equal(new[] { 30, 40, 80, 60 }, new[] { Dock.DockRect.Left, Dock.DockRect.Top, Dock.DockRect.Right, Dock.DockRect.Bottom });
        }
    }
}
