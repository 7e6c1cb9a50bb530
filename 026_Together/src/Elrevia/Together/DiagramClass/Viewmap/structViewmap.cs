/*
 * Viewmap for structures. It keeps all of ClassViewmap's behaviour and replaces only the error
 * message loaded from resources and the top shape, which is a ClassShape built with true as its
 * argument.
 */
using Elrevia.Together.DiagramClass.Shapes;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.DiagramClass.Viewmap
{
	public class StructViewmap:ClassViewmap
	{
		public StructViewmap()
		{
			this.ErrorTitle  = ResManager.CallerResourceProvider().GetString("ErrorMessage.Title");
			this.ErrorMessage= ResManager.CallerResourceProvider().GetString("ErrorMessage.Structure");
		}
		protected override IElementShape createTopShape(IDiagramElement diagel)
		{
			return new ClassShape(true);
		}
	}
}
