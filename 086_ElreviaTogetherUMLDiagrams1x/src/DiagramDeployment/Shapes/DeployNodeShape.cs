/*
 * Draws a deployment Node as a cube figure with a stacked header and a content area below it that
 * takes the remaining space. The header shows a device or execution-environment mark, the
 * stereotype, the underlined "name:type" label and an explanation section. NodeTranslator builds
 * that label from the entity's $name and $type and parses edits back into them. NodeInplace runs
 * the parse when a name edit finishes, and a PropertyShapeInplace edits $explanation. On each
 * update the explanation section is shown only when $explanation is non-empty.
 */
using System;
using System.Text;
using System.Collections.Specialized;
using System.Drawing;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model;

using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using static Elrevia.Together.DrawingSurface.ShapeLayout.StackLayout;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using PropertyShapeInplace = Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace.PropertyShapeInplace;
using IShapeInplace = Elrevia.Together.Diagram.Basics.Diagram.IShapeInplace;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Shapes
{
	public class DeployNodeShape : LayoutableContainerTopShape
	{
		private MultiTextShape nodesShape;
		private ExpandableShape explanationShape;
		private IShapeInplace explanationInplace;

		public DeployNodeShape(Reference reference, IDiagramElement parent) : base(reference, parent)
		{
			NameLabelShape.Style.FontStyleUnderline = true;
			NameLabelShape.Style.fixState("underline",null);
			ContentShape.PreferredSize = new Size(160, 100);
			
			//stereotype is telling whether the element is device or executionEnvironment
			TextShape deviceShape = new TextShape();
			deviceShape.UsePreferredHeightAsMinimum = true;
			deviceShape.Style = StyleFactory.Instance.createStereotypeStyle();
			deviceShape.Alignment = TextShape.CENTER_ALIGNMENT;
			
			// The mark text stays empty unless $registrationClass is "Device20" or
			// "ExecutionEnvironment20". Each mark is a localized resource string wrapped in "<<"
			// and ">>".
			if (ElementEntity.getPropertyValue("$registrationClass") == "Device20")
			{
			    deviceShape.Text = "<<" + ResourcesAccess.ResManager.CallerResourceProvider().GetString("DeployNodeShape.DeviceMark") + ">>";
			}
			else if (ElementEntity.getPropertyValue("$registrationClass") == "ExecutionEnvironment20")
			{
				deviceShape.Text = "<<" + ResourcesAccess.ResManager.CallerResourceProvider().GetString("DeployNodeShape.ExecutionEnvironmentMark") + ">>";
			}
			
			nodesShape = new MultiTextShape();
			nodesShape.Style = StyleFactory.Instance.createMultiTextStyle();
			
			// The explanation section starts hidden and is neither auto-expanded nor visible until
			// fillDDiagramContentText finds explanation text. Its content is nodesShape, the text
			// that getLabelCollection reports.
			explanationShape = new ExpandableShape(true, true);
			explanationShape.AutoExpand = false;
			explanationShape.Visible = false;
			explanationShape.LabelShape.Style = StyleFactory.Instance.createExplanationStyle();
			explanationShape.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("DeployNodeShape.Explanation");

			explanationShape.ContentContainer.add(nodesShape);
			DefaultContainer.add(deviceShape);
			DefaultContainer.add(StereotypeShape);
			DefaultContainer.add(NameLabelShape);
			DefaultContainer.add(explanationShape);
			// Only ContentShape gets USEEXTRASPACE, so it absorbs any extra height left after the
			// header shapes.
			DefaultContainer.add(ContentShape, new Constraints(DrawingSurface.ShapeLayout.StackLayout.Constraints.USEEXTRASPACE));

			// The name label is edited through NodeInplace, so typed "name:type" text is split
			// back into properties.
			NameInplace = new NodeInplace(this, NameLabelShape);
			explanationInplace = new PropertyShapeInplace(this, explanationShape, "TextArea", "$explanation");
		}

		public override IShapeInplace getShapeInplace(Point p)
		{
			IShapeInplace inplace = base.getShapeInplace(p);
			// The base editors take precedence; the explanation editor is offered only when none
			// of them applies and containsPoint accepts the point for the explanation section.
			if (inplace == null && explanationShape.containsPoint(p.X, p.Y, 8))
				inplace = explanationInplace;
			return inplace;
		}

		protected override AbstractFigure createFigure()
		{
			return new CubicFigure();
		}

		protected override void doSpecificUpdate()
		{
			fillDDiagramContentText();
		}
		
		private void fillDDiagramContentText()
		{
			String explanation = ElementEntity.getPropertyValue("$explanation");
			// A null or empty explanation hides the section instead of showing an empty box.
			if ((explanation != null) && (explanation.Length!=0))
			{
				explanationShape.Visible = true;
				nodesShape.Text = explanation;
				
			} else
			    explanationShape.Visible = false;
		}
		
		protected override String resolveNameLabelText()
		{
			// For $name "web" and $type "Tomcat" the label reads "web:Tomcat".
			return NodeTranslator.getDisplayString(ElementEntity);
		}

		public override StringCollection getLabelCollection()
		{
			StringCollection slabelString = base.getLabelCollection();
			// The explanation text is added after the labels collected by the base shape.
			slabelString.Add(nodesShape.Text);
			return slabelString;
		}

		public override bool Selected
		{
			get { return base.Selected; }
			set
			{
				// Selection is mirrored onto the explanation section so that it follows the node's
				// selected state.
				base.Selected = value;
				explanationShape.Selected = value;
			}
		}
	}

	public class NodeInplace : PropertyShapeInplace
	{
		public NodeInplace(IDiagramElement diagel, TextShape shape)
			: base(diagel, shape, null)
		{
		}

		public override void OnEditFinished(String newValue)
		{
			String oldValue = Text;
			// Parsing runs when the label was empty or the text changed, so confirming identical
			// text writes nothing.
			if (oldValue == null || oldValue.Length == 0 || !oldValue.Equals(newValue))
			{
				NodeTranslator.parseDisplayString(newValue, Reference);
			}
		}

		public override String Text
		{
			get { return ((TextShape)Shape).Text; }
		}
	}
	
	public class NodeTranslator
	{
		public static String getDisplayString(Entity entity)
		{
			// The name comes first, followed by ":type" only when $type has non-blank content;
			// with $type "  " the result is just the name.
			StringBuilder sstrDisplay = new StringBuilder();
			
			String name = entity.getPropertyValue("$name");
			String type = entity.getPropertyValue("$type");
			sstrDisplay.Append(name);
			if (type != null && type.Trim().Length != 0)
			{
				sstrDisplay.Append(':' + type);
				
			}
			
			return sstrDisplay.ToString();
		}

		public static void parseDisplayString(String display, Reference reference)
		{
			// parse topic
			String[] strTokens = display.Split(':');
			if (strTokens.Length > 0)
			{
				// name and stereotype
				String sName = strTokens[0];
				// When InplaceUtils finds a stereotype in the name token, index 0 of its result
				// goes to @stereotype and index 1 becomes the name.
				if (InplaceUtils.stereotypeIsPresent(sName))
				{
					String[] sNameStereotype = InplaceUtils.getNameAndStereotype(sName);
					InplaceUtils.setPropertyValue(reference, "@stereotype", sNameStereotype[0]);
					sName = sNameStereotype[1];
				}
				InplaceUtils.setPropertyValue(reference, "$name", sName.Trim());
			}
			// Without a colon, $type is left as it was rather than cleared.
			if (strTokens.Length > 1)
			{
				// type
				InplaceUtils.setPropertyValue(reference, "$type", strTokens[1].Trim());
			}
		}
	}
}
