/*
 * Builds the diagram node for a package: a tab-shaped figure whose default container holds the
 * stereotype, the name label and four titled compartments for diagrams, namespaces, classes and
 * interfaces. Each compartment is registered under one or more keys, and classes and association
 * classes share one compartment. Child references whose meta category is "Category_Diagram" are
 * sent to the diagram compartment before the base lookup is consulted. Every compartment except
 * the diagram one is ordered by name and visibility, and the name label shows the alias or the
 * fully qualified name.
 */
using System.Collections;
using System.Windows.Forms;

using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram;
using HR=Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.Diagram.Basics.Diagram.Figures;
using D=Elrevia.Together.DrawingSurface;
using DSF=Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes	{
	public class PackageShape : CompartmentContainerTopShape {
		
		/// <summary>
		/// Serves as both the diagram compartment's identifier and its registration key, so the two
		/// stay in step.
		/// </summary>
		protected const string DIAGRAM_ID = "diagram_id";
		/// <summary>
		/// Kept in a field because getCompartment and getCompartmentComparer both test references
		/// and shapes against this exact instance.
		/// </summary>
		protected CompartmentShape myDiagramBox; 

		public PackageShape(Reference reference,Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement parent) : base(reference, parent, "$editor.diagram_stereotype") {
			// Runs a virtual method from the constructor, so a subclass override executes before
			// the subclass constructor body has run.
			constructShape();
		}

		protected virtual void constructShape() {
			// The stereotype and name label are added first, so they come before every compartment
			// in the container.
			DefaultContainer.add(StereotypeShape);
			DefaultContainer.add(NameLabelShape);

			myDiagramBox = new CompartmentShape(this, DIAGRAM_ID);
			myDiagramBox.LabelShape.Text = HR.ResManager.CallerResourceProvider().GetString("PackageShape.Diagrams");
			DefaultContainer.add(myDiagramBox);

			CompartmentShape packageShape = new CompartmentShape(this, "Package");
			packageShape.LabelShape.Text = HR.ResManager.CallerResourceProvider().GetString("PackageShape.Namespaces");
			DefaultContainer.add(packageShape);
						
			CompartmentShape classShape = new CompartmentShape(this, "Class");
			classShape.LabelShape.Text = HR.ResManager.CallerResourceProvider().GetString("PackageShape.Classes");
			DefaultContainer.add(classShape);

			CompartmentShape interfaceShape = new CompartmentShape(this, "Interface");
			interfaceShape.LabelShape.Text = HR.ResManager.CallerResourceProvider().GetString("PackageShape.Interfaces");
			DefaultContainer.add(interfaceShape);
			
			// Registration happens after every compartment is built and added to the container.
			registerCompartment(myDiagramBox, DIAGRAM_ID);
			// Classes and association classes are both registered to the same compartment, so they
			// appear together.
			registerCompartment(classShape, "rc:design:Class");
			registerCompartment(classShape, "rc:design:AssociationClass");
			registerCompartment(interfaceShape, "rc:design:Interface");
			registerCompartment(packageShape, "rc:design:Namespace");
		}
		
		/// <summary>
		/// Gives the package its tab-shaped outline instead of the base figure.
		/// </summary>
		protected override DSF.AbstractFigure createFigure() {
            return new TabFigure();
		}
		
		protected override CompartmentShape getCompartment(Reference reference) {
			// The referenced entity is cast to Element, so a reference to anything else throws
			// here.
			string category = ((Element)reference.getEntity()).getMetaInfo().TheMetaCategory;
			if ("Category_Diagram" == category){
				return myDiagramBox;
			} else{
				return base.getCompartment(reference);
			}
		}
		
		/// <summary>
		/// The diagram compartment keeps the base ordering, while every other compartment is sorted
		/// by name and visibility.
		/// </summary>
		protected override IComparer getCompartmentComparer(CompartmentShape shape) {
			if (shape == myDiagramBox) 
				return base.getCompartmentComparer(shape);
			return getNameVisibilityComparer();
		}
		
		protected override string resolveNameLabelText() {
			// Shows the element's alias when there is one, otherwise its fully qualified name.
			return InplaceUtils.getAliasOrFQNameText(this);
		}
	}
}
