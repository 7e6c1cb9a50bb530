/*
 * Draws a use case actor as an ActorFigure icon with a stereotype, a name and an optional
 * explanation section below, placed by a grid layout. The constructor builds the child shapes
 * once, and doSpecificUpdate reads the "$explanation" property to decide whether that section is
 * visible. Hit testing falls back to an in-place text area for the explanation only when the base
 * finds nothing. Selection and the label collection both take in the explanation section.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Figure;
using Elrevia.Together.OpenAPI3.Model.Elements;
using ResourcesAccess = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using IShapeInplace = Elrevia.Together.Diagram.Basics.Diagram.IShapeInplace;
using Insets = Elrevia.Together.OpenAPI3.Diagram.Shape.Insets;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes
{
	public class ActorShape : NamedStereoTopShape
	{
		/// <summary>
		/// Explanation parts: the expandable container, the text inside it and the in-place editor
		/// that writes "$explanation".
		/// </summary>
		private ExpandableShape explanationShape;
		private MultiTextShape explanationText;
		private IShapeInplace explanationInplace;

		public ActorShape(Reference reference, IDiagramElement parent)
			: base (reference, parent, "$editor.actor.stereotype")
		{
			Transparent = true;

			NodeShape icon = new NodeShape();
			icon.Style = StyleFactory.Instance.createTopElementStyle();
			icon.GeomFigure = new ActorFigure();
			// The icon asks for 40 by 60.
			icon.PreferredSize = new Size(40,60);

			explanationText = new MultiTextShape();
			explanationText.Style = StyleFactory.Instance.createMultiTextStyle();

			// Starts hidden and not auto-expanding; updateExplanation shows it once the element
			// has explanation text.
			explanationShape = new ExpandableShape(true, true);
			explanationShape.AutoExpand = false;
			explanationShape.Visible = false;
			explanationShape.LabelShape.Style = StyleFactory.Instance.createExplanationStyle();
			explanationShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("ActorShape.Explanation");
			explanationShape.ContentContainer.add(explanationText);
			
			// A single column holding, by the second argument, rows 0 to 3: icon, stereotype,
			// name, explanation.
			DefaultContainer.add(icon ,new GridBagConstraints(0, 0, 1, 1, 1, 1, 18, 1, new Insets(0,0,0,0), 0, 0));
			DefaultContainer.add(StereotypeShape ,new GridBagConstraints(0, 1, 1, 1, 0, 0, 18, 2, new Insets(0,0,0,0), 0, 0));
			DefaultContainer.add(NameLabelShape ,new GridBagConstraints(0, 2, 1, 1, 0, 0, 18, 2, new Insets(0,0,0,0), 0, 0));
			DefaultContainer.add(explanationShape ,new GridBagConstraints(0, 3, 1, 1, 0, 0, 18, 1, new Insets(0,0,0,0), 0, 0));
            
			// Edits "$explanation" through a TextArea editor bound to the explanation section.
			explanationInplace = new PropertyShapeInplace(this, explanationShape, "TextArea", "$explanation");

        }

		protected override ShapeStyle createStyle()
		{
			return new ActorStyle();
		}

		/// <summary>
		/// Style whose defaults turn off the border.
		/// </summary>
		private class ActorStyle : DynamicShapeStyle
		{
			private static System.Collections.Hashtable defaults;

			static ActorStyle()
			{
				// One static table is returned to every ActorStyle instance, so a change to it
				// reaches all actors.
				defaults = new System.Collections.Hashtable(3, 1f);
				defaults[ShapeStyleProperties.DrawBorder] = false;
			}

			protected override System.Collections.Hashtable getInitialState()
			{
				return defaults;
			}
		}

		/// <summary>
		/// In-place targets from the base win; the explanation is tried only when the base returns
		/// null, with 8 passed as the third argument to containsPoint.
		/// </summary>
		public override IShapeInplace getShapeInplace(Point p)
		{
			IShapeInplace result = base.getShapeInplace(p);
			
			if (result == null && explanationShape.containsPoint(p.X, p.Y, 8))
			{
				result = explanationInplace;
			}

			return result;
		}

		protected override ILayoutableShapeContainer createDefaultContainer()
        {
			return new SimpleLayoutableShapeContainer(this, new GridBagLayout());
        }  

		protected override void doSpecificUpdate()
        {
			updateExplanation();
        }

		private void updateExplanation()
		{
			// Null and empty text both hide the section; only non-empty text is copied into
			// explanationText.
			String text = ElementEntity.getPropertyValue("$explanation");
			
			if (text != null && text.Length != 0)
			{
				explanationShape.Visible = true;
				explanationText.Text = text;
			
			}
			else
			{
				explanationShape.Visible = false;
			}
		}

		/// <summary>
		/// Appends the explanation text after the base labels whether or not the section is
		/// visible.
		/// </summary>
		public override StringCollection getLabelCollection()
        {
			StringCollection returnResult = base.getLabelCollection (); 
			returnResult.Add(explanationText.Text);
			return returnResult;
        }

		/// <summary>
		/// Setting selection also sets it on the explanation section, keeping the two in step.
		/// </summary>
		public override bool Selected
		{
			get
			{
				return base.Selected;
			}
			
			set
			{
				base.Selected = value;
				explanationShape.Selected = value;
			}
		}
	}
}
