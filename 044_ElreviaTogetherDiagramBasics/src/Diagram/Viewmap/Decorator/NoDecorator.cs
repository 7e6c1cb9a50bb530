using System.Drawing;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Icons;

namespace Elrevia.Together.Diagram.Basics.Diagram.Viewmap.Decorator
{
	/// <summary>
    /// This decorator causes no change to the DiagramNodes it is applied for
    /// </summary>
	public class NoDecorator : IDiagramElementDecorator, Elrevia.Together.DrawingSurface.IShapeDecorator
	{
		/// <summary>Constructs a new NoDecorator (trvial constructor)
        /// </summary>
		public NoDecorator() : base()
		{}

		#region IDiagramElementDecorator implementation
		///<summary>returns DecoratorApplicability.NO - no application to 
		/// IDiagramNodes
		///</summary>
		/// <param name="diagel">the drawing element to regard</param>
		/// <returns>DecoratorApplicability of this usage</returns>
		public DecoratorApplicability isApplicable(IDiagramElement diagel)
		{
			// Never applies, so its paint and bounds are never used.
			return DecoratorApplicability.No;
		}
	#endregion
				
        #region IShapeDecorator implementation
        public void paint(IShape shape, IDrawingGraphics g)
        {}

        public Rectangle getBounds(IShape shape)
        {
            // An empty rectangle means the decoration takes no space.
            return Rectangle.Empty;
        }
        #endregion
	}
}
