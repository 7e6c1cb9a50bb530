using System.Drawing;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
    /// <summary>
    /// Size limits for a node. The getters that take a size work out the limit under the proposed
    /// size.
    /// </summary>
    public interface INodeShape : IShape
    {
        Size MinimumSize
        {
            get; set;
        }    
    
        Size MaximumSize
        {
            get; set;
        }
    
        Size PreferredSize
        {
            get; set;
        }
        
        Size getMinimumSize(Size size);
        Size getMaximumSize(Size size);
        Size getPreferredSize(Size size);
    
        /// <summary>
        /// Returns whether the size changed.
        /// </summary>
        bool setToPreferredSize();

        bool Transparent
        {
            get; set;
        }
        
        /// <summary>
        /// Returns a graphics bounding-box of the box used for placing the links originating at this shape.
        /// </summary>
        Rectangle LinkAttachBox
        {
            get;
        }
    }
}
