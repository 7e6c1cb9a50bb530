using System.Drawing;

namespace Elrevia.Together.DrawingSurface
{
    /// <summary>
    /// A virtual container is not a real shape, so it has no layout of its own. Its Insets come
    /// from its context.
    /// </summary>
    public interface ILayoutableShapeContainer : IShapeContainer
    {
        bool IsVirtualContainer{get;}
        bool LayoutableExternally{get;}
        bool LayoutableOutsideOwnerBounds{get;}

        // true if this container is not layoutable, but the layout ius enforced from outside it.
        // basically is the opposite of contex::LayoutableExternally
        bool EnforceChildrenLayout {get;}
        
        // if the container is a virtual container this should return empty object offered by its context
        Insets Insets
        {
            get;
            set;
        }
        
        void layout();

        /// <summary>
        /// Each size query takes a proposed size, for example an available width, and returns the
        /// size wanted under that constraint.
        /// </summary>
        Size getPreferredLayoutSize(Size size);
        Size getMinimumLayoutSize(Size size);
        Size getMaximumLayoutSize(Size size);
    }
}
