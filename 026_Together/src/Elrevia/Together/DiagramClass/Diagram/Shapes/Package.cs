using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes
{
	public class PackageViewmap : MutableNodeViewmap
	{
		public PackageViewmap() { }

		public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
		{
			return ((CompartmentContainerTopShape)parent).addDiagramElement(child);
		}

		public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
		{
			return ((CompartmentContainerTopShape)parent).removeDiagramElement(child);
		}

		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
		{
			return new PackageShape(reference, parent);
		}

		protected override IDiagramElement createInnerShape(Reference reference, IDiagramElement parent)
		{
			return new InnerPackageShape(reference, parent);
		}
	}

	public class PackageShape : Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes.PackageShape
	{
		public PackageShape(Reference reference, IDiagramElement parent)
			: base(reference, parent)
		{
		}

		/// <summary>
		/// Items are added in display order: stereotype, name, diagrams, then namespaces, classes,
		/// interfaces, enums, delegates and modules.
		/// </summary>
		protected override void constructShape()
		{
			DefaultContainer.add(StereotypeShape);
			DefaultContainer.add(NameLabelShape);

			myDiagramBox = new CompartmentShape(this, "diagram_id");
			myDiagramBox.LabelShape.Text = ResManager.CallerResourceProvider().GetString("PackageShape.Diagrams");
			DefaultContainer.add(myDiagramBox);

			CompartmentShape namespacesShape = new CompartmentShape(this, "Package");
			namespacesShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("PackageShape.Namespaces");
			DefaultContainer.add(namespacesShape);

			CompartmentShape classesShape = new CompartmentShape(this, "Class");
			classesShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("PackageShape.Classes");
			DefaultContainer.add(classesShape);

			CompartmentShape interfacesShape = new CompartmentShape(this, "Interface");
			interfacesShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("PackageShape.Interfaces");
			DefaultContainer.add(interfacesShape);

			CompartmentShape enumShape = new CompartmentShape(this, "Enum");
			enumShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("PackageShape.Enums");
			// Enum, delegate and module compartments start hidden and show themselves only once
			// they hold elements.
			enumShape.Visible = false;
			enumShape.AutoVisible = true;
			DefaultContainer.add(enumShape);

			// The compartment is created with the "Delagate" element kind, while routing below
			// uses "rc:Delegate"; they are separate strings.
			CompartmentShape delegateShape = new CompartmentShape(this, "Delagate");
			delegateShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("PackageShape.Delegates");
			delegateShape.Visible = false;
			delegateShape.AutoVisible = true;
			DefaultContainer.add(delegateShape);

			CompartmentShape moduleShape = new CompartmentShape(this, "Module");
			moduleShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("PackageShape.Modules");
			moduleShape.Visible = false;
			moduleShape.AutoVisible = true;
			DefaultContainer.add(moduleShape);

			registerCompartment(myDiagramBox, "diagram_id");
			// Several class-like kinds, structs included, share the single classes compartment.
			registerCompartment(classesShape, "rc:Class");
			registerCompartment(classesShape, "rc:AssociationClass");
			registerCompartment(classesShape, "rc:ClassHelper");
			registerCompartment(classesShape, "rc:ClassOf");
			registerCompartment(classesShape, "rc:Struct");
			registerCompartment(interfacesShape, "rc:Interface");
			registerCompartment(namespacesShape, "rc:Namespace");
			registerCompartment(enumShape, "rc:Enum");
			registerCompartment(delegateShape, "rc:Delegate");
			registerCompartment(moduleShape, "rc:Module");
		}
	}
}
