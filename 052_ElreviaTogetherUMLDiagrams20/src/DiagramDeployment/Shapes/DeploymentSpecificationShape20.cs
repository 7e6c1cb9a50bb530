/*
 * Builds the drawn shape for a deployment specification element. The constructor fills the
 * inherited default container in this order: a localized stereotype label, the stereotype and name
 * labels, a members compartment, a separator and the content area. A private style class gives the
 * name label a transparent, bold, underlined look with no border or shadow, using one static table
 * shared by every instance.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Shapes
{
	#region USINGS...
	using Elrevia.Together.DrawingSurface;
	using Elrevia.Together.DrawingSurface.Shapes;
	using Elrevia.Together.DrawingSurface.Shapes.Node;
	using Elrevia.Together.DrawingSurface.ShapeLayout;

	using Elrevia.Together.OpenAPI3.Model.Elements;

	using Elrevia.Together.OpenAPI3.Resources;
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

	using System.Drawing;

	#endregion

	public class DeploymentSpecificationShape20 : CombinedContainerTopShape
	{
		public DeploymentSpecificationShape20(Reference reference, IDiagramElement parent)
			: base(reference, parent)
		{
			TextShape stereotype = new TextShape();
			stereotype.Style = StyleFactory.Instance.createStereotypeStyle();
			stereotype.Alignment = TextShape.CENTER_ALIGNMENT;
			// The localized word is wrapped in double angle brackets, so a resource value of X is
			// shown as <<X>>.
			stereotype.Text = "<<" + ResourcesAccess.ResManager.CallerResourceProvider().GetString("DeploymentSpecificationShape20.Stereotype") + ">>";
			this.DefaultContainer.add(stereotype);

			// set custom style for the name label shape
			// which should not show border for this kind of shape
			NameLabelShape.Style = new DSNameLabelStyle();
			this.DefaultContainer.add(StereotypeShape);
			this.DefaultContainer.add(NameLabelShape);

			CompartmentShape attributesShape = new CompartmentShape(
				this, "Attribute");
			attributesShape.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("DeploymentSpecificationShape20.Members");
			// Hidden at first but marked AutoVisible, so its visibility is left to be switched
			// automatically rather than fixed here.
			attributesShape.Visible = false;
			attributesShape.AutoVisible = true;
			this.DefaultContainer.add(attributesShape);

			this.DefaultContainer.add(new LineSeparatorShape());

			// Only the content shape gets the USEEXTRASPACE constraint, so it takes any space left
			// over after the other children.
			this.DefaultContainer.add(this.ContentShape,
				new StackLayout.Constraints(StackLayout.Constraints.USEEXTRASPACE));

			// Attribute and operation elements are both registered to this one compartment, so
			// they are listed together under the members label.
			this.registerCompartment(attributesShape, "rc:design:Attribute20");
			this.registerCompartment(attributesShape, "rc:design:Operation20");
		}

		/**
		 * Special style for the name label shape for this kind of shape for which the
		 * stereotype and name label are bound together.
		 */
		private class DSNameLabelStyle : DynamicShapeStyle
		{
			/// <summary>
			/// Built once by the static constructor and returned as is by getInitialState, so every
			/// DSNameLabelStyle starts from this same five-entry table.
			/// </summary>
			private static System.Collections.Hashtable mDefStyle;

			static DSNameLabelStyle()
			{
				mDefStyle = new System.Collections.Hashtable(6, 1);
				mDefStyle[ShapeStyleProperties.BackColor] = Color.Transparent;
				mDefStyle[ShapeStyleProperties.FontStyleBold] = true;
				mDefStyle[ShapeStyleProperties.FontStyleUnderline] = true;
				mDefStyle[ShapeStyleProperties.DrawShadow] = false;
				mDefStyle[ShapeStyleProperties.DrawBorder] = false;
			}

			protected override System.Collections.Hashtable getInitialState()
			{
				return mDefStyle;
			}
		}
	}
}
