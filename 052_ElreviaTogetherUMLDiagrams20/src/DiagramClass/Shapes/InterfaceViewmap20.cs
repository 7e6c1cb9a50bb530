using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Shapes
{
	/// <summary>
	/// Viewmap of UML 2.0 interfaces: the 1.x class diagram's, with the 2.0 interface shape on top.
	/// </summary>
	public class InterfaceViewmap20 : InterfaceViewmap
	{
		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
		{
			return new InterfaceShape20(reference, parent);
		}
	}

	/// <summary>
	/// The 1.x interface shape whose compartments also take the 2.0 members of the same kind
	/// (rc:design:Attribute20 where rc:design:Attribute goes ...).
	/// </summary>
	public class InterfaceShape20 : InterfaceShape
	{
		public InterfaceShape20(Reference reference, IDiagramElement parent) : base(reference, parent)
		{
		}

		protected override void registerCompartment(CompartmentShape containerShape, string regId)
		{
			base.registerCompartment(containerShape, regId);
			CompartmentTable[regId + "20"] = containerShape;
		}
	}

	/// <summary>
	/// Viewmap of UML 2.0 packages (rc:design:Namespace20), as the 1.x class diagram's package
	/// viewmap: top-level packages the 2.0 package shape, nested ones the inner package shape.
	/// </summary>
	public class PackageViewmap20 : MutableNodeViewmap
	{
		public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
		{
			return ((PackageShape20)parent).addDiagramElement(child);
		}

		public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
		{
			return ((PackageShape20)parent).removeDiagramElement(child);
		}

		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
		{
			return new PackageShape20(reference, parent);
		}

		protected override IDiagramElement createInnerShape(Reference reference, IDiagramElement parent)
		{
			return new InnerPackageShape(reference, parent);
		}
	}

	/// <summary>
	/// The 1.x package shape whose compartments also take the 2.0 classifiers and packages.
	/// </summary>
	public class PackageShape20 : PackageShape
	{
		public PackageShape20(Reference reference, IDiagramElement parent) : base(reference, parent)
		{
		}

		protected override void registerCompartment(CompartmentShape containerShape, string regId)
		{
			base.registerCompartment(containerShape, regId);
			CompartmentTable[regId + "20"] = containerShape;
		}
	}
}
