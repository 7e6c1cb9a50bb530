using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

using System.Drawing;

namespace Elrevia.Together.OpenAPI3.Diagram
{
    /// <summary>
    /// An instance of ShapeDecorator interface performs
    /// diagram shape decoration by means of simple-level 
    /// drawing within diagram background.
    /// </summary>
    public interface IShapeDecorator
    {
        /// <summary>
        /// Determines whether this ShapeDecorator may paint characteristic
        /// decoration figure on a diagram element.
        /// </summary>
        /// <param name="diagel">
        /// A diagram element that is the testee for the ability to be decorated.
        /// </param>
        /// <returns>
        /// An estimation on the ability of this ShapeDecorator to decorate the element of diagram.
        /// Note that the estimation is considered only in case the AddDecorator method was called 
        /// for the decoration.
        ///
        /// <para/>
        /// For an example, this ShapeDecorator can return YES only for the testee ShapeElement,
        /// and NO for a LineElement.
        /// </returns>
        DecoratorApplicability isApplicable(IDiagramElement diagel);

        /// <summary>
        /// Informs the ShapeDecorator object a DisplayManager has demand to repaint
        /// a shape and it may do such modification to the decorator's graphic artifact
        /// singleton laying on the diagram, which is local to the speciffic decorator 
        /// and testee shape.
        /// </summary>
        void paint(IShape shape,IDiagramGraphics g);

        /// <summary>
        /// Determines position and size of the decoration figure.
        /// The paint method draws the decoration in the returned place.
        /// </summary>
        Rectangle getBounds(IShape shape);
    }
}
