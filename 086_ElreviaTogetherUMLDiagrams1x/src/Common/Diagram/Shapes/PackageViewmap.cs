/*
 * Connects package references to shapes: a top-level reference becomes a PackageShape and a nested
 * one becomes an InnerPackageShape. Adding and removing children is delegated to the parent shape.
 */
using System.Windows.Forms;
using System.Drawing.Printing;

using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using D=Elrevia.Together.DrawingSurface;
using DSF=Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Figures;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes	{
	class PackageViewmap : MutableNodeViewmap {

		public PackageViewmap() : base(){
		}
		
		/// <summary>
		/// The parent must be a PackageShape, or the cast throws; the shape's own result is
		/// returned unchanged.
		/// </summary>
		public override bool addChildElement(IDiagramElement parent, IDiagramElement child){
			return ((PackageShape)parent).addDiagramElement(child);
		}
		
		public override bool removeChildElement(IDiagramElement parent, IDiagramElement child){
			return ((PackageShape)parent).removeDiagramElement(child);
		}
		
		/// <summary>
		/// Used for a package placed directly on the diagram.
		/// </summary>
		protected override IDiagramElement createTopShape(Reference reference,Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement parent){
			return new PackageShape(reference, parent);
		}
		
		/// <summary>
		/// Used for a package drawn inside another node.
		/// </summary>
		protected override IDiagramElement createInnerShape(Reference reference,Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement parent){
			return new InnerPackageShape(reference, parent);
		}
	}
	
}
