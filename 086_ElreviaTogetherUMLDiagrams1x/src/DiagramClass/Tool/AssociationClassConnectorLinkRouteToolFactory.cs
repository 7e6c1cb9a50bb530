/*
 * Tool factory that creates a fresh AssociationClassConnectorLinkRouteTool on every createTool
 * call.
 */
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.Diagram.Basics.Diagram.Tools;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using D=Elrevia.Together.DrawingSurface;
using DSN=Elrevia.Together.DrawingSurface.Shapes.Node;
using DST=Elrevia.Together.DrawingSurface.Tools;
using Elrevia.Together.Diagram.Basics.Diagram;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Tool{
	class AssociationClassConnectorLinkRouteToolFactory : IToolFactory {
		public AssociationClassConnectorLinkRouteToolFactory() {
			
		}
		
		public D.ITool createTool() {
			// A new tool is made each time, so no state is shared between uses.
			return new AssociationClassConnectorLinkRouteTool();
		}
	}
}
