/*
 * Draws one inner member of a diagram node as a small container that holds, in order, an optional
 * stereotype label and a name label, with an optional icon painted at its left edge. The
 * constructor builds the labels and takes its style from createStyle, using the parent's style as
 * defaults. It then creates the container and subscribes to its changes before arranging the
 * labels, so each label passes through the style setter when it is added. updateView reads the
 * name, stereotype, hyperlink, requirement and cut state from the model entity behind the
 * reference, then raises ViewChanged. Visibility, hiding and paint layer follow the parent
 * element, and the shape also serves as a bounded figure for layout.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
	/// <summary>
	/// Summary description for ExtendedInnerMemberShape.
	/// </summary>
	public class ExtendedInnerMemberShape: ContainerNodeShape, IDiagramNode, IBoundedFigure
	{
		/// <summary>
		/// Model reference the shape shows; ElementEntity, Id and the metaclass are all read
		/// through it.
		/// </summary>
		private Reference reference;
		private IDiagramElement parent;
		private bool selected = false;
		private LayoutItemAdapter adapter = null;
		private IShapeInplace nameInplace;
		private IShapeInplace stereotypeInplace;
		private Bitmap displayIcon;
		/// <summary>
		/// Passed to InplaceUtils when the stereotype text is built; the three-argument constructor
		/// leaves it null.
		/// </summary>
		private IPropertyValueConverter converter;
		private TextShape nameLabelShape;
		private TextShape stereotypeShape;
		/// <summary>
		/// Fixed at construction; when false, the stereotype shape and its inplace editor are never
		/// created and stay null.
		/// </summary>
		private bool showStereotype = true;
		/// <summary>
		/// The shape's own hidden flag; the Hidden property also reports true while the parent is
		/// hidden.
		/// </summary>
		private bool hidden = false;

		/// <summary>
		/// Builds a member with no converter and no stereotype label.
		/// </summary>
		public ExtendedInnerMemberShape(Reference reference, IDiagramElement parent, bool addDefaultInplace) : this(reference, parent, null, addDefaultInplace, false)
		{
		}

		/// <summary>
		/// parent must not be null, because its Style is read here. createStyle,
		/// createDefaultShapeContainer and arrangeShapes are virtual and called from this
		/// constructor, so their overrides run before a derived class's constructor body has set
		/// its own fields.
		/// </summary>
		public ExtendedInnerMemberShape(Reference reference, IDiagramElement parent, IPropertyValueConverter converter, bool addDefaultInplace, bool showStereotype) 
		{
			this.showStereotype = showStereotype;
			this.converter = converter;
			NameLabelShape = new TextShape();
			NameLabelShape.Alignment = TextShape.LEFT_ALIGNMENT;
			NameLabelShape.Style = StyleFactory.Instance.createInnerElementStyle();
			if (addDefaultInplace) 
			{
				NameInplace = new ShapeInplace.NameShapeInplace(this, NameLabelShape);	
			}
			if (ShowStereotype) 
			{
				StereotypeShape = new TextShape();
				StereotypeShape.Style = StyleFactory.Instance.createStereotypeStyle();
				StereotypeShape.Alignment = TextShape.LEFT_ALIGNMENT;
				StereotypeInplace = new MultiPropertyShapeInplace(this, StereotypeShape, "TextField", "@stereotype");
			}
			this.reference = reference;
			this.parent = parent;
			Style = createStyle();
			Style.setDefaultStyle(parent.Style, true);
			DefaultContainer = createDefaultShapeContainer();
			// The subscription must come before arrangeShapes: each label added there raises
			// SHAPE_ADDED and is then styled by StyleSetter, and a label added earlier would miss
			// that step.
			DefaultContainer.ContainerChanged += new ContainerEventHandler(OnDefaultContainerChanged);
			base.Connectable = false;			
			UserSize = false;
			arrangeShapes();
		}
		
		public virtual IShapeInplace BaseShapeInplace
		{
			get
			{
				return NameInplace;
			}
		}

		/// <summary>
		/// Hit-tests with a tolerance of 8, checking the name label first, so where both labels
		/// contain the point the name editor wins; returns null when neither label contains it.
		/// </summary>
		public virtual IShapeInplace getShapeInplace(Point p) 
		{
			if (NameLabelShape.containsPoint(p.X, p.Y, 8)) 
			{
				return NameInplace;
			}
			else if (StereotypeShape != null && StereotypeShape.containsPoint(p.X, p.Y, 8)) 
			{
				return StereotypeInplace;
			}
			return null;
		}

		protected virtual ShapeStyle createStyle() 
		{
			return StyleFactory.Instance.createInnerElementStyle();
		}

		public override void dispose()
		{
			base.dispose();
			// With these cleared, members that read through reference or parent, such as
			// ElementEntity, Diagram and Id, must not be used after dispose.
			parent = null;
			reference = null;
		}
		
		/// <summary>
		/// Adds the stereotype label before the name label, which fixes their order in the stack
		/// layout.
		/// </summary>
		protected virtual void arrangeShapes()
		{
			if (ShowStereotype) 
			{
				DefaultContainer.add(StereotypeShape);
			}
			DefaultContainer.add(NameLabelShape);
		}

		/// <summary>
		/// An icon sets the container's non-zero inset to the icon width plus one, for example 17
		/// for a 16-pixel-wide icon, leaving room for the icon that paintBackground draws at the
		/// box's left edge; null resets every inset to zero.
		/// </summary>
		public Bitmap DisplayIcon
		{
			get
			{
				return displayIcon;
			}
			set
			{
				displayIcon = value;
				if (displayIcon != null) 
				{
					DefaultContainer.Insets = new Insets(0, displayIcon.Width + 1, 0, 0);
				} 
				else 
				{
					DefaultContainer.Insets = new Insets(0, 0, 0, 0);
					
				}
			}
		}

		/// <summary>
		/// Raises the minimum height to the icon height so the icon fits: a 16-pixel icon over a
		/// 12-high minimum gives 16.
		/// </summary>
		public override Size getMinimumSize(Size size)
		{			
			Size result = base.getMinimumSize(size);
			if (DisplayIcon != null && DisplayIcon.Height > result.Height){
				result.Height = DisplayIcon.Height;
			}
			return result;
		}
		
		protected override void paintBackground(IDrawingGraphics g) 
		{
			base.paintBackground(g);
			// Nothing is drawn when the shape is transparent. The icon is centred vertically: a
			// 20-high box and a 16-high icon place it 2 below the top.
			if (!Transparent && DisplayIcon != null)
			{
				g.DrawImage(DisplayIcon, DisplayBox.Left, DisplayBox.Top + (DisplayBox.Height - DisplayIcon.Height) / 2);
			}
		}
        
		public virtual ICollection getPaintPredecessors() 
		{
			return EMPTY_COLLECTION;
		}

		/// <summary>
		/// Hands the parent's layer to the inherited overload, so the member's layer is derived
		/// from its parent's.
		/// </summary>
		public virtual int getPaintLayer() 
		{
			return getPaintLayer(Parent.getPaintLayer());
		}

		public string ShapeView
		{
			get
			{
				return "Inner";
			}
		}

		public virtual string ShapePosition
		{
			get
			{
				return "RelativeToContainer";
			}
		}

		#region preferred size handling
		
		
		protected virtual ILayoutableShapeContainer createDefaultShapeContainer() 
		{
			return new SimpleLayoutableShapeContainer(this, new StackLayout());
		}	
		
		/// <summary>
		/// Only SHAPE_ADDED is handled; every other event type is ignored.
		/// </summary>
		protected void OnDefaultContainerChanged(ContainerEventType type, IShapeContainer container, IShape shape) 
		{
			switch (type) 
			{
				case ContainerEventType.SHAPE_ADDED : shape.traverse(StyleSetter.Instance, this, true); break;
			}
		}

		/// <summary>
		/// Widens the base preferred size by the widest active decorator, not by the sum of their
		/// widths: active decorators 10 and 12 wide add 12. Decorators maps each decorator to a
		/// flag, and only entries flagged true count.
		/// </summary>
		protected override Size getOptimizedPreferredSize(Size size) 
		{
			Size result = base.getOptimizedPreferredSize(size);

			int decoratorMaxWidth = 0;
				
			if (Decorators != null)
			{
				IDictionaryEnumerator decoratorsEnumerator = Decorators.GetEnumerator();
									
				while (decoratorsEnumerator.MoveNext())
				{
					if ((bool) decoratorsEnumerator.Value)
					{
						decoratorMaxWidth = Math.Max(decoratorMaxWidth, ((IShapeDecorator) decoratorsEnumerator.Key).getBounds(this).Width);								
					}
				}
			}
			result.Width += decoratorMaxWidth;
			return result;
		}

		#endregion

		#region IDiagramNode Members

		public INodeShape NodeShape
		{
			get
			{
				return this;
			}
		}

		public Reference ElementReference
		{
			get
			{
				return reference;
			}
		}

		public Entity ElementEntity
		{
			get
			{
				return reference.getEntity();
			}
		}

		public string getMetaclass()
		{
			return reference.getEntity().getUniqueName().getMetaclass();
		}

		public string getRegistrationClass()
		{
			// Stays null when the reference resolves to no entity.
			string result = null;
			Entity entity = reference.getEntity();
			if (entity != null) 
			{
				result = entity.getPropertyValue("$registrationClass");
			}
			return result;
		}

		public int Id
		{
			get
			{
				return reference.getUniqueName().getID();
			}
		}

		#endregion

		#region IDiagramElement Members

		public IDiagramElement Parent
		{
			get
			{
				return parent;
			}
		}

		public IDiagramDrawing Diagram
		{
			get { return parent.Diagram; }
		}

		public virtual IDiagramElementContainerSet ElementContainer
		{
			get { return null; }
		}

		public virtual void setContainerOrdered(IDiagramElement oneOfContainedElements, bool value)
		{
		}

		public virtual Point getChildOffset(Reference child)
		{
			return Point.Empty;
		}

		public override bool IsTraversable
		{
		    get { return false; }
		}

		#endregion

		#region view handling

		public event ElementViewChangedHandler ViewChanged;

		/// <summary>
		/// The name text comes first and, when stereotypes are shown, the stereotype text second.
		/// </summary>
		public virtual StringCollection getLabelCollection() 
		{
			StringCollection result = new StringCollection();
			result.Add(NameLabelShape.Text);
			if (ShowStereotype) 
			{
				result.Add(StereotypeShape.Text);
			}
			return result;
		}

		/// <summary>
		/// Step order matters: both the hyperlink step and the requirement step set the foreground
		/// colour, so an element with both a url and a requirement ends up green, with both states
		/// fixed. doSpecificUpdate gives subclasses a hook that runs before ViewChanged is raised.
		/// </summary>
		public virtual void updateView() 
		{			
			setBackgroundColor();
			setForegroundColor();
			setNameLabelText();
			if (ShowStereotype) 
			{
			    setStereotypeLabelText();
			}
			setHyperlinkStyle();
			setRequirementStyle();
			setCutView();
			doSpecificUpdate();
			fireViewChanged();
		}

		protected virtual void doSpecificUpdate() 
		{
		}

		protected void fireViewChanged()
		{
			if (ViewChanged != null)
			{
				ViewChanged(this);
			}
		}

		protected virtual void setBackgroundColor() 
		{
		}

		protected virtual void setForegroundColor() 
		{
		}

		protected virtual string getNameLabelText() 
		{			
			return ElementEntity.getPropertyValue("$name");
		}

		/// <summary>
		/// Wraps a non-empty value in double angle brackets, so entity becomes
		/// &lt;&lt;entity&gt;&gt;, while an empty value stays empty instead of showing
		/// &lt;&lt;&gt;&gt;. StereotypeShape is null unless ShowStereotype is true, so call this
		/// only then, as updateView does.
		/// </summary>
		protected virtual string setStereotypeLabelText() 
		{
			StringBuilder buf = new StringBuilder(InplaceUtils.getMultiPropertyValue(ElementEntity, "@stereotype", converter));
			if (buf.Length > 0) 
			{
				buf.Append(">>");
			    buf.Insert(0, "<<");
			}
			StereotypeShape.Text = buf.ToString();
			return buf.ToString();
		}

		protected virtual void setNameLabelText() 
		{
			NameLabelShape.Text = getNameLabelText();
		}

		protected virtual void setHyperlinkStyle()
		{
			// A non-null NoHyperlinksToShow option on the diagram skips this step, so any
			// HYPERLINK state set earlier is left as it was.
			if (Diagram.getOption("NoHyperlinksToShow") != null)
				return;

			string url = ElementEntity.getPropertyValue("@url");
			// A url made only of whitespace counts as none and cancels the HYPERLINK state.
			if (url != null && url.Trim().Length > 0)
			{
				Style.ForegroundColor = Color.Blue;
				// In case style has already been fixed, fix with the new state
				Style.fixState(StyleStates.HYPERLINK, StyleStates.INNERMEMBER_SELECTION);
			}
			else
			{
				Style.cancelState(StyleStates.HYPERLINK);
			}
		}

		protected virtual void setRequirementStyle()
		{
			string req = ElementEntity.getPropertyValue("@__req");
			// A blank or missing requirement value cancels the REQUIREMENT state.
			if (req != null && req.Trim().Length > 0)
			{
				Style.ForegroundColor = Color.Green;
				// In case style has already been fixed, fix with the new state
				Style.fixState(StyleStates.REQUIREMENT, StyleStates.INNERMEMBER_SELECTION);
			}
			else
			{
				Style.cancelState(StyleStates.REQUIREMENT);
			}
		}

		protected virtual void setCutView()
		{
            // A cut element is drawn at 0.4 opacity with the CUT state fixed.
            if (ElementReference.IsCut())
			{
				Style.Opacity = 0.4f;
				Style.fixState(StyleStates.CUT);
			}
			else
			{
				Style.cancelState(StyleStates.CUT);
			}
		}

		#endregion

		#region ITogetherShape Members

		public virtual bool Shortcut
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public virtual bool Locked
		{
			get
			{
				return false;	
			}
			set
			{
			}
		}

		public virtual void pointTouched(Point p, bool ctrl)
		{
		}

		public virtual bool Selected
		{
			get
			{
				return selected;
			}
			set 
			{
				// Only a real change has any effect. Selecting paints white on cornflower blue and
				// fixes INNERMEMBER_SELECTION, the state the hyperlink and requirement steps also
				// name when they fix theirs; deselecting only cancels that state.
				if (selected != value) 
				{
					selected = value;
					if (selected) 
					{
						Style.BackgroundColor = Color.CornflowerBlue;
						Style.ForegroundColor = Color.White;
						Style.fixState(StyleStates.INNERMEMBER_SELECTION);
					}
					else 
					{
						Style.cancelState(StyleStates.INNERMEMBER_SELECTION);
					}				
				}
			}
		}

		public virtual bool Selectable
		{
			get 
			{
				return true;	
			}
		}

		public override bool Visible 
		{
			get 
			{
				// Requires the base shape and the parent to be visible and this shape not to be
				// hidden, where Hidden already includes the parent's flag.
				return base.Visible && Parent.Visible && !Hidden;
			}
		}

		public virtual bool Hidden 
		{
			get 
			{
				return hidden || Parent.Hidden;
			}
			set 
			{
				// Only a change of the shape's own flag acts: hiding and showing report different
				// event categories, and changed() follows either one.
				if (value != hidden) 
				{
					hidden = value;
					if (hidden) 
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

		public virtual void parentHiddenChanged(bool hidden) 
		{
			// When the own flag is set, the shape stays hidden whatever the parent does, so no
			// event is sent.
			if (this.hidden) 
			{
				return;
			}
			// Here the parent's change does alter visibility, so an event category is reported
			// that differs from the ones the Hidden setter uses.
			if (hidden) 
			{
				updateEventCategory(131072);
			} 
			else 
			{
				updateEventCategory(65536);
			}
			changed();
		}

		#endregion
		
		public virtual bool IsBoundsPersistent
		{
			get 
			{
				return false;
			}
		}

		#region Shape Ref Property Handling

		protected TextShape NameLabelShape
		{
			get 
			{
				return nameLabelShape;
			}
			set 
			{
				nameLabelShape = value;
			}
		}

		protected TextShape StereotypeShape
		{
			get 
			{
				return stereotypeShape;
			}
			set 
			{
				stereotypeShape = value;
			}
		}

		protected bool ShowStereotype
		{
			get 
			{
				return showStereotype;
			}
		}

		#endregion

		protected IShapeInplace NameInplace 
		{
			get 
			{
				return nameInplace;
			}
			set 
			{
				nameInplace = value;
			}
		}

		protected IShapeInplace StereotypeInplace 
		{
			get 
			{
				return stereotypeInplace;
			}
			set 
			{
				stereotypeInplace = value;
			}
		}

		#region ILayoutItem Members

		/// <summary>
		/// Created on first access around the GeomFigure current at that moment, then reused.
		/// </summary>
		public ILayoutItem LayoutItem
		{
			get
			{
				if (adapter == null)
				{
					adapter = new LayoutItemAdapter(this, GeomFigure);
				}
				return adapter;
			}
		}
		
		#endregion

		#region IBoundedFigure Members

		public Rectangle getBounds()
		{
			return DisplayBox;
		}

		public void setBounds(Rectangle bounds)
		{
			DisplayBox = bounds;
		}

		public virtual int getMargin()
		{
			return 0;
		}

		/// <summary>
		/// Returns a DummyBoundedFigure that holds only the display box and the margin, not a copy
		/// of the shape.
		/// </summary>
		public object clone()
		{
			return new DummyBoundedFigure(DisplayBox, getMargin());
		}

		#endregion
		
	}
}
