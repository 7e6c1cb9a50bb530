/*
 * Supplies the viewmap for enumerations. It loads its error title and message from the caller's
 * resources and creates an EnumerationShape as the top shape for each diagram element.
 */
using System.Text;

using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.DiagramClass.Shapes;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;


namespace Elrevia.Together.DiagramClass.Viewmap
{
public class EnumerationViewmap : InplaceViewmap
{
	public EnumerationViewmap()
	{
		ErrorTitle = ResManager.CallerResourceProvider().GetString("ErrorMessage.Title");
		ErrorMessage = ResManager.CallerResourceProvider().GetString("ErrorMessage.Enumeration");
	}
	
	override protected IElementShape createTopShape(IDiagramElement diagel)
	{
		IElementShape shape = new EnumerationShape();
		return shape;
	}
}

}
