/*
 * Checks the drawing surface's geometry against known numbers: splitting a link segment, painting
 * and sizing a filled arrowhead, clipping a nested node to a scrolled list, turning a quarter arc
 * into a single curve item, and point tests on segments and triangles. Each test builds its shapes
 * directly and reads the results back, with no diagram around them.
 */
using System.Collections;
using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Drawing;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Link;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Util;
using Xunit;

namespace Elrevia.Tests.P054
{
    /// <summary>The drawing surface's geometry that the diagrams' links and figures are drawn and
    /// hit-tested with.</summary>
    public class DrawingSurfaceTests
    {
        [Fact]
        public void SplittingALinkPutsTheNewBendPointOnTheSegmentUnderIt()
        {
            LinkShape link = new LinkShape();
            // An L-shaped link: right from 0,0 to 100,0, then down to 100,100.
            link.setPoints(new ArrayList { new Point(0, 0), new Point(100, 0), new Point(100, 100) });

            // 100,50 lies on the second segment, so the new bend point goes in at index 2, between
            // the corner and the end.
            Assert.Equal(2, link.splitSegment(100, 50));
            Assert.Equal(new[] { new Point(0, 0), new Point(100, 0), new Point(100, 50), new Point(100, 100) }, link.getPointArray());
        }

        [Fact]
        public void AFilledTriangleArrowHeadIsDrawnFilledAndAsWideAsItsSize()
        {
            // The pointer is centred at 20,20 on a 40 by 40 white bitmap; a black pixel at 18,19,
            // just beside the centre, shows the triangle is filled, not outlined.
            AbstractAutomaticLinkDecoration arrow = (AbstractAutomaticLinkDecoration)new LinkShapeStyle().createAutomaticPointer(false, LinkShapeStyle.POINTER_FILLEDTRIANGLE);
            arrow.setCenter(20, 20);
            Bitmap image = new Bitmap(40, 40);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                arrow.paint(new SimpleGraphics(g), Color.Black);
            }

            Assert.Equal(Color.Black.ToArgb(), image.GetPixel(18, 19).ToArgb());
            Assert.Equal(new Size(12, 8), arrow.getOriginalSize());
        }

        [Fact]
        public void ANodeInsideAScrolledListIsVisibleOnlyWithinTheList()
        {
            ScrollableShape list = new ScrollableShape();
            list.Size = new Size(100, 50);
            ContainerNodeShape node = new ContainerNodeShape();
            node.Style = StyleFactory.Instance.createInnerNodeStyle();
            list.ContentContainer.add(node);
            ContainerNodeShape child = new ContainerNodeShape();
            child.Style = StyleFactory.Instance.createInnerNodeStyle();
            node.DefaultContainer.add(child);
            // The child is four times as tall as the list's 50, yet the node's visible bounds are
            // cut to the list's own 100 by 50.
            child.Size = new Size(100, 200);

            Assert.Equal(new Rectangle(0, 0, 100, 50), node.getVisibleBounds(node.DefaultContainer));
        }

        [Fact]
        public void AQuarterArcIsOneCurveFromItsStartToItsEnd()
        {
            PathContainer.ArcSegment arc = new PathContainer.ArcSegment(new RectangleF(0, 0, 100, 100), 0, 90);

            PathContainer.PathItem curve = (PathContainer.PathItem)Assert.Single(arc.getPathItems());
            // myPoint3 is the curve's end point, compared to three decimal places.
            Assert.Equal(arc.getLastPoint().X, curve.myPoint3.X, 3);
            Assert.Equal(arc.getLastPoint().Y, curve.myPoint3.Y, 3);
            // The first control point lies on the tangent at the start, straight below (100,50).
            Assert.Equal(100f, curve.myPoint1.X, 3);
        }

        [Fact]
        public void PointsOnLevelOrBackwardSegmentsAndInsideTrianglesAreFound()
        {
            Assert.True(Geom.LineContainsPoint(new PointF(0, 5), new PointF(10, 5), new PointF(4, 5)));
            // This segment is given from 10,10 back to 0,0, so its end points arrive in reverse
            // order.
            Assert.True(Geom.LineContainsPoint(new PointF(10, 10), new PointF(0, 0), new PointF(4, 4)));
            Assert.True(Geom.TriangleContainsPoint(new Point(20, 0), new Point(0, 20), new Point(20, 20), new Point(15, 15)));
        }
    }
}
