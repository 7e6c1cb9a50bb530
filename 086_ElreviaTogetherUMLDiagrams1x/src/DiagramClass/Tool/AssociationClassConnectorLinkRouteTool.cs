/*
 * Route-link tool that refuses to route links from any node.
 */
using System.Windows.Forms;
using System.Drawing.Printing;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.Diagram.Basics.Diagram.Tools;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using D=Elrevia.Together.DrawingSurface;
using DSN=Elrevia.Together.DrawingSurface.Shapes.Node;
using DST=Elrevia.Together.DrawingSurface.Tools;
using Elrevia.Together.Diagram.Basics.Diagram;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Tool {
    class AssociationClassConnectorLinkRouteTool : BaseRouteLinkTool {
        public AssociationClassConnectorLinkRouteTool() {
            
        }
        
        protected override bool canRouteLink(IDiagramElement node){
			// Returns false for every node, including null, so no route is ever started.
			return false;
		}
    }
}
