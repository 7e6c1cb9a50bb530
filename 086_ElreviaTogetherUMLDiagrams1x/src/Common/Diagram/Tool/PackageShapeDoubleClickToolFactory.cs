/*
 * Handles a double-click on a package. The factory returns a new tool on every call, and that tool
 * must be given the clicked element through setData before MouseDown. On mouse down it looks up
 * the default class diagram for the element's model entity and opens it when one is found.
 */
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Tools;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Tool{
	public class PackageShapeDoubleClickToolFactory : IToolFactory {		
		public PackageShapeDoubleClickToolFactory() {			
		}
		
		public ITool createTool() {		
			return new PackageShapeDoubleClickTool();
		}
	}
	
	internal class PackageShapeDoubleClickTool : BaseTool {
		private IDiagramElement diagramElement;
		
		internal PackageShapeDoubleClickTool() {						 
		}
		
		/// <summary>
		/// Only the first argument is read; if it is not an IDiagramElement, the field is set to
		/// null.
		/// </summary>
		public override void setData(params object[] data) {						  		
			diagramElement = data[0] as IDiagramElement;
		}
		
		public override void MouseDown(MouseEventArgs evt) {
			// The search starts from the model entity behind the clicked shape, not from the shape
			// itself.
			ReferenceCollection diagrams = ModelSearchHelper.FindDefaultClassDiagram(diagramElement.ElementEntity);
					   	
			// When the search returns null, nothing opens and the click has no visible effect.
			if (diagrams != null) DiagramDrawingManagerAccess.Manager.openDiagram(diagrams);			
		}
    }
}
