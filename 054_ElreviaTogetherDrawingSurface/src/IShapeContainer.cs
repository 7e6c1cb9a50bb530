/*
 * Adds changes to a shape collection: adding, with or without constraints, and removing. It also
 * covers z-order moves and sorting with an IComparer, and the ContainerChanged event lets
 * listeners follow these changes.
 */
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface
{
    public interface IShapeContainer : IShapeCollection
    {
        void add(IShape shape, object constraints);
        void add(IShape shape);
        /// <summary>
        /// Returns a bool, so a caller can tell whether the shape was actually removed.
        /// </summary>
        bool remove(IShape shape);

        void moveToFront(IShape shape);
        void moveToBack(IShape shape);

        event ContainerEventHandler ContainerChanged;	

        void sort(IComparer comparer);

        bool IsMultiLevel
        {
            get;
        }
    }
}
