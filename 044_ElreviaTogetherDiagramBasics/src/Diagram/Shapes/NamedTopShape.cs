/*
 * Gives a top-level node a centered, optionally word-wrapped name label and a name in-place
 * editor. updateView fills the label from the element reference and applies the diagram's wrap
 * option, then hands off to TopShape.updateView. That call runs this class's hyperlink and
 * requirement overrides, which colour the name label's style rather than the whole shape.
 * Hit-testing and BaseShapeInplace give access to the name editor, and painting of child shapes is
 * suppressed for one graphics mode bit.
 */
using System;
using System.Drawing;

using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Utils;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Handles;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using static Elrevia.Together.DrawingSurface.Shapes.Shape;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.Inspector;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
    public abstract class NamedTopShape : TopShape
    {
        private IShapeInplace _mNameInplace;
        private MultiTextShape _mNameLabelShape;

        /// <summary>
        /// NameInplace stays null when defaultNameInplace is false, so getShapeInplace and
        /// BaseShapeInplace return null unless a subclass assigns one.
        /// </summary>
        public NamedTopShape(Reference reference, IDiagramElement parent, Boolean defaultNameInplace)
            : base(reference, parent)
        {

            _mNameLabelShape = new MultiTextShape();
            _mNameLabelShape.UsePreferredHeightAsMinimum = true;
            _mNameLabelShape.Alignment = TextShape.CENTER_ALIGNMENT;
            _mNameLabelShape.Style = StyleFactory.Instance.createNameStyle();
            if (defaultNameInplace)
            {
                this.NameInplace = new NameShapeInplace(this, this.NameLabelShape);
            }
        }

        /// <summary>
        /// If DEUtil finds another diagram element bound to InplacePropertyName ("$name" unless
        /// overridden), that element's editor is used. Otherwise the shape's own name editor is
        /// used.
        /// </summary>
        public override IShapeInplace BaseShapeInplace
        {
            get
            {
                IDiagramElement referencedElement = DEUtil.GetReferencedPropertyElement(this, this.InplacePropertyName);
                if (referencedElement != null)
                {
                    return referencedElement.BaseShapeInplace;
                }
                else
                {
                    return this.NameInplace;
                }
            }
        }
        /// <summary>
        /// Returns null for any point outside the name label.
        /// </summary>
        public override IShapeInplace getShapeInplace(Point p)
        {
            if (this.NameLabelShape.containsPoint(p.X, p.Y, VisibleRequest.MousePointer))
            {
                return this.NameInplace;
            }
            return null;
        }

        /// <summary>
        /// Shorthand for the main constructor with a default name editor.
        /// </summary>
        public NamedTopShape(Reference reference, IDiagramElement parent)
            : this(reference, parent, true)
        {
        }

        /// <summary>
        /// The label text and wrap are set before base.updateView, so styles and the final
        /// ViewChanged event apply to the updated label.
        /// </summary>
        public override void updateView()
        {
            setNameLabelText(resolveNameLabelText());
            updateWrap();
            base.updateView();
        }
        protected virtual String resolveNameLabelText()
        {
            return InplaceUtils.getNameInplaceString(ElementReference);
        }
        public override System.Collections.Specialized.StringCollection getLabelCollection()
        {
            System.Collections.Specialized.StringCollection c = base.getLabelCollection();
            c.Add(NameLabelShape.Text);
            return c;
        }
        protected virtual void setNameLabelText(String text)
        {
            NameLabelShape.Text = text;
        }
        /// <summary>
        /// The option is only applied when present and is cast to Boolean. When the option is
        /// absent, the label's current WordWrap is left as it was.
        /// </summary>
        protected virtual void updateWrap()
        {
            object wrap_o = Diagram.getOption("Diagram.NodesLabelsWrap");
            if(wrap_o != null) this.NameLabelShape.WordWrap = (Boolean)wrap_o;
        }

        /// <summary>
        /// Whitespace-only URLs count as none. When the "NoHyperlinksToShow" option is set, the
        /// label's hyperlink state is left untouched rather than cancelled.
        /// </summary>
        protected override void setHyperlinkStyle() 
        {                      
            if (Diagram.getOption("NoHyperlinksToShow") != null) 
                return;

            String hyperlink = ElementEntity.getPropertyValue("@url");
            if (hyperlink != null && ((hyperlink.Trim().Length)>0)) 
            {
                this.NameLabelShape.Style.ForegroundColor = Color.Blue;
                this.NameLabelShape.Style.fixState(StyleStates.HYPERLINK);
            } else {
                this.NameLabelShape.Style.cancelState(StyleStates.HYPERLINK);
            }
        }

        protected override void setRequirementStyle()
        {
            String req = ElementEntity.getPropertyValue("@__req");
            if (req != null && ((req.Trim().Length)>0))
            {
                this.NameLabelShape.Style.ForegroundColor = Color.Green;
                this.NameLabelShape.Style.fixState(StyleStates.REQUIREMENT);
            }
            else 
            {
                this.NameLabelShape.Style.cancelState(StyleStates.REQUIREMENT);
            }
        }

        /// <summary>
        /// Child shapes are not put into the layer set when bit 8 of g.Mode is set. Painting of the
        /// shape itself is unaffected.
        /// </summary>
        protected override void putChildren(ILayerSet ls,
                                    IDrawingGraphics g,
                                    int parentLayer)
        {
            if ((g.Mode & 8) == 0)
            {
                base.putChildren(ls, g, parentLayer);
            }
        }
        public MultiTextShape NameLabelShape
        {
            get { return _mNameLabelShape; }
            set {
                _mNameLabelShape = value;
            }
        }

        protected IShapeInplace NameInplace
        {
            get { return _mNameInplace; }
            set { _mNameInplace = value; }
        }

    }
}
