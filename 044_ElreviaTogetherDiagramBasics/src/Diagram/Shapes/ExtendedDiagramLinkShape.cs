/*
 * Adds to a diagram link optional text qualifiers at its source and destination ends. updateView
 * reaches doSpecificUpdate, which calls the attachQualifiers hook; overrides of that hook call
 * setSourceQualifier or setDestQualifier, which create, retext or drop a TextShape according to
 * the trimmed text and record an inplace editor for it. Existing qualifier shapes are painted as
 * artifacts, added to the visible objects and label texts, hit-tested for inplace editing, and
 * exposed through the box size and location properties so they can be positioned.
 */
using System;
using System.Collections;
using System.Drawing;

using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
    public class ExtendedDiagramLinkShape : DiagramLinkShape
    {
        #region implementation
        /// <summary>
        /// Every qualifier label starts with a white background and a drawn border, taken from one
        /// shared table.
        /// </summary>
        private class QualifierLabelStyle : DynamicShapeStyle
        {
            private static Hashtable _qualifierLabelStyle;

            static QualifierLabelStyle()
            {
                // Capacity 3 with load factor 1.0 for the two entries stored.
                _qualifierLabelStyle = new Hashtable(3, 1.0F);
                _qualifierLabelStyle[ShapeStyleProperties.BackColor] = Color.White;
                _qualifierLabelStyle[ShapeStyleProperties.DrawBorder] = true;
            }
            protected override Hashtable getInitialState()
            {
                return _qualifierLabelStyle;
            }
        }
        #endregion

        #region attributes

        /// <summary>
        /// Null while that end has no non-empty qualifier text.
        /// </summary>
        protected TextShape mySourceQualifierShape;
        protected TextShape myDestQualifierShape;
        private IShapeInplace _sourceQualifierInplace;
        private IShapeInplace _destQualifierInplace;
        #endregion

        #region ctor
        public ExtendedDiagramLinkShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
            : base(reference, parent, source, dest)
        {
        }
        #endregion

        #region override methods

        #region ShapeInplace methods

        /// <summary>
        /// Each qualifier is hit-tested with a tolerance of 8 passed to containsPoint. The source
        /// is checked first, so it wins where the two overlap, and null means no qualifier was hit.
        /// </summary>
        public override IShapeInplace getShapeInplace(Point p)
        {
            if (mySourceQualifierShape != null && mySourceQualifierShape.containsPoint(p.X, p.Y, 8))
                return SourceQualifierInplace;

            if (myDestQualifierShape != null && myDestQualifierShape.containsPoint(p.X, p.Y, 8))
                return DestQualifierInplace;

            return null;
        }
		#endregion // ShapeInplace methods
		#region DiagramLinkShape
		/// <summary>
		/// Qualifier texts, source first, are appended after the base label texts.
		/// </summary>
		public override System.Collections.Specialized.StringCollection getLabelCollection()
		{
			System.Collections.Specialized.StringCollection res = base.getLabelCollection();
			if(mySourceQualifierShape != null)
				res.Add(mySourceQualifierShape.Text);
			if(myDestQualifierShape != null)
				res.Add(myDestQualifierShape.Text);

			return res;
		}
        #endregion //DiagramLinkShape

		/// <summary>
		/// Both qualifiers are painted on this link's own paint layer.
		/// </summary>
		protected override void putArtifacts( ILayerSet ls, IDrawingGraphics g, int parentLayer )
		{
			if (this.mySourceQualifierShape != null)
				this.mySourceQualifierShape.putPaint(ls, g, this.getPaintLayer(parentLayer));

			if (this.myDestQualifierShape != null)
				this.myDestQualifierShape.putPaint(ls, g, this.getPaintLayer(parentLayer));
		}

		protected override void doSpecificUpdate()
		{
			attachQualifiers();
		}

        protected virtual void attachQualifiers()
        { }
        #endregion

        #region utilities

        /// <summary>
        /// The qualifier shapes count as visible objects of the link, in addition to the base
        /// results.
        /// </summary>
        protected override ICollection getChildVisibleObjects(int visibleRequest, bool scanChildShapes)
        {
            ArrayList result = new ArrayList(base.getChildVisibleObjects(visibleRequest, scanChildShapes));

            if (this.mySourceQualifierShape != null)
            {
                result.Add(this.mySourceQualifierShape);
            }

            if (this.myDestQualifierShape != null)
            {
                result.Add(this.myDestQualifierShape);
            }
            return result;
        }

		/// <summary>
		/// Uses the named entity property both as the text and as the target of a new
		/// PropertyShapeInplace.
		/// </summary>
		protected void setSourceQualifier(String propertyName)
		{
			setSourceQualifier(this.ElementEntity.getPropertyValue(propertyName), 
					new PropertyShapeInplace(this, null, propertyName));
		}

		protected void setDestQualifier(String propertyName)
		{
			setDestQualifier(this.ElementEntity.getPropertyValue(propertyName), 
					new PropertyShapeInplace(this, null, propertyName));
		}

		/// <summary>
		/// The shape is set first, so the inplace is bound to the resulting shape, which is null
		/// when the text was empty. A null inplace leaves the previously stored one in place.
		/// </summary>
		protected void setSourceQualifier(String text, IShapeInplace inplace)
		{
			internalSetQualifier(true, text);
			if (inplace != null)
			{
				inplace.Shape = this.mySourceQualifierShape;
				this.SourceQualifierInplace = inplace;
			}
		}

		protected void setDestQualifier(String text, IShapeInplace inplace)
		{
			internalSetQualifier(false, text);
			if (inplace != null)
			{
				inplace.Shape = this.myDestQualifierShape;
				this.DestQualifierInplace = inplace;
			}              
		}
		
		/// <summary>
		/// Trims the text. It returns without any change event when the existing shape already has
		/// that text, or when there is no shape and the text is empty. Otherwise it drops, creates
		/// or retexts the shape between willChange and changed(BOUNDS). For example, an existing
		/// "id" with new text " id " trims to "id" and nothing happens, while new text null drops
		/// the shape.
		/// </summary>
		private void internalSetQualifier(bool isSource, String text)
		{
			if (text != null)
            {
                text = text.Trim();
            }
			// check if we need to do anything 
			if (isSource ? this.mySourceQualifierShape != null : this.myDestQualifierShape != null )
			{
				// Equals against a null text is false, so an existing shape moves on to be
				// dropped.
				if ((isSource ? this.mySourceQualifierShape : this.myDestQualifierShape).Text.Equals(text))
				{	// no need to modify the shape
					return;
				}
			}
			if (isSource ? this.mySourceQualifierShape == null : this.myDestQualifierShape == null)
			{
				if (text == null || text.Length == 0)
				{	// no need to create the shape
					return;
				}
			}

			TextShape shape = null;
			this.willChange();
			if (text == null || text.Length == 0)
			{
				if (isSource && this.mySourceQualifierShape != null)
				{
					this.mySourceQualifierShape = null;
				}
				else if ( !isSource && this.myDestQualifierShape != null )
				{
					this.myDestQualifierShape = null;
				}
			}
			else
			{
				shape = isSource ? this.mySourceQualifierShape : this.myDestQualifierShape;
				if (shape == null)
				{
					shape = new TextShape();
					shape.Style = new QualifierLabelStyle();
					// The new qualifier takes its defaults from the link's own style.
					shape.Style.setDefaultStyle(this.Style, true);
					shape.Text = text;
					// The size is recomputed after the text is set, so it fits the new text.
					this.updateLabelSize(shape);
					shape.ShapeChanged += this.myLabelChanged;
                    shape.EventsLocked = false;
					if (isSource)
					{
						this.mySourceQualifierShape = shape;
					}
					else
					{
						this.myDestQualifierShape = shape;
					}
				}
				else
				{
					shape.Text = text;
					this.updateLabelSize(shape);
				}
			}

			// notify that structure of the diagram element has changed
			this.changed(ShapeEventCategories.BOUNDS);

		}

        #region Qualifier Inplaces management
        protected IShapeInplace SourceQualifierInplace
        {
            get { return this._sourceQualifierInplace; }
            set { _sourceQualifierInplace = value; }
        }

        protected IShapeInplace DestQualifierInplace
        {
            get { return this._destQualifierInplace; }
            set { _destQualifierInplace = value; }
        }

        #endregion // Qualifier Inplaces management

        #region link and qualifier box size/location setting methods

        /// <summary>
        /// Returns the size of the bounding rectangle of the
        /// qualifier text shape for the source end of the link.
        /// </summary>
        /// <value>The requested size or the empty size
        /// if the source qualifier text shape doesn't exist. </value>
        public override Size SourceBoxSize
        {
            get
            {
                if (this.mySourceQualifierShape == null)
                {
                    return Size.Empty;
                }
                else
                {
                    return this.mySourceQualifierShape.Size;
                }
            }
        }

        /// <summary>
        /// Ignored when there is no source qualifier shape; the destination setter behaves the same
        /// way.
        /// </summary>
        public override Point SourceBoxLocation
        {
            set
            {
                if (this.mySourceQualifierShape != null)
                {
                    this.mySourceQualifierShape.Location = value;
                }
            }
        }

        /// <summary>
        /// Returns the size of the bounding rectangle of the
        /// qualifier text shape for the target end of the link.
        /// </summary>
        /// <value>The requested size or the empty size
        /// if the target qualifier text shape doesn't exist. </value>
        public override Size DestinationBoxSize
        {
            get
            {
                if (this.myDestQualifierShape == null)
                {
                    return Size.Empty;
                }
                else
                {
                    return this.myDestQualifierShape.Size;
                }
            }
        }

        public override Point DestinationBoxLocation
        {
            set
            {
                if (this.myDestQualifierShape != null)
                {
                    this.myDestQualifierShape.Location = value;
                }
            }
        }

        #endregion // link and qualifier box size/location setting methods
        #endregion // utilities

    }
}
