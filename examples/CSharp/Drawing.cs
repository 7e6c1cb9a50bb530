/*
 * A unit-radius circle that holds a reference to another circle.
 */
using Demo.Shapes;

namespace Demo.Drawing
{
    public class Disc : Circle
    {
        Circle inner;
        public Disc(Circle inner) : base(1) { this.inner = inner; }
    }
}
