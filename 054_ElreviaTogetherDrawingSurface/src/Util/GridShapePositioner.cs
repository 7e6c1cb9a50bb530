using System.Collections;
using System.Drawing;

using Elrevia.Together.DrawingSurface.Shapes.Node;

namespace Elrevia.Together.DrawingSurface.Util {
    /// <summary>
    /// Provides locations for new shapes on a dynamic diagram.
    /// </summary>
    public class GridShapePositioner {
        /// <summary>
        /// Always replaced by the constructor argument.
        /// </summary>
        private int maxWidth = 500;
        /// <summary>
        /// Creates a new GridShapePositioner, providing locations for new shapes
        /// without overlapping the existing shapes.
        /// </summary>
        /// <param name="maxWidth">The maximum width of the drawing area.</param>
        public GridShapePositioner(int maxWidth) {
            this.maxWidth = maxWidth;
        }

        /// <summary>
        /// Tries positions left to right in steps of 2, with rows 2 apart, until the box meets no
        /// other node's DisplayBox. Non-node shapes use 100x100.
        /// </summary>
        public Point locateShape(IShape shape, IEnumerator shapeEnum) {
            try {
                Rectangle newBox = new Rectangle(0, 0, 100, 100);
                if (shape is INodeShape) {
                    newBox = new Rectangle(Point.Empty, ((INodeShape) shape).PreferredSize);
                    // add more than PreferredSize so that there is some distance.
                    newBox.Width += 10;
                    newBox.Height += 10;
                }
                int xStart = 0;
                int yStart = 0;
                while (true) {
                    // Wraps to the next row when xStart reaches maxWidth.
                    if (xStart >= maxWidth) {
                        xStart = 0;
                        yStart += 2;
                    }
                    bool found = true;
                    newBox = new Rectangle(xStart, yStart, newBox.Width, newBox.Height);
                    // shapeEnum must start before its first element and support Reset. It is
                    // rewound after each rejected spot and left wherever it stopped on success.
                    while (shapeEnum.MoveNext()) {
                        if (shapeEnum.Current is INodeShape) {
                            INodeShape ns = (INodeShape) shapeEnum.Current;
                            // The shape itself is skipped by reference so it cannot block its own
                            // placement.
                            if ((object) ns != (object) shape && newBox.IntersectsWith(ns.DisplayBox)) {
                                found = false;
                                break;
                            }
                        }
                    }
                    if (found) {
                        Point startPoint = newBox.Location;
                        return new Point(startPoint.X + 5, newBox.Location.Y + 5);
                    } else {
                        shapeEnum.Reset();
                    }
                    xStart = xStart + 2;
                }
            } catch (System.Exception) {
                // Any failure, such as an enumerator without Reset, yields Point.Empty.
                return Point.Empty;
            }
        }
    }
}
