using Elrevia.Together.DrawingSurface.Drawing;
using Xunit;

namespace Elrevia.Tests.P054
{
    public class DrawingViewTests
    {
        // The diagram's view (a ComplexDrawingView, as 033's DiagramView is) keeps its zoom
        // between 0.04 and 20, however far it is zoomed.
        [Fact]
        public void TheZoomStaysWithinItsLimits()
        {
            using (var view = new ComplexDrawingView())
            {
                view.ZoomFactor = 100f;
                Assert.Equal(20f, view.ZoomFactor);
                view.ZoomFactor = 0.001f;
                Assert.Equal(0.04f, view.ZoomFactor);
                view.setActualSize();
                Assert.Equal(1f, view.ZoomFactor);
            }
        }
    }
}
