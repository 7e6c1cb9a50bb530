/*
 * A diagram shape for a use case, drawn as an ellipse. Its default container stacks the
 * stereotype, the name label, an explanation block that starts hidden, and a compartment for
 * extension points. The constructor builds these parts and an in-place editor for the explanation.
 * Each later update reads the element's $explanation and $abstract property values, then shows or
 * hides the explanation and turns italic, abstract styling on the name on or off. Hit testing for
 * in-place editing falls back to the explanation area only when the base shape finds no editor.
 * Selection is passed on to the explanation block.
 */
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.OpenAPI3.Model.Elements;
using ResourcesAccess = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using IShapeInplace = Elrevia.Together.Diagram.Basics.Diagram.IShapeInplace;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes
{
	public class UseCaseShape: CompartmentContainerTopShape
	{
        /// <summary>
        /// explanation holds the text itself. explanationShape wraps it with a label and is the
        /// part that is shown, hidden, selected and hit-tested.
        /// </summary>
        private MultiTextShape explanation;
        private ExpandableShape explanationShape;

        private IShapeInplace explanationInplace;

        public UseCaseShape(Reference reference, IDiagramElement parent): base(reference, parent, "$editor.usecase.stereotype")
		{
            explanation = new MultiTextShape();
            explanation.Style = StyleFactory.Instance.createMultiTextStyle();

            // Created hidden and set not to auto-expand. updateExplanation makes it visible only
            // when the element has a non-empty explanation.
            explanationShape = new ExpandableShape(true, true);
            explanationShape.LabelShape.Style = StyleFactory.Instance.createExplanationStyle();
            explanationShape.AutoExpand = false;
            explanationShape.Visible = false;
            explanationShape.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("UseCaseShape.Explanation");

            explanationShape.ContentContainer.add(explanation);

            // The compartment starts hidden with AutoVisible set. It is registered under the same
            // "Extension Point" string that was passed to its constructor.
            CompartmentShape extensionPoints = new CompartmentShape(this, "Extension Point", true);
            extensionPoints.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("UseCaseShape.ExtensionPoints");
            extensionPoints.LabelShape.Alignment = TextShape.LEFT_ALIGNMENT;
            extensionPoints.AutoExpand = true;
            extensionPoints.AutoVisible = true;
            extensionPoints.Visible = false;
            registerCompartment(extensionPoints, "Extension Point");

            DefaultContainer.add(StereotypeShape);
            DefaultContainer.add(NameLabelShape);
            DefaultContainer.add(explanationShape);
            DefaultContainer.add(extensionPoints);

            // Built once, after explanationShape exists, and bound to the $explanation property
            // with "TextArea" as the editor kind. getShapeInplace returns this same instance each
            // time.
            explanationInplace = new PropertyShapeInplace(this, explanationShape, "TextArea", "$explanation");
		} 

        public override IShapeInplace getShapeInplace(Point p)
        {
            // Editors from the base shape take precedence. The explanation editor is offered only
            // when the base returns null and containsPoint, called with the point and 8, reports a
            // hit on explanationShape.
            IShapeInplace result = base.getShapeInplace(p);
            if(result == null && explanationShape.containsPoint(p.X, p.Y, 8))
            {
                result = explanationInplace;
            }
            return result;
        }

        protected override AbstractFigure createFigure()
        {
            // The ellipse matches the placement formula in UseCaseShortcutDecorator, which puts
            // its icon on the ellipse inscribed in the display box.
            return new EllipseFigure();
        }

        protected override void doSpecificUpdate()
        {
            // The explanation is refreshed first. Then $abstract is converted from its string form
            // to one bool, which drives both the italic flag and the ABSTRACT style state, so the
            // two cannot disagree.
            updateExplanation();
            bool isAbstract = ViewmapUtil.convertFromString(ElementEntity.getPropertyValue("$abstract"));
            NameLabelShape.Style.FontStyleItalic = isAbstract;
            // Both branches run on every update, so a use case that stops being abstract has the
            // ABSTRACT state cancelled again rather than keeping it.
            if(isAbstract)
            {
                NameLabelShape.Style.fixState(StyleStates.ABSTRACT);
            } 
            else
            {
                NameLabelShape.Style.cancelState(StyleStates.ABSTRACT);
            }
        }

        private void updateExplanation()
        {
            string expString = ElementEntity.getPropertyValue("$explanation");
            // A null or empty value only hides the block and leaves explanation.Text as it was.
            if(expString != null && expString.Length > 0)
            {
                explanationShape.Visible = true;
                explanation.Text = expString;
            }
            else
            {
                explanationShape.Visible = false;
            }
        }

        public override StringCollection getLabelCollection()
        {
            // The explanation text is added whether or not the explanation block is visible.
            StringCollection ret = base.getLabelCollection();
            ret.Add(explanation.Text);
            return ret;
        }

        public override bool Selected
        {
            get
            {
                return base.Selected;
            }
            set 
            {
                // Selection is passed to explanationShape so it shows the same selected state as
                // the shape. The getter reports only the base state.
                base.Selected = value;
                explanationShape.Selected = value;
            }
        }
	}
}
