/*
 * Builds the shape for an enumeration and the viewmap that creates it, as either a top-level shape
 * or an inner member of another classifier's compartment. EnumerationViewmap forwards child
 * changes to the EnumerationShape. That shape puts its single values compartment under the
 * "EnumerationLiteral" key, so literals added through the viewmap land there.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using OpenAPIElements = Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;


namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Shapes
{
	public class EnumerationViewmap: MutableNodeViewmap
	{
			public EnumerationViewmap() : base()
			{
			}


			public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
			{
			// The parent must be an EnumerationShape, or the cast throws.
			return ((EnumerationShape)parent).addDiagramElement(child);
			}


			public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
			{
			return ((EnumerationShape)parent).removeDiagramElement(child);
			}


			protected override IDiagramElement createTopShape(OpenAPIElements.Reference reference, IDiagramElement parent)
			{
			return (IDiagramElement)(new EnumerationShape(reference, parent));
			}


			protected override IDiagramElement createInnerShape(OpenAPIElements.Reference reference, IDiagramElement parent)
			{
			// Enumerations nested in a classifier's compartment are drawn as an
			// InnerEnumerationShape rather than the full shape.
			return (IDiagramElement)(new InnerEnumerationShape(reference, parent));
			}

	} //end Viewmap



	/// <summary>
	/// Represents an enumeration in a class diagram.
	/// </summary>
	public class EnumerationShape : CompartmentContainerTopShape
	{
			/// <summary>
			/// Unlike the class shapes, this one builds its content in the constructor. The content
			/// is a centred mark made from the localized "EnumerationShape.EnumMark" in &lt;&lt;
			/// &gt;&gt;, then the stereotype, the name and the values compartment.
			/// </summary>
			public EnumerationShape(OpenAPIElements.Reference reference, IDiagramElement parent) : base(reference, parent)
			{
			TextShape textShape1 = new TextShape();
			textShape1.UsePreferredHeightAsMinimum = true;
			textShape1.Alignment = TextShape.CENTER_ALIGNMENT;
			textShape1.Style = (ShapeStyle)new SpecificMarkStyle();
			textShape1.Text = "<<" + ResourcesAccess.ResManager.CallerResourceProvider().GetString("EnumerationShape.EnumMark") + ">>";
			CompartmentShape compShape = new CompartmentShape((IDiagramElement)this, "EnumerationLiteral");
			((ExpandableShape)compShape).LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("EnumerationShape.Values");
			((Shape)compShape).Visible = false;
			((ExpandableShape)compShape).AutoVisible = true;
			((IShapeContainer)this.DefaultContainer).add((IShape)textShape1);
			((IShapeContainer)this.DefaultContainer).add((IShape)this.StereotypeShape);
			((IShapeContainer)this.DefaultContainer).add((IShape)this.NameLabelShape);
			((IShapeContainer)this.DefaultContainer).add((IShape)compShape);
			// This key matches the one DiagramProvider maps to EnumLiteralViewmap, so literals
			// land in this compartment.
			this.registerCompartment(compShape, "EnumerationLiteral");
			}


			/// <summary>
			/// The name label shows whatever text InplaceUtils resolves as the alias or fully
			/// qualified name of this element.
			/// </summary>
			protected override string resolveNameLabelText()
			{
			return (InplaceUtils.getAliasOrFQNameText((IDiagramElement)this));
			}

	}//end Shape

	/// <summary>
	/// Represents an enumeration located in a compartment shape of a classifier.
	/// </summary>
	public class InnerEnumerationShape : InnerMemberShape
	{
			/// <summary>
			/// The extra true argument is passed to InnerMemberShape as given.
			/// </summary>
			public InnerEnumerationShape(OpenAPIElements.Reference reference, IDiagramElement parent): base(reference, parent, true)
			{
			}

	}
}
