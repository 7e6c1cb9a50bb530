/*
 * Pairs a viewmap with NamespaceShape20, which it creates for top-level namespace references. The
 * shape is a tab-shaped node holding the stereotype, the name label and a single classes
 * compartment registered under "Class20". Its label shows the "Alias" property and falls back to
 * "$name".
 */
using System.Windows.Forms;
using System.Drawing.Printing;

using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using R=Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using D=Elrevia.Together.DrawingSurface;
using DSF=Elrevia.Together.DrawingSurface.Shapes.Figure;
using DS=Elrevia.Together.DrawingSurface.Shapes;
using DSN=Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Figures;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes	{
	public class NamespaceViewmap : MutableNodeViewmap {
		
		public NamespaceViewmap() : base(){
		}
		
		public override bool addChildElement(IDiagramElement parent, IDiagramElement child){
			// The parent must be a NamespaceShape20, or the cast throws.
			return ((NamespaceShape20)parent).addDiagramElement(child);
		}
		
		public override bool removeChildElement(IDiagramElement parent, IDiagramElement child){
			return ((NamespaceShape20)parent).removeDiagramElement(child);
		}
		
		protected override IDiagramElement createTopShape(Reference reference,Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement parent){
			// Only a top-level shape is created here.
			return new NamespaceShape20(reference, parent);
		}
	}

	public class NamespaceShape20 : CompartmentContainerTopShape {

		public NamespaceShape20(Reference reference, IDiagramElement parent) : base(reference, parent)  {
			// Stereotype and name are added before the compartment, so they come first in the
			// container.
			DefaultContainer.add(StereotypeShape);
			DefaultContainer.add(NameLabelShape);

			CompartmentShape classShape = new CompartmentShape(this, "Class20");
			classShape.LabelShape.Text = R.ResManager.CallerResourceProvider().GetString("NamespaceShape20.Classes");
			DefaultContainer.add(classShape);

			// "Class20" serves as both the compartment's name and its registration key.
			registerCompartment(classShape, "Class20");
		}
		protected override DSF.AbstractFigure createFigure() {
            return new TabFigure();
		}
		
		protected override string resolveNameLabelText() {
			string alias = ((PropertyMap)ElementEntity).getPropertyValue("Alias");
			// Example: an Alias of "" or null falls back to "$name", so a namespace named "util"
			// shows "util".
			if (alias == null || alias.Length == 0)
				alias = ((PropertyMap)ElementEntity).getPropertyValue("$name");
			return alias;
		}
	}
	
}
