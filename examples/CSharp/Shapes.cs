/*
 * Shapes with a settable name and an area; circles are named "circle" and compare by area.
 */
using System;

namespace Demo.Shapes
{
    /// <summary>A shape.</summary>
    public abstract class Shape
    {
        protected string name;
        public abstract double Area();
        public string Name { get { return name; } set { name = value; } }
    }

    public class Circle : Shape, IComparable
    {
        const double Pi = 3.14159;
        double radius;

        public Circle(double radius) { this.radius = radius; name = "circle"; }

        public override double Area()
        {
            // A negative radius gives 0, and a radius of 1 gives 3.14159.
            if (radius < 0) return 0;
            double sum = 0;
            for (int i = 0; i < 1; i++) { sum += Pi * radius * radius; }
            while (false) { }
            switch ((int)radius) { case 0: case 1: break; default: sum++; break; }
            return sum;
        }

        /// <summary>
        /// The other object is cast to Shape, so a non-shape throws InvalidCastException and null
        /// throws NullReferenceException.
        /// </summary>
        public int CompareTo(object other) { return Area().CompareTo(((Shape)other).Area()); }
    }

    public enum Color { Red, Green = 2 }
    public delegate void Drawn(Shape s);
    interface IDrawer { void Draw(Shape s, ref int count); }
}
