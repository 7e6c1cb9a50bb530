/*
 * Draws a component in one of two views: a component rectangle holding stereotype, name, an
 * explanation pop-up and a content area, or a fixed 30 by 30 circle. setCircleView swaps the
 * figure and shows or hides these parts. doSpecificUpdate calls it whenever the "@stereotype"
 * value stops matching the current view, then refreshes the explanation. ComponentInplace and
 * ComponentTranslator let the name label be edited as name:type. They turn the model's "$name" and
 * "$type" into that text and parse edits back into "@stereotype", "$name" and "$type".
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Shapes
{
    using System.Collections.Specialized;
    using System.Drawing;

    using Elrevia.Together.Diagram.Basics.Diagram;
    using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
    using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
    using Elrevia.Together.Diagram.Basics.Diagram.Util;
    using Elrevia.Together.DrawingSurface.Shapes;
    using Elrevia.Together.DrawingSurface.Shapes.Figure;
    using Elrevia.Together.DrawingSurface.Shapes.Node;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Figure;
    using static Elrevia.Together.DrawingSurface.ShapeLayout.StackLayout;


    public class ComponentShape : LayoutableContainerTopShape
    {
        #region readonly fields
        /// <summary>
        /// Fixed size of the circle view, returned by PreferredSize and compared in setCircleView.
        /// </summary>
        private Size preferredCircleSize = new Size(30, 30);
        #endregion

        #region fields
        private AbstractFigure circleFigure;
        private AbstractFigure rectFigure;
        /// <summary>
        /// Only setCircleView changes this flag.
        /// </summary>
        private bool circleView = false;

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
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="reference">The Element reference</param>
        /// <param name="parent">The Diagram reference</param>
        public ComponentShape(Reference reference, IDiagramElement parent)
            : base(reference, parent, "$editor.component.stereotype")
        {
            createRectangularShape();
            createCircleShape();

            MinimumSize = new Size(40, 40);
            // The first view comes from the stored "$circleView" flag; doSpecificUpdate later
            // aligns it with the stereotype.
            bool circle = ViewmapUtil.getPropertyAsBool(((PropertyMap)this.ElementReference).getPropertyValue("$circleView"));
            setCircleView(circle);
        }
        #endregion

        protected virtual void createCircleShape()
        {
            circleFigure = new CircleFigure(false);
        }

        /// <summary>
        /// Creates the Rectangular shape for this component.
        /// </summary>
        protected virtual void createRectangularShape()
        {
            rectFigure = new ComponentFigure();
            
            //Create the explanation shapes
            explanationLabel = new MultiTextShape();
            explanationLabel.Style = StyleFactory.Instance.createMultiTextStyle();

            //Create the explanation pop up shape.
            explanationShape = new ExpandableShape(true, true);
            explanationShape.AutoExpand = false;
            // The pop-up starts hidden, and updateExplanation shows it once an explanation exists.
            explanationShape.Visible = false;
            explanationShape.LabelShape.Style = StyleFactory.Instance.createExplanationStyle();
            explanationShape.LabelShape.Text = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString(@"ComponentShape.Explanation");
            explanationShape.ContentContainer.add(explanationLabel);

            //Add the other shapes to this shape.
            this.DefaultContainer.add(StereotypeShape);
            this.DefaultContainer.add(NameLabelShape);
            this.DefaultContainer.add(explanationShape);
            // The content area is given any extra space in the stack layout.
            this.DefaultContainer.add(ContentShape, new Constraints(DrawingSurface.ShapeLayout.StackLayout.Constraints.USEEXTRASPACE));

            // The name label edits through ComponentInplace, so typed text is parsed as name:type
            // rather than stored in one property.
            NameInplace = new ComponentInplace(this, NameLabelShape);
            explanationEditor = new PropertyShapeInplace(this, explanationShape, "TextArea", "$explanation");
        }

        public override Elrevia.Together.Diagram.Basics.Diagram.IShapeInplace BaseShapeInplace
        {
            get
            {
                // In circle view, name editing goes to the element bound to "$name", or to nothing
                // if there is none.
                IShapeInplace inplace = null;
                if (circleView)
                {
                    IDiagramElement nameElement = DEUtil.GetReferencedPropertyElement(this, "$name");
                    if (nameElement != null)
                    {
                        inplace = nameElement.BaseShapeInplace;
                    }
                }
                else
                {
                    inplace = this.NameInplace;
                }
                return inplace;
            }
        }

        public override IShapeInplace getShapeInplace(Point p)
        {
            // Base parts are hit-tested first, and the explanation editor is used only when
            // nothing else claims the point. Circle view offers no inplace editing.
            if (!circleView)
            {
                IShapeInplace retValue = base.getShapeInplace(p);
                if (retValue == null && explanationShape.containsPoint(p.X, p.Y, 8))
                {
                    retValue = explanationEditor;
                }
                return retValue;
            }
            else
            {
                return null; //no inplace editing in circleView
            }
        }

        protected override void doSpecificUpdate()
        {
            // Exactly "interface" gives the circle, and any other value or null gives the
            // rectangle. setCircleView runs only when this differs from the current view.
            bool circle = "interface" == ((PropertyMap)ElementEntity).getPropertyValue("@stereotype");
            if (circleView != circle)
            {
                setCircleView(circle);
            }
            // Runs after the switch so the pop-up's visibility reflects the new view.
            updateExplanation();
        }

        /// <summary>
        /// Refreshes the content of the explanation property.
        /// </summary>
        private void updateExplanation()
        {
            string val = ((PropertyMap)ElementEntity).getPropertyValue("$explanation");
            // A null or empty explanation hides the pop-up; otherwise the pop-up shows only in
            // rectangle view.
            if (val != null && val.Length != 0)
            {
                explanationShape.Visible = (!circleView);
                explanationLabel.Text = val;
            }
            else
            {
                explanationShape.Visible = false;
            }
        }

        protected override string resolveNameLabelText()
        {
            // Name "Core" with type "dll" displays as "Core:dll".
            return ComponentTranslator.getDisplayString(ElementEntity);
        }

        public override StringCollection getLabelCollection()
        {
            StringCollection collection = base.getLabelCollection();
            collection.Add(explanationLabel.Text);
            return collection;
        }

        public override Size PreferredSize
        {
            get
            {
                if (!circleView)
                {
                    return base.PreferredSize;
                }
                else
                {
                    return preferredCircleSize;
                }
            }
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
                explanationShape.Selected = value;
            }
        }

        private void setCircleView(bool isCircle)
        {
            GeomFigure = (isCircle) ? circleFigure : rectFigure;
            circleView = isCircle;
            // The size is read before the switch, and SELF_GEOMETRY is signalled only when it was
            // already 30 by 30.
            bool preferredSize = Size.Equals(preferredCircleSize);
            NameLabelShape.Visible = !circleView;
            StereotypeShape.Visible = !circleView;
            // Entering circle view hides the pop-up; leaving it keeps the pop-up hidden until
            // updateExplanation shows it again.
            explanationShape.Visible = !circleView && explanationShape.Visible;
            ContentShape.Visible = !circleView;
            // Circle shapes cannot be resized and are set to the 30 by 30 preferred size.
            Resizable = !circleView;
            if (circleView)
            {
                setToPreferredSize();
            }
            if (preferredSize)
            {
                changed(DrawingSurface.EventCategory.SELF_GEOMETRY);
            }
        }
    }

    /// <summary>
    /// Name label editor that passes the finished text to ComponentTranslator; the base gets no
    /// property name.
    /// </summary>
    public class ComponentInplace : PropertyShapeInplace
    {
        public ComponentInplace(IDiagramElement diagel, TextShape shape)
            : base(diagel, shape, (string)null)
        {
        }

        public override void OnEditFinished(string newValue)
        {
            string previous = this.Text;
            // Parsing is skipped only when the label text is non-empty and equal to the new text.
            if (previous == null || previous.Length == 0 || !previous.Equals(newValue))
            {
                ComponentTranslator.parseDisplayString(newValue, this.Reference);
            }
        }

        public override string Text
        {
            get
            {
                return ((TextShape)(Shape)).Text;
            }
        }
    }

    /// <summary>
    /// Converts between the "$name" and "$type" pair and the single name:type label text.
    /// </summary>
    public class ComponentTranslator
    {
        public static string getDisplayString(Entity entity)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            string name = ((PropertyMap)entity).getPropertyValue("$name");
            string type = ((PropertyMap)entity).getPropertyValue("$type");

            builder.Append(name);
            // A null, empty or blank type leaves just the name.
            if (type != null && type.Trim().Length != 0)
            {
                builder.Append(":" + type);
            }
            return builder.ToString();
        }

        public static void parseDisplayString(string display, Reference reference)
        {
            // Split always yields at least one item, so the name is always set. For example,
            // "A:B:C" sets name "A" and type "B", and drops "C".
            string[] array = display.Split(':');

            if (array.Length > 0)
            {
                string nameDisp = array[0];
                if (InplaceUtils.stereotypeIsPresent(nameDisp))
                {
                    // The stereotype part goes to "@stereotype", and the remainder becomes the
                    // name.
                    string[] split = InplaceUtils.getNameAndStereotype(nameDisp);
                    InplaceUtils.setPropertyValue(reference, "@stereotype", split[0]);
                    nameDisp = split[1];
                }
                InplaceUtils.setPropertyValue(reference, "$name", nameDisp.Trim());
            }

            // Without a colon, "$type" is left unchanged, so deleting ":dll" from the label does
            // not clear it.
            if (array.Length > 1)
            {
                InplaceUtils.setPropertyValue(reference, "$type", array[1].Trim());
            }
        }
    }
}
