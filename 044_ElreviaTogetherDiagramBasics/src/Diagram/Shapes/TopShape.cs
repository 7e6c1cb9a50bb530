/*
 * Serves as the base for nodes placed directly on a diagram. Each instance binds a model element
 * reference to a movable, resizable, connectable rectangle, and it listens to its parent shape so
 * that hide and show changes cascade down. updateView applies background, foreground, cut,
 * hyperlink and requirement styles in a fixed order, then runs a subclass hook and raises
 * ViewChanged. Selection lazily creates resize handles and toggles them. Registered
 * diagram-element containers let callers list and locate nested elements. A lazily built layout
 * adapter and bounds accessors expose the shape to layout code.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Handles;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using static Elrevia.Together.DrawingSurface.Shapes.Shape;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Utils;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
    public abstract class TopShape : ContainerNodeShape, IDiagramNode, IBoundedFigure, IDiagramElementContainerSet
    {
        /// <summary>
        /// Backing delegate for ViewChanged. It is changed only inside the synchronized add and
        /// remove accessors.
        /// </summary>
        private ElementViewChangedHandler viewChangedHandler;

        /// <summary>
        /// Created on first use by DiagramElementContainers and filled only through
        /// registerDiagramElementContainer.
        /// </summary>
        private Hashset mi_diagramElementContainers;
        private Reference m_elementReference;
        private IDiagramElement m_parent;
        private bool m_selected;
        private bool m_hidden;
        /// <summary>
        /// Cached resize handles, created on the first getSelfHandles call and reused afterwards.
        /// </summary>
        private ICollection m_handles;
        /// <summary>
        /// Rebuilt lazily by LayoutItem and reset whenever GeomFigure changes, so it always wraps
        /// the current figure.
        /// </summary>
        private LayoutItemAdapter m_layoutItem;

        /// <summary>
        /// parent and parent.Diagram must be non-null. createDefaultContainer, createStyle and
        /// createFigure are virtual and are called here, so overrides run before the constructor
        /// bodies of derived classes and cannot rely on fields those bodies set.
        /// </summary>
        public TopShape(Reference reference, IDiagramElement parent)
        {
            m_elementReference = reference;
            m_parent = parent;
            m_parent.ShapeChanged += new ShapeChangeHandler(OnParentChanged);

            ILayoutableShapeContainer defaultContainer = createDefaultContainer();
            if (defaultContainer != null)
            {
                this.DefaultContainer = defaultContainer;
                // Hooking ContainerChanged lets every shape later added to the default container
                // pick up this shape's style through StyleSetter.
                this.DefaultContainer.ContainerChanged+= new ContainerEventHandler(defaultContainerChanged);
                this.DefaultContainer.Insets = new Insets(3, 3, 5, 3);
            }

            this.Style = this.createStyle();
            // Chains the new style to the diagram's style as its default.
            this.Style.setDefaultStyle(parent.Diagram.Style, true);
            this.GeomFigure = this.createFigure();
            this.Movable = true;
            this.Resizable = true;
            this.LayoutRoot = true;
            this.Connectable = true;
            this.MinimumSize = new Size(40, 20);
        }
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

        /// <summary>
        /// The handler is removed before m_parent is cleared, because Parent reads m_parent.
        /// Reversing the order would dereference null.
        /// </summary>
        public override void dispose()
        {
            base.dispose();
            // A fresh delegate built on the same target and method compares equal, so this removes
            // the subscription made in the constructor.
            this.Parent.ShapeChanged -= new ShapeChangeHandler(OnParentChanged);
            
            m_parent = null;
            m_elementReference = null;
            if (m_layoutItem != null)
            {
                m_layoutItem.dispose();
                m_layoutItem = null;
            }
        }
        protected virtual String InplacePropertyName
        {
            get
            {
                return "$name";
            }
        }
        public virtual ICollection getPaintPredecessors()
        {
            return EMPTY_COLLECTION;
        }


        /// <summary>
        /// Derives this shape's layer from the parent's layer through the inherited overload.
        /// </summary>
        public virtual int getPaintLayer()
        {
            return getPaintLayer(Parent.getPaintLayer());
        }
        public String ShapeView
        {
            get
            {
                return "Top";
            }
        }
        /// <summary>
        /// Nested nodes report positions relative to their container. Only children of the
        /// diagram's root node report absolute positions.
        /// </summary>
        public virtual String ShapePosition
        {
            get
            {
                if (!Object.ReferenceEquals(Parent, Diagram.RootDiagramNode))
                {
                    return "RelativeToContainer";
                }
                return "Absolute";
            }
        }

        protected virtual ShapeStyle createStyle()
        {
            return StyleFactory.Instance.createTopElementStyle();
        }

        protected virtual AbstractFigure createFigure()
        {
            return new RectangleFigure();
        }
        /// <summary>
        /// Stacks children vertically with a StackLayout of 2. A subclass can return null to have
        /// no default container.
        /// </summary>
        protected virtual ILayoutableShapeContainer createDefaultContainer()
        {
            return new SimpleLayoutableShapeContainer(this, new StackLayout(2), false, false);
        }

        /// <summary>
        /// When traverseStyle is true, shapes added to this container get styled the same way as
        /// those in the default container.
        /// </summary>
        protected void addShapeContainer(ILayoutableShapeContainer container,
            bool traverseStyle)
        {
            if (traverseStyle)
            {
                container.ContainerChanged += new ContainerEventHandler(defaultContainerChanged);
            }
            this.addShapeContainer(container);
        }

        /// <summary>
        /// Only SHAPE_ADDED events are handled. Removals and other events are ignored.
        /// </summary>
        private void defaultContainerChanged(ContainerEventType type,
                                             IShapeContainer container,
                                             IShape shape)
        {
            switch (type)
            {
                    case ContainerEventType.SHAPE_ADDED:
                        shape.traverse(StyleSetter.Instance, this, true
        );
                    break;
            }
        }

        //################# IDiagramNode Methods ###################
        public INodeShape NodeShape
        {
            get
            {
                return this;
            }
        }
        public virtual IDiagramElementContainerSet ElementContainer
        {
            get
            {
                return this;
            }
        }
        /// <summary>
        /// Builds a new list on each call by concatenating the elements of every registered
        /// container. With no containers registered, the list is empty.
        /// </summary>
        public virtual ICollection getDiagramElements()
        {
            ArrayList all = new ArrayList();
            foreach(ILayoutableDiagramElementContainer iter in getDiagramElementContainers())
            {
                all.AddRange(iter.getDiagramElements());
            }
            return all;
        }
        public virtual ICollection getDiagramElementContainers()
        {
            return DiagramElementContainers;
        }
        /// <summary>
        /// Returns the first container, in set iteration order, that contains diagel, or null if
        /// none does.
        /// </summary>
        public virtual ILayoutableDiagramElementContainer getDiagramElementContainer(IDiagramElement diagel)
        {
            ILayoutableDiagramElementContainer theContainer = null;
            foreach (ILayoutableDiagramElementContainer container in getDiagramElementContainers())
            {
                if (container.contains(diagel))
                {
                    theContainer = container;
                    break;
                }
            }
            return theContainer;
        }


        public virtual void setContainerOrdered(IDiagramElement oneOfContainedElements,
                                                Boolean value)
        {
        }
        protected void registerDiagramElementContainer(ILayoutableDiagramElementContainer ldec)
        {
            DiagramElementContainers.Add(ldec);
        }
        /// <summary>
        /// Wraps a layoutable shape container in a new diagram-element container, registers it and
        /// returns it so the caller can keep a handle.
        /// </summary>
        protected ILayoutableDiagramElementContainer registerDiagramElementContainer(
            ILayoutableShapeContainer lsc)
        {
            ILayoutableDiagramElementContainer ldec = new LayoutableDiagramElementContainer(lsc);
            DiagramElementContainers.Add(ldec);
            return ldec;
        }


        //#################################################
        public virtual Point getChildOffset(Reference child)
        {
            return Location;
        }
        public Reference ElementReference
        {
            get
            {
                return m_elementReference;
            }
        }
        public Entity ElementEntity
        {
            get
            {
                return m_elementReference.getEntity();
            }
        }
        /// <summary>
        /// Goes through the entity's unique name. Unlike getRegistrationClass, it does not check
        /// whether the entity is null.
        /// </summary>
        public String getMetaclass()
        {
            return ElementReference.getEntity().getUniqueName().getMetaclass();
        }
        public String getRegistrationClass()
        {
            String registrationClass = null;
            Entity entity = ElementReference.getEntity();
            if (entity != null)
            {
                registrationClass = entity.getPropertyValue("$registrationClass");
            }
            return registrationClass;
        }
        public int Id
        {
            get
            {
                return m_elementReference.getUniqueName().getID();
            }
        }
        public IDiagramElement Parent
        {
            get
            {
                return m_parent;
            }
        }
        public IDiagramDrawing Diagram
        {
            get
            {
                return m_parent.Diagram;
            }
        }
//################# ViewChanged events ##################
        public event ElementViewChangedHandler ViewChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                viewChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                viewChangedHandler -= value;
            }
        }

        /// <summary>
        /// Later steps can overwrite earlier ones. setHyperlinkStyle turns the foreground blue and
        /// setRequirementStyle then turns it green, so an element with both properties shows green.
        /// An exception from doSpecificUpdate is traced and swallowed, so ViewChanged is still
        /// fired.
        /// </summary>
        public virtual void updateView()
        {
            setBackgroundColor();
            setForegroundColor();
            setCutView();
            setHyperlinkStyle();
            setRequirementStyle();
            try
            {
                doSpecificUpdate();
            }
            catch(Exception ex)
            {
                DebugMonitor.Trace(this, DebugMonitor.TraceCategory.Exception, "TopShape updateView -> doSpecificUpdate()", ex.ToString());
            }
            fireViewChanged();
        }
        /// <summary>
        /// Any "NoHyperlinksToShow" option value, whatever it is, skips the hyperlink styling
        /// entirely and leaves the current hyperlink state as it is.
        /// </summary>
        protected virtual void setHyperlinkStyle()
        {
            if (Diagram.getOption("NoHyperlinksToShow") != null)
                return;

            String hyperlink = ElementEntity.getPropertyValue("@url");
            if (hyperlink != null && ((hyperlink.Trim().Length) > 0))
            {
                this.Style.ForegroundColor = Color.Blue;
                this.Style.fixState(StyleStates.HYPERLINK, new String[] {StyleStates.REQUIREMENT});
            }
            else
            {
                this.Style.cancelState(StyleStates.HYPERLINK);
            }
        }
        protected virtual void setRequirementStyle()
        {
            String req = ElementEntity.getPropertyValue("@__req");
            if (req != null && ((req.Trim().Length) > 0))
            {
                this.Style.ForegroundColor = Color.Green;
                this.Style.fixState(StyleStates.REQUIREMENT);
            }
            else
            {
                this.Style.cancelState(StyleStates.REQUIREMENT);
            }
        }

        public virtual StringCollection getLabelCollection()
        {
            return new StringCollection();
        }

        protected virtual void doSpecificUpdate()
        {
        }
        /// <summary>
        /// The delegate is copied to a local first, so a handler removed by another thread between
        /// the null check and the call cannot cause a null invocation.
        /// </summary>
        protected void fireViewChanged()
        {
            ElementViewChangedHandler handler = viewChangedHandler;
            if (handler != null)
            {
                handler(this);
            }
        }
        /// <summary>
        /// An empty or missing property leaves the current background untouched. No state is
        /// cancelled here.
        /// </summary>
        protected virtual void setBackgroundColor()
        {
            String backgroundCs = getBackgroundColorProperty();
            if (backgroundCs != null && backgroundCs.Length != 0)
            {
                Style.BackgroundColor = ColorUtils.getColorFromString(backgroundCs);
                Style.fixState(StyleStates.BACKGROUND);
            }
        }
        protected virtual String getBackgroundColorProperty()
        {
            return ElementReference.getPropertyValue("background_color");
        }
        protected virtual void setForegroundColor()
        {
            String foregroundCs = getForegroundColorProperty();
            if (foregroundCs != null && foregroundCs.Length != 0)
            {
                Style.ForegroundColor = ColorUtils.getColorFromString(foregroundCs);
                Style.fixState(StyleStates.FOREGROUND, new String[] {StyleStates.HYPERLINK, StyleStates.REQUIREMENT});
            }
        }
        protected virtual String getForegroundColorProperty()
        {
            return ElementReference.getPropertyValue("foreground_color");
        }
        /// <summary>
        /// Cut elements are drawn at 0.4 opacity. Clearing the cut state is left to cancelState,
        /// and Opacity is not reset here.
        /// </summary>
        protected virtual void setCutView()
        {
            Boolean cut = ElementReference.IsCut();
            if (cut)
            {
                this.Style.Opacity = 0.4f;
                this.Style.fixState(StyleStates.CUT);
            }
            else
            {
                this.Style.cancelState(StyleStates.CUT);
            }
        }
//###########################################################

//########## painting ##########################
        public override void putPaint(ILayerSet ls, IDrawingGraphics g, int parentLayer)
        {
            base.putPaint(ls, g, parentLayer);
            if (((g.Mode & 1) == 0)
             && Selected)
            {
                putHandles(getSelfHandles(), ls, g, getPaintLayer(parentLayer));
            }
        }

        protected static Color SelectionColor
        {
            get
            {
                return ResizeHandle.RESIZE_HANDLE_COLOR;
            }
        }

//###############################
        public struct BoundsMode
        {
            public const int PAINT = 0;
            public const int DISPLAY = 1;
            public const int DISPLAY_SHADOW = 2;
            public const int DISPLAY_HANDLES = 3;
            public const int DISPLAY_ICONS = 4;
        }
// #############	
        public override void willChange()
        {
            this.fireShapeWillChange(this,
                                     this.ShapeEventCategory);
        }
        /// <summary>
        /// Returns a fresh copy of the cached list each time, so callers cannot change the cache.
        /// selfHandlesCreated also gets its own copy, once, when the handles are first built.
        /// </summary>
        protected override ICollection getSelfHandles()
        {
            if (m_handles == null)
            {
                m_handles = ResizeHandleKit.getHandles(this);
                foreach (AbstractHandle h in m_handles)
                {
                    h.Type = "Resize_Element";
                }
                selfHandlesCreated(new ArrayList(m_handles));
            }
            return new ArrayList(m_handles);
        }
        protected virtual void selfHandlesCreated(ICollection handles)
        {
        }

        /// <summary>
        /// For visible requests 4 and 8, each visible handle's display box is added after the base
        /// objects. Other request values return only the base objects.
        /// </summary>
        protected override ICollection getChildVisibleObjects(int visibleRequest,
                                                              Boolean scanChildShapes)
        {
            ArrayList basic = new ArrayList();
            basic.AddRange(base.getChildVisibleObjects(visibleRequest, scanChildShapes));
            switch (visibleRequest)
            {
                case 4:
                case 8:
                    ICollection handles = getSelfHandles();
                    if (handles != null)
                    {
                        foreach (IHandle handle in handles)
                        {
                            if (handle.Visible)
                            {
                                basic.Add(new HandleVisibleObject(handle));
                            }
                        }
                    }
                    break;
            }
            return basic;
        }
        /// <summary>
        /// Wraps a handle so its DisplayBox takes part in visible-area calculations.
        /// </summary>
        private class HandleVisibleObject : DummyVisibleObject
        {
            private IHandle m_handle;
            public HandleVisibleObject(IHandle handle)
            {
                m_handle = handle;
            }

            public override Rectangle getVisibleRect(int visibleRequest,
                                                     Boolean scanChildShapes)
            {
                return m_handle.DisplayBox;
            }
        }
// #############
        public virtual void pointTouched(Point p,
                                         Boolean ctrl)
        {
        }
// #############
        public virtual Boolean Selected
        {
            get
            {
                return m_selected;
            }
            // willChange is raised before the state changes, then every handle is enabled and
            // shown, or disabled and hidden, to match. The first toggle is what creates the
            // handles.
            set
            {
                if (m_selected != value)
                {
                    willChange();
                    m_selected = value;
                    foreach (AbstractHandle h in getSelfHandles())
                    {
                        h.Enabled = m_selected;
                        h.Visible = m_selected;
                    }
                    changed(4);

                }
            }
        }
        public virtual Boolean Selectable
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// A shape is visible only if the base says so, its parent is visible, and neither it nor
        /// any ancestor is hidden.
        /// </summary>
        public override Boolean Visible
        {
            get
            {
                return base.Visible && Parent.Visible && !Hidden;
            }
        }
        public virtual Boolean Hidden
        {
            get
            {
                // Hidden is inherited: a hidden parent makes this shape report hidden even when
                // its own flag is false.
                return m_hidden || Parent.Hidden;
            }
            set
            {
                if (!(value == m_hidden))
                {
                    m_hidden = value;
                    // 131200 is 131072 + 128 and 65600 is 65536 + 64, the same values
                    // checkVisibilityCategories looks for when passing parent changes down.
                    if (m_hidden)
                    {
                        updateEventCategory(131200);
                    }
                    else
                    {
                        updateEventCategory(65600);
                    }
                    changed();
                }
            }
        }
        /// <summary>
        /// Only CHANGED events are forwarded. Each one re-raises change on this shape, so a hide or
        /// show of an ancestor reaches every descendant.
        /// </summary>
        protected virtual void OnParentChanged(ShapeEventType type,
                                               IShape shape,
                                               int category)
        {
            if (type == ShapeEventType.CHANGED)
            {
                checkVisibilityCategories(category);
                changed();
            }
        }
        /// <summary>
        /// The 128 and 131072 categories are always passed on. The 64 and 65536 categories are
        /// passed on only while this shape is itself visible, so showing a parent does not announce
        /// a child that stays hidden.
        /// </summary>
        protected void checkVisibilityCategories(int category)
        {
            if (checkCategory(category,
                              128))
            {
                updateEventCategory(128);
            }
            else if (checkCategory(category,
                                   64))
            {
                if (Visible)
                {
                    updateEventCategory(64);
                }
            }

            if (checkCategory(category,
                              131072))
            {
                updateEventCategory(131072);
            }
            else if (checkCategory(category,
                                   65536))
            {
                if (Visible)
                {
                    updateEventCategory(65536);
                }
            }
        }
        /// <summary>
        /// 196608 is 131072 + 65536, so either of those categories also triggers layout.
        /// </summary>
        protected override Boolean checkForLayoutDemand(int category)
        {
            return base.checkForLayoutDemand(category)
                   || checkCategory(category,
                                    196608);
        }
        public virtual Boolean IsBoundsPersistent
        {
            get { return true; }
        }

        //################################################################
        protected Hashset DiagramElementContainers
        {
            get
            {
                if (mi_diagramElementContainers == null)
                {
                    mi_diagramElementContainers = new Hashset(3);
                }
                return mi_diagramElementContainers;
            }
        }
        /// <summary>
        /// Built against the current GeomFigure the first time it is read after construction or
        /// after a figure change.
        /// </summary>
        public ILayoutItem LayoutItem
        {
            get
            {
                if (m_layoutItem == null)
                {
                    m_layoutItem = new LayoutItemAdapter(this, this.GeomFigure);
                }
                return m_layoutItem;
            }
        }
        public override AbstractFigure GeomFigure
        {
            get
            {
                return base.GeomFigure;
            }
            // Dropping the cached adapter forces LayoutItem to rebuild it around the new figure.
            set
            {
                base.GeomFigure = value;
                m_layoutItem = null;
            }
        }
        public Rectangle getBounds()
        {
            return this.DisplayBox;
        }
        /// <summary>
        /// Returns a detached DummyBoundedFigure snapshot of the current display box and margin,
        /// not a copy of this shape.
        /// </summary>
        public Object clone()
        {
            return new DummyBoundedFigure(this.DisplayBox, getMargin());
        }
        public void setBounds(Rectangle bounds)
        {
            this.DisplayBox = bounds;
        }
        public virtual Int32 getMargin()
        {
            return 0;
        }
//####################################################################
    }
}
