/*
 * Shows a diagram note. Its "$note_text" property appears in a multi-line text shape inside a
 * scrollable area, and a single property editor edits that same property as a text area. On each
 * update the text is reloaded, transparency follows the "text_only" property, and the hyperlink
 * style is reapplied. The scroll bar shows only while the note is selected.
 */
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Figure;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DrawingSurface.Shapes;
using System.Collections.Specialized;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes
{
    public class NoteShape : TopShape
    {
        private readonly MultiTextShape textShape;
        private readonly ScrollableShape scrollShape;
        private readonly IShapeInplace shapeInplace;

        public NoteShape(Reference reference, IDiagramElement parent)
            : base(reference, parent)
        {
            //set up attributes
            MinimumSize = new System.Drawing.Size(30, 20);
            // A note starts at 50 by 30 and cannot shrink below 30 by 20.
            PreferredSize = new System.Drawing.Size(50, 30);
            //set up shapes
            textShape = new MultiTextShape();
            scrollShape = new ScrollableShape();
            scrollShape.ContentContainer.add(textShape);
            DefaultContainer.add(scrollShape);
            shapeInplace = new PropertyShapeInplace(this, this, "TextArea", "$note_text");
        }

        protected override AbstractFigure createFigure()
        {
            return new NoteFigure();
        }

        public override IShapeInplace BaseShapeInplace
        {
            get
            {
                return shapeInplace;
            }
        }

        /// <summary>
        /// The same editor is returned wherever the point falls.
        /// </summary>
        public virtual IShapeInplace getShapeInplace(System.Drawing.Point p)
        {
            return shapeInplace;
        }

        protected override void doSpecificUpdate()
        {
            textShape.Text = ElementEntity.getPropertyValue("$note_text");
            // The comparison is exact and case-sensitive against "True". A stored "True" makes the
            // note transparent, while "true", null or any other value leaves it opaque.
            Transparent = bool.TrueString.Equals(ElementEntity.getPropertyValue("text_only"));
            updateEventCategory((int)ElementEventCategory.TEXT);
            setHyperlinkStyle();
        }

        public override StringCollection getLabelCollection()
        {
            StringCollection labels = base.getLabelCollection();
            // The displayed note text is appended after the labels the base class collects.
            labels.Add(textShape.Text);
            return labels;
        }

        public override bool Selected
        {
            get
            {
                return base.Selected;
            }
            set
            {
                scrollShape.ShowScroll = value;
                base.Selected = value;
            }
        }
    }
}
