/*
 * Draws subsystems as a tab figure that stacks stereotype, name, an explanation pop-up and a
 * content area with a preferred size of 150 by 200. Each update shows or hides the pop-up
 * depending on whether "$explanation" has text. Clicks on the pop-up open a text-area editor for
 * that property, and both selection and the label list include the pop-up.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Shapes
{
    using System.Collections.Specialized;
    using System.Drawing;

    using Elrevia.Together.Diagram.Basics.Diagram;
    using Elrevia.Together.Diagram.Basics.Diagram.Figures;
    using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
    using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
    using Elrevia.Together.DrawingSurface.Shapes;
    using Elrevia.Together.DrawingSurface.Shapes.Figure;
    using Elrevia.Together.DrawingSurface.Shapes.Node;
    using Elrevia.Together.OpenAPI3.Model.Elements;

    using DrawingStackLayout = Elrevia.Together.DrawingSurface.ShapeLayout.StackLayout;

    public class SubsystemShape : LayoutableContainerTopShape
    {
        #region fields
        /// <summary>
        /// Contains the Text inside the explanation shape
        /// </summary>
        private MultiTextShape explanationLabel;

        /// <summary>
        /// The Extendable and Collapsible container for
        /// displaying a pop up window on mouse over.
        /// </summary>
        private ExpandableShape explanationShape;

        private IShapeInplace explanationEditor;
        #endregion

        #region Constructors
        public SubsystemShape(Reference reference, IDiagramElement parent)
            : base(reference, parent)
        {
            // The content's preferred size is set before the parts are stacked.
            this.ContentShape.PreferredSize = new Size(150, 200);
            explanationLabel = new MultiTextShape();
            explanationLabel.Style = StyleFactory.Instance.createMultiTextStyle();

            //Create the explanation pop up shape.
            explanationShape = new ExpandableShape(true, true);
            explanationShape.AutoExpand = false;
            // The pop-up starts hidden and is shown only by updateExplanation once an explanation
            // exists.
            explanationShape.Visible = false;
            explanationShape.LabelShape.Style = StyleFactory.Instance.createExplanationStyle();
            explanationShape.LabelShape.Text = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString(@"ComponentShape.Explanation");
            explanationShape.ContentContainer.add(explanationLabel);

            DefaultContainer.add(StereotypeShape);
            DefaultContainer.add(NameLabelShape);
            DefaultContainer.add(explanationShape);
            // Content is added last with USEEXTRASPACE so it takes the extra space in the stack.
            DefaultContainer.add(ContentShape, new DrawingStackLayout.Constraints(DrawingStackLayout.Constraints.USEEXTRASPACE));
            explanationEditor = new PropertyShapeInplace(this, explanationShape, "TextArea", "$explanation");
        }
        #endregion
        #region public methods
        public override IShapeInplace getShapeInplace(Point p)
        {
            // Base parts are hit-tested first. The pop-up editor is offered only when nothing else
            // claims the point, with 8 passed to containsPoint.
            IShapeInplace retValue = base.getShapeInplace(p);
            if (retValue == null && explanationShape.containsPoint(p.X, p.Y, 8))
            {
                retValue = explanationEditor;
            }
            return retValue;
        }
        #endregion
        #region internal methods
        protected override AbstractFigure createFigure()
        {
            // The outline is a TabFigure.
            return new TabFigure();
        }
        protected override void doSpecificUpdate()
        {
            updateExplanation();
        }
        /// <summary>
        /// Refreshes the content of the explanation property.
        /// </summary>
        private void updateExplanation()
        {
            string val = ((PropertyMap)ElementEntity).getPropertyValue("$explanation");
            // Subsystems have no circle view, so any non-empty explanation shows the pop-up, and
            // null or empty hides it.
            if (val != null && val.Length != 0)
            {
                explanationShape.Visible = true;
                explanationLabel.Text = val;
            }
            else
            {
                explanationShape.Visible = false;
            }
        }
        public override StringCollection getLabelCollection()
        {
            StringCollection collection = base.getLabelCollection();
            // The explanation text joins the base label list.
            collection.Add(explanationLabel.Text);
            return collection;
        }
        public override bool Selected
        {
            get
            {
                return base.Selected;
            }
            set
            {
                base.Selected = value;
                // The pop-up follows the shape's selection state.
                explanationShape.Selected = value;
            }
        }
        #endregion
    }
}
