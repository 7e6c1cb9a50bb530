/*
 * Inner-node viewmap that creates an OperationShape for each operation reference it is given.
 */
using System.Windows.Forms;
using System.Drawing.Printing;

using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
using D=Elrevia.Together.DrawingSurface;
using DS=Elrevia.Together.DrawingSurface.Shapes;
using DSN=Elrevia.Together.DrawingSurface.Shapes.Node;
using DSF=Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes	{
	public class DesignOperationViewmap : InnerNodeViewmap {
		
		public DesignOperationViewmap() : base(){
		}
		
		/// <summary>
		/// The public two-argument OperationShape constructor is used, which shows the stereotype
		/// and sets up in-place name editing.
		/// </summary>
		protected override IDiagramElement createInnerDiagramElement(Reference reference,Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement parent){
			return new OperationShape(reference, parent);
		}
		
	}
}
