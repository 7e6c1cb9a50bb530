/*
 * Adds a centered stereotype line to the named node shape, with text taken from the element's
 * "@stereotype" property. Every constructor ends in the four-argument one. That constructor builds
 * the stereotype text shape and its multi-property in-place editor, and stores the optional
 * converter used later to format the value. On each updateView the stereotype text is resolved and
 * wrapped in << and >> before the base classes refresh the name, colours and styles.
 */
using System;
using System.Text;

using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Inspector;
using static Elrevia.Together.OpenAPI3.Inspector.PropertyManagerAccess;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
    public abstract class NamedStereoTopShape : NamedTopShape
    {
        private IShapeInplace _mStereotypeInplace;
        private TextShape _mStereotypeShape;
        private IPropertyValueConverter _mPropertyConverter;

        /// <summary>
        /// Passes a null converter, so construction goes through the converter overload, which
        /// turns name in-place editing on.
        /// </summary>
        public NamedStereoTopShape(Reference reference, IDiagramElement parent)
            : this(reference, parent, null as IPropertyValueConverter)
        {
        }
        /// <summary>
        /// Passes null as the converter straight to the main constructor and keeps the caller's
        /// choice about the default name editor.
        /// </summary>
        public NamedStereoTopShape(Reference reference, IDiagramElement parent, Boolean defaultNameInplace)
            : this(reference, parent, null as IPropertyValueConverter, defaultNameInplace)
        {
        }

        /// <summary>
        /// Runs after the NamedTopShape and TopShape constructors, so StereotypeShape is still null
        /// while TopShape calls its virtual factory methods.
        /// </summary>
        public NamedStereoTopShape(Reference reference, IDiagramElement parent, IPropertyValueConverter converter, Boolean defaultNameInplace) :
            base(reference, parent, defaultNameInplace)
        {
            this.StereotypeShape = new TextShape();
            this.StereotypeShape.UsePreferredHeightAsMinimum = true;
            this.StereotypeShape.Style = StyleFactory.Instance.createStereotypeStyle();
            this.StereotypeShape.Alignment = TextShape.CENTER_ALIGNMENT;

            this._mPropertyConverter = converter;
            StereotypeInplace = new MultiPropertyShapeInplace(this, this.StereotypeShape, "TextField", "@stereotype", converter);
        }

        /// <summary>
        /// The name label is tested first, so where the two areas overlap the name editor wins.
        /// Null means no editor. NameInplace is itself null if the shape was built with
        /// defaultNameInplace false and no subclass set it.
        /// </summary>
        public override IShapeInplace getShapeInplace(System.Drawing.Point p)
        {
            if (this.NameLabelShape.containsPoint(p.X, p.Y, VisibleRequest.MousePointer))
            {
                return this.NameInplace;
            }
            if (this.StereotypeShape.containsPoint(p.X, p.Y, VisibleRequest.MousePointer))
            {
                return StereotypeInplace;
            }
            return null;
        }

        public NamedStereoTopShape(Reference reference, IDiagramElement parent, IPropertyValueConverter converter) :
            this(reference, parent, converter, true)
        {
        }
        /// <summary>
        /// Looks up the converter of the editor registered under editorId before the rest of
        /// construction runs.
        /// </summary>
        public NamedStereoTopShape(Reference reference, IDiagramElement parent, String editorId) :
            this(reference, parent, PropertyManager.GetEditor(editorId).Converter)
        {
        }


        public NamedStereoTopShape(Reference reference, IDiagramElement parent, String editorId, Boolean defaultNameInplace) :
            this(reference, parent, PropertyManager.GetEditor(editorId).Converter, defaultNameInplace)
        {
        }

        /// <summary>
        /// The stereotype text is set before base.updateView, so the ViewChanged event fired at the
        /// end of TopShape.updateView already sees the new text.
        /// </summary>
        public override void updateView()
        {
            this.setStereotypeLabelText(this.resolveStereotypeLabelText());
            base.updateView();
        }

        protected virtual String resolveStereotypeLabelText()
        {
            return InplaceUtils.getMultiPropertyValue(ElementEntity, "@stereotype", this._mPropertyConverter);
        }

        /// <summary>
        /// A null or empty value leaves an empty string with no brackets. For example "entity"
        /// becomes "&lt;&lt;entity&gt;&gt;", and "" stays "".
        /// </summary>
        protected virtual void setStereotypeLabelText(String stereotype)
        {
            StringBuilder tmp = new StringBuilder(stereotype);
            if (tmp.Length > 0)
            {
                tmp.Append(">>");
                tmp.Insert(0, "<<");
            }
            StereotypeShape.Text = tmp.ToString();
        }

        protected TextShape StereotypeShape
        {
            get { return _mStereotypeShape; }
            set { _mStereotypeShape = value; }
        }
        /// <summary>
        /// The base list already holds the name, so the stereotype text comes after it.
        /// </summary>
        public override System.Collections.Specialized.StringCollection getLabelCollection()
        {
            System.Collections.Specialized.StringCollection c = base.getLabelCollection();
            c.Add(StereotypeShape.Text);
            return c;
        }

        protected IPropertyValueConverter PropertyConverter
        {
            get { return _mPropertyConverter; }
            set { _mPropertyConverter = value; }
        }

        protected IShapeInplace StereotypeInplace
        {
            get { return _mStereotypeInplace; }
            set { _mStereotypeInplace = value; }
        }

    }
}
