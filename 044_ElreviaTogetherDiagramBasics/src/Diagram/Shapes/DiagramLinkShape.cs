/*
 * Links a model element reference to a drawn link between two diagram elements, inside a parent
 * diagram element whose ShapeChanged event it subscribes to from construction until dispose. Its
 * visibility combines its own hidden flag with the parent's state. Its handles are built lazily,
 * one per link point, and are discarded whenever points are removed. Selecting the link shows and
 * enables those handles and highlights the property elements it references. updateView applies
 * style, hyperlink and requirement styling, then a subclass hook, and finally raises ViewChanged.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Link;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Handles;
using Elrevia.Together.OpenAPI3.Inspector;
using OAPI = Elrevia.Together.OpenAPI3;

using Elrevia.Together.Diagram.Basics.Diagram.Util;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
	/// <summary>
	/// Superclass for all weakly coupled links in Diagram Editor.
	/// </summary>
	public class DiagramLinkShape : LinkShape, IDiagramLink
	{
		public class StereotypeSatellitePropertyProvider : ISatellitePropertyProvider
		{
			#region implementation
			private static StereotypeSatellitePropertyProvider _instance;
			private StereotypeSatellitePropertyProvider() : base() { }
			public String GetValue(IDiagramElement diagel, String propertyName)
			{
				return InplaceUtils.addBrackets(((PropertyMap)diagel.ElementReference).getPropertyValue("@stereotype"), "<<>>");
			}
			#endregion


			/// <summary>
			/// Created on first read and reused by every later caller.
			/// </summary>
			public static StereotypeSatellitePropertyProvider Instance
			{
				get
				{
					if (_instance == null)
						_instance = new StereotypeSatellitePropertyProvider();
					return _instance;
				}
			}
		}
        #region implementation
        /// <summary>
        /// Backing delegate for ViewChanged; its add and remove accessors are synchronized on this
        /// instance.
        /// </summary>
        private ElementViewChangedHandler _viewChangedEventHandler;
        private OAPI.Model.Elements.Reference _reference;
        private IDiagramElement _parent;
        private bool _isSelected = false;
        /// <summary>
        /// Only this link's own flag; Hidden additionally reports true whenever the parent is
        /// hidden.
        /// </summary>
        private bool _hidden = false;
        /// <summary>
        /// Shared by all instances and filled on first use by StereotypeConverter.
        /// </summary>
        private static OAPI.Inspector.IPropertyValueConverter _stereotypeConverter;
        /// <summary>
        /// Null until getHandles builds it; entry i is the handle for link point i.
        /// beforeRemovePoints sets it back to null.
        /// </summary>
        private ArrayList _handles = null;
        #endregion

        #region constructor & destructor

        /// <summary>
        /// parent must be non-null and have a Diagram, because both are used immediately to
        /// subscribe and to take default style settings.
        /// </summary>
        public DiagramLinkShape(OAPI.Model.Elements.Reference reference,
				 IDiagramElement parent,
				 IDiagramElement source, IDiagramElement dest)
			: base(source, dest)
		{
			this._reference = reference;
			this._parent = parent;
            // This subscription is removed in dispose; without that, the parent would keep
            // invoking and referencing a disposed link.
            this._parent.ShapeChanged += OnParentChanged;

			this.Connectable = true;
			Style.setDefaultStyle(parent.Diagram.Style, true);
		}
		#endregion
		
		#region Shape overrides
        public virtual IShapeInplace BaseShapeInplace
        {
            get
            {
                return null;
            }
        }
		
		public virtual IShapeInplace getShapeInplace(Point p)
        {
            return null;
        }
		
		/// <returns>empty collection</returns>
		public virtual ICollection getPaintPredecessors()
		{
			return EMPTY_COLLECTION;
		}
		
		/// <returns>paint layer</returns>
		public virtual int getPaintLayer()
		{
			// The paint layer is derived from the parent's layer through the base overload, so the
			// link is placed relative to its parent.
			return base.getPaintLayer(Parent.getPaintLayer());
		}
		#endregion
		#region IDiagramElement overrides
		/// <returns>"Top"</returns>
		public String ShapeView
		{
			get	{ return "Top"; }
		}

		public virtual String ShapePosition
		{
			get	{ return "Absolute"; }
		}

		public OAPI.Model.Elements.Reference ElementReference
		{
			get	{ return _reference; }
		}

		public OAPI.Model.Elements.Entity ElementEntity
		{
			get	{ return _reference.getEntity(); }
		}

		/// <returns>metaclass of the underlying element reference: <code>ElementReference.getEntity().getUniqueName().getMetaclass()</code></returns>
		public String getMetaclass()
		{ return ((Element)_reference.getEntity()).getUniqueName().getMetaclass(); }

		/// <summary>
		/// Returns null when the reference has no entity; otherwise returns the entity's
		/// "$registrationClass" property value.
		/// </summary>
		public String getRegistrationClass()
        {
            String result = null;
            OAPI.Model.Elements.Entity entity = _reference.getEntity();
            if (entity != null)
            {
                result = ((PropertyMap)entity).getPropertyValue("$registrationClass");
            }
            return result;
        }

		public int Id
		{ get { return ((Element)_reference).getUniqueName().getID(); } }

		public IDiagramElement Parent
		{ get { return _parent; } }

		public IDiagramDrawing Diagram
		{ get { return _parent.Diagram; } }

		public virtual IDiagramElementContainerSet ElementContainer
		{
			get	{ return null; }
		}

		public virtual void setContainerOrdered(IDiagramElement oneOfContainedElements,
				bool value)
		{
		}
		#endregion
		
		#region ILinkShape implementation
		/// <returns><code>this</code></returns>
		public Elrevia.Together.DrawingSurface.Shapes.Link.ILinkShape LinkShape
		{
			get	{ return this; }
		}
		#endregion
		
		#region IDiagramLink implementation
		public IDiagramElement Source
		{
			// The as-cast yields null when the endpoint shape is not an IDiagramElement.
			get	{ return SourceShape as IDiagramElement; }
		}
		
		public IDiagramElement Destination
		{
			get	{ return DestinationShape as IDiagramElement; }
		}
		
		public virtual Point getChildOffset(Elrevia.Together.OpenAPI3.Model.Elements.Reference child)
		{
			return Point.Empty;
		}
		#endregion
		
		#region IGraphTraversable implementation
		/// <summary>
		/// Indicates that shape could be traversed in graph-traversing algorithms.
		/// </summary>
		/// <returns><code>true</code></returns>
		public override bool IsTraversable
		{
			get	{ return true; }
		}
		#endregion
		
		#region IDestroyable implementation
		/// <summary>
		/// Parent is read before _parent is cleared, so unsubscribing must stay ahead of the field
		/// resets.
		/// </summary>
		public override void dispose()
		{
			base.dispose();
            Parent.ShapeChanged -= OnParentChanged;
			_parent = null;
			_reference = null;
		}
		#endregion
		
		#region IVisibleObject overrides
		/// <summary>
		/// Collects the visible objects of the superclass and the visible handles.
		/// </summary>
		/// <param name="visibleRequest">directive indicating the criteria
		/// to discern visible from non-visible objects. Type might be one
		/// of <code>IVisibleObject.VR_XXX</code> constants
		/// @see Elrevia.Together.DrawingSurface.IVisibleObject#VR_NOT_HIDDEN_BY_FILTER
		/// @see Elrevia.Together.DrawingSurface.IVisibleObject#VR_NOTHING_HIDDEN
		/// @see Elrevia.Together.DrawingSurface.IVisibleObject#VR_SPECIFIC_CONDITIONS</param>
		/// <param name="scanChildShapes">indicates whether child shapes should be scanned or not</param>
		/// <returns>collection of visible objects</returns>
		protected override ICollection getChildVisibleObjects(int visibleRequest, bool scanChildShapes)
		{
			// Adds a HandleVisibleObject for each visible handle, so handle display boxes count
			// among the visible areas alongside the base results.
			ArrayList result = new ArrayList();
			result.AddRange(base.getChildVisibleObjects(visibleRequest, scanChildShapes));
			ICollection handlesList = this.getHandles();
			if (handlesList != null)
			{
				foreach (IHandle iH in handlesList)
				{
					if (iH.Visible)
						result.Add(new HandleVisibleObject(iH));
				}
			}
			return result;
		}
		#endregion
		
		#region selection handling methods

		/// <summary>
		/// Toggles the selection of the inner link point handle under the given point.
		/// Without <paramref name="ctrl"/> the other inner handles are deselected.
		/// </summary>
		public virtual void pointTouched(Point p, bool ctrl)
		{
			// Acts only on a selected link whose handles exist. The loop covers inner points only:
			// with PointCount 4, indices 1 and 2 are checked, and the endpoint handles are never
			// toggled.
			if (this._handles == null || !this.Selected)
				return;

			// willChange and the final changed(NODE_BOX) bracket the handle state edits as a
			// single change.
			this.willChange();
			for (int i = 1; i < this.PointCount - 1; ++i)
			{
				AbstractHandle h = (AbstractHandle)this._handles[i];
				if (h.containsPoint(p.X, p.Y))
					h.Selected = !h.Selected;
				else if (!ctrl)
					h.Selected = false;
			}
			this.changed(ShapeEventCategories.NODE_BOX);
		}

		/// <returns>collection of subselected link point indices</returns>
        public virtual ICollection SubSelectedPointIndices
        {
            get
            {
                // Unlike pointTouched, this loop covers every point, including the two endpoints.
                ArrayList selection = new ArrayList();

                for (int i = 0; i < this.PointCount; ++i)
                {
                    AbstractHandle h = (AbstractHandle)this._handles[i];
                    if (h.Selected)
                        selection.Add(i);
                }
                return selection;
            }
        }

		/// <value>current selection state</value>
        public virtual bool Selected
        {
            get
            {
                return this._isSelected;
            }
            set
            {
                // An unchanged value returns at once, so no change events or highlight updates
                // occur.
                if (this._isSelected != value)
                {
                    this.willChange();
                    this._isSelected = value;

                    // update handles
                    foreach (AbstractHandle h in this.getHandles())
                    {
                        // updateHandle reads _isSelected, which is already updated here, so every
                        // handle follows the new state.
                        updateHandle(h, this._isSelected);
                    }

                    this.changed(ShapeEventCategories.NODE_BOX);

                    // highlight properties
                    ICollection references = DEUtil.GetReferencedPropertyElements(this);

                    foreach (IDiagramElement elem in references)
                    {
                        elem.HighlightPen = value ? LABEL_SELECTION_PEN : null;
                        elem.Highlighted = value;
                    }
                }
            }
        }

        /// <summary>
        /// Enabled and Visible follow the link's current selection field rather than state; state
        /// only controls whether the handle's own subselection is cleared (when false).
        /// </summary>
        protected void updateHandle(IHandle handle, bool state)
        {
            handle.Enabled = this._isSelected;
            handle.Visible = this._isSelected;
            if (state == false)
                handle.Selected = false;
        }

		/// @see IDiagramElement#Selectable
		public virtual bool Selectable
		{
			get { return true; }
		}
		#endregion
		#region visibility methods

		/// @see IVisibleObject#Visible
		/// @see DiagramElementShape#Visible
		public virtual bool Hidden
		{
			// The setter only changes the link's own flag; a hidden parent cannot be overridden
			// here.
			get
			{ return _hidden || Parent.Hidden; }
			set
			{
				if (value != _hidden)
				{
					_hidden = value;
					// Hiding records HIDE|HIDDENNESS, and unhiding records SHOW|VISIBILITY, as a
					// top shape does.
					if (_hidden)
						updateEventCategory(ShapeEventCategories.HIDE | ShapeEventCategories.HIDDENNESS);
					else
						updateEventCategory(ShapeEventCategories.SHOW | ShapeEventCategories.VISIBILITY);
					changed();
				}
			}
		}

		/// @see IVisibleObject#Visible
        public override bool Visible
        {
            get
            {
                // All three conditions must hold: base visibility, a visible parent, and not
                // Hidden (which also covers the parent's hidden flag).
                return base.Visible && Parent.Visible && !Hidden;
            }
        }

		/// <summary>
		/// Only CHANGED events from the parent are handled: visibility-related categories are
		/// copied onto this link, then the link raises its own change.
		/// </summary>
		protected virtual void OnParentChanged(ShapeEventType type, IShape shape, int category)
		{
			if (type == ShapeEventType.CHANGED)
			{
				checkVisibilityCategories(category);
				changed();
			}
		}

        /// <summary>
        /// A bounds-only change of a participant (no VISIBILITY or HIDDENNESS bit) records MOVE,
        /// and only while this link is visible; the visibility bits are then handled separately.
        /// </summary>
        protected override void updateEventCategoryOnParticipantCahnged(IShape shape, int category)
        {
            if (base.checkCategory(category, ShapeEventCategories.BOUNDS) &&
                !base.checkCategory(category, ShapeEventCategories.VISIBILITY) &&
                !base.checkCategory(category, ShapeEventCategories.HIDDENNESS))
            {
                if (this.Visible)
                {
                    updateEventCategory(ShapeEventCategories.MOVE);
                }
            }

            checkVisibilityCategories(category);
        }

        /// <summary>
        /// SHOW and VISIBILITY are always forwarded, while HIDE and HIDDENNESS are forwarded only
        /// while this link is still visible. If SHOW and HIDE are both set, only SHOW is recorded,
        /// and VISIBILITY likewise wins over HIDDENNESS.
        /// </summary>
        protected void checkVisibilityCategories(int category)
        {
            if (base.checkCategory(category, ShapeEventCategories.SHOW))
            {
                updateEventCategory(ShapeEventCategories.SHOW);
            }
            else if (base.checkCategory(category, ShapeEventCategories.HIDE))
            {
                if (this.Visible)
                {
                    updateEventCategory(ShapeEventCategories.HIDE);
                }
            }

            if (base.checkCategory(category, ShapeEventCategories.VISIBILITY))
            {
                updateEventCategory(ShapeEventCategories.VISIBILITY);
            }
            else if (base.checkCategory(category, ShapeEventCategories.HIDDENNESS))
            {
                if (this.Visible)
                {
                    updateEventCategory(ShapeEventCategories.HIDDENNESS);
                }
            }
        }
		#endregion

		#region link auto-routing
		public virtual Boolean IsBoundsPersistent
		{
			get	{ return true; }
		}
		#endregion

		#region geometry related methods

		/// <summary>
		/// Returns null while the link has fewer than two points. Once built, the list is reused
		/// until beforeRemovePoints drops it.
		/// </summary>
		public sealed override ICollection getHandles()
		{
			if (_handles == null && this.PointCount >= 2)
			{
				// The list starts empty, with capacity for PointCount entries; constructHandles
				// fills it through addHandle.
				this._handles = new ArrayList(this.PointCount);
                this.constructHandles();
			}
			
			return _handles;
		}

        /// <summary>
        /// Adds one lazy handle per point, in index order, with the type chosen by
        /// getLinkHandleType.
        /// </summary>
        protected virtual void constructHandles()
        {
            for (int i = 0; i < PointCount; ++i)
            {
                addLazyHandle(i, getLinkHandleType(i));
            }
        }

		/// <summary>
		/// With PointCount 3, index 0 gives "Route_Link_Source", index 1 gives "Move_Link", index 2
		/// gives "Route_Link_Dest", and any index outside 0..2 gives null.
		/// </summary>
		protected String getLinkHandleType(int index)
		{
			if (index < 0 || index > this.PointCount - 1)
			{ return null; }

			if (index == 0)
			{ return "Route_Link_Source"; }

			if (index == this.PointCount - 1)
			{ return "Route_Link_Dest"; }

			return "Move_Link";
		}
		
		protected void addLazyHandle(int index, String type)
		{
			LazyLinkHandle lazyHandle = new LazyLinkHandle(this, index, type);
			addHandle(lazyHandle, index);
		}
		
		/// <summary>
		/// Ignored while the list is unbuilt or the index is negative. An index past the end is
		/// clamped, so it appends: with 2 handles, index 5 inserts at 2. The new handle then takes
		/// the link's current selection state.
		/// </summary>
		protected void addHandle(IHandle handle, int index)
		{
			if (this._handles == null || index < 0)
				return;

			if (index > this._handles.Count)
				index = this._handles.Count;

			this._handles.Insert(index, handle);
			updateHandle(handle, Selected);
		}

        /// <summary>
        /// Dropping the list forces getHandles to rebuild it with the new point count on the next
        /// call.
        /// </summary>
        protected override void beforeRemovePoints()
        {
            // clean handles
            this._handles = null;
        }
					
		/// <param name="ls">layered presentation model</param>
		/// <param name="g">drawing graphics</param>
		/// <param name="parentLayer">paint layer of the parent</param>
		public override void putPaint(ILayerSet ls, IDrawingGraphics g, int parentLayer)
		{
			base.putPaint(ls, g, parentLayer);
			
			// Handles are painted only for a selected link, and only when bit 0 of the graphics
			// mode is clear, on this link's paint layer.
			if ((g.Mode & 1) == 0 && this.Selected)
			{
                this.putHandles(this.getHandles(), ls, g, this.getPaintLayer(parentLayer));
			}
		}
		#endregion

		/// <summary>
		/// Collects the text of label shapes that are ITextShape; any other label shapes are
		/// skipped.
		/// </summary>
		public virtual System.Collections.Specialized.StringCollection getLabelCollection()
		{
			System.Collections.Specialized.StringCollection res = new System.Collections.Specialized.StringCollection();
			foreach(INodeShape shape in LabelShapes)
			{
				if( shape is ITextShape)
					res.Add ( (shape as ITextShape).Text );				
			}
			return res;
		}

		#region IDiagramViewElement implementation

		public event ElementViewChangedHandler ViewChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add		{ this._viewChangedEventHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{ this._viewChangedEventHandler -= value; }
		}
		/// <summary>
		/// Updates view of "dependent" properties, that are
		/// not accessible through the model edition mechanism.
		/// </summary>
		public virtual void updateView()
		{
			updateStyle();
			setHyperlinkStyle();
            setRequirementStyle();
			doSpecificUpdate();
			fireViewChanged();
		}

		protected virtual void doSpecificUpdate()
		{ }

		/// <summary>
		/// Does nothing when there are no subscribers.
		/// </summary>
		protected void fireViewChanged()
		{
			if (_viewChangedEventHandler != null)
				_viewChangedEventHandler(this);
		}

		protected virtual void updateStyle()
		{ }

		protected virtual void setHyperlinkStyle()
		{
			// When the diagram has a non-null "NoHyperlinksToShow" option, the method returns
			// before touching the label, so any existing hyperlink state is neither set nor
			// cancelled.
			if (this.Diagram.getOption("NoHyperlinksToShow") != null)
				return;
			ITextShape label = findLabelByPropName("@label");
			if (label != null)
			{
				String url = ((PropertyMap) ElementEntity).getPropertyValue("@url");
				// A URL made only of whitespace counts as no hyperlink: "  " trims to length 0,
				// which gives false.
				bool hyperlink = url != null && url.Trim().Length > 0;
				setHyperlinkStyle(label, hyperlink);
			}
		}

		protected virtual void setHyperlinkStyle(ITextShape label, bool isHyperlink)
		{
			if (isHyperlink)
			{
				label.Style.ForegroundColor = Color.Blue;
				label.Style.fixState(StyleStates.HYPERLINK);
			}
			else
				label.Style.cancelState(StyleStates.HYPERLINK);
		}

        protected virtual void setRequirementStyle()
        {
            ITextShape label = findLabelByPropName("@label");
            if (label != null)
            {
                String reqProp = ((PropertyMap)ElementEntity).getPropertyValue("@__req");
                // Same rule as for the URL: a missing or whitespace-only "@__req" value cancels
                // the requirement state.
                bool hasReq = reqProp != null && reqProp.Trim().Length > 0;
                setRequirementStyle(label, hasReq);
            }
        }

        protected virtual void setRequirementStyle(ITextShape label, bool isRequirement)
        {
            if (isRequirement)
            {
                label.Style.ForegroundColor = Color.Green;
                label.Style.fixState(StyleStates.REQUIREMENT);
            }
            else
                label.Style.cancelState(StyleStates.REQUIREMENT);
        }

        /// <summary>
        /// Takes the raw stereotype value, converts it to its display form when both a converter
        /// and a value exist, then wraps it in the "&lt;&lt;&gt;&gt;" bracket pair.
        /// </summary>
        protected virtual String getLinkStereotypeText()
        {
            String value = getStereotypeValue();
            if (StereotypeConverter != null && value != null)
            {
                value = StereotypeConverter.ConvertToDisplayValue(value);
            }
            return InplaceUtils.addBrackets(value, "<<>>");
        }

        protected virtual String getStereotypeValue()
        {
            return InplaceUtils.getMultiPropertyValue(ElementEntity, "@stereotype", StereotypeConverter);
        }
        #endregion

        /// <summary>
        /// Appends to the base label infos one entry per property reference whose diagram element
        /// exists, looked up by the reference's unique-name ID; references without a diagram
        /// element are skipped.
        /// </summary>
        public override ICollection GetLabelsInfos()
        {
            ArrayList result = new ArrayList();
            result.AddRange(base.GetLabelsInfos());
            ReferenceEnumeration references = ElementReference.propertyReferences();
            while (references.hasMoreElements())
            {
                IDiagramElement dElem = Diagram.getDiagramElement(((Element)references.next()).getUniqueName().getID());

                if (dElem != null)
                {
                    LinkPropertySatelliteShape sat = dElem as LinkPropertySatelliteShape;
                    result.Add(new LinkLabelInfo(sat as INodeShape, sat.PositionPrescription));
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the named property's current value from the entity and passes it, with the name,
        /// to the two-argument attachLabel.
        /// </summary>
        protected void attachLabel(String propertyName)
        {
            attachLabel(propertyName, ((PropertyMap)ElementEntity).getPropertyValue(propertyName));
        }

        /// <summary>
        /// Fetched from the "$editor.link_stereotype" editor on first use and then shared by all
        /// links; while it remains null, each read fetches it again.
        /// </summary>
        protected static OAPI.Inspector.IPropertyValueConverter StereotypeConverter
        {
            get
            {
                if (_stereotypeConverter == null)
                {
                    _stereotypeConverter = PropertyManagerAccess.PropertyManager.GetEditor("$editor.link_stereotype").Converter;
                }
                return _stereotypeConverter;
            }
        }

		#region High-level style/state initialization/updating methods

		protected void setLineColor(Color color)
		{
			this.Style.ForegroundColor = color;
		}

        /// <summary>
        /// These four setters forward unchanged to LinkStyle.
        /// </summary>
        protected void setOldStyleStartDecoration(string decor)
        {
            LinkStyle.setOldStyleStartDecoration(decor);
        }

        protected void setOldStyleEndDecoration(string decor)
        {
            LinkStyle.setOldStyleEndDecoration(decor);
        }

        protected void setStartDecoration(string decor)
        {
            LinkStyle.setStartDecoration(decor);
        }

        protected void setEndDecoration(string decor)
        {
            LinkStyle.setEndDecoration(decor);
        }
		#endregion

		#region link and qualifier box size/location setting methods

        /// <summary>
        /// The base link has no qualifier boxes, so it reports empty sizes and ignores locations;
        /// ExtendedDiagramLinkShape overrides these.
        /// </summary>
        public virtual Size SourceBoxSize
        {
            get { return Size.Empty; }
        }

        public virtual Point SourceBoxLocation
        {
            set {}
        }

        public virtual Size DestinationBoxSize
        {
            get { return Size.Empty; }
        }

        public virtual Point DestinationBoxLocation
        {
            set {}
        }
		#endregion

		#region nested classes
		/// <summary>
		/// Reports the handle's display box as its visible rectangle, whatever visibleRequest and
		/// scanChildShapes are.
		/// </summary>
		private class HandleVisibleObject : DummyVisibleObject
		{
			private IHandle _handle;
			public HandleVisibleObject(IHandle handle)
				:base()
			{
				_handle = handle;
			}
			public override Rectangle getVisibleRect(int visibleRequest, bool scanChildShapes)
			{
                return _handle.DisplayBox;
			}
		}

		/// <summary>
		/// One pen shared by every link; the static constructor makes it dashed before any instance
		/// uses it.
		/// </summary>
		public static Pen LABEL_SELECTION_PEN = new Pen(Color.Black);
		static DiagramLinkShape()
		{
			LABEL_SELECTION_PEN.DashStyle = DashStyle.Dash;
		}
		#endregion

	}
}
