/*
 * Draws one inner member of a diagram node as a single text shape that is itself the name label.
 * It is the plain counterpart of ExtendedInnerMemberShape, with no stereotype label, icon or child
 * container. It takes its style from createStyle, using the parent's style as defaults. updateView
 * refreshes the text and the hyperlink, requirement and cut styling from the model entity, then
 * raises ViewChanged. Visibility, hiding and paint layer follow the parent element, and a cached
 * layout adapter lets the shape take part in layout as a bounded figure.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;


namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
	/// <summary>
	/// Summary description for InnerMemberShape.
	/// </summary>
	public class InnerMemberShape: TextShape, IDiagramNode, IBoundedFigure
	{
		/// <summary>
		/// Holds the value behind NameInplace; null when the constructor is asked for no default
		/// inplace.
		/// </summary>
		private IShapeInplace interactor;
		private Reference reference;
		private IDiagramElement parent;
		private bool selected = false;
		private LayoutItemAdapter adapter = null;
		

		private bool hidden = false;

		/// <summary>
		/// parent must not be null, because its Style is read here. The name inplace is given this
		/// shape as both owner and label, since the shape is its own text. createStyle is virtual
		/// and runs before any derived constructor body.
		/// </summary>
		public InnerMemberShape(Reference reference, IDiagramElement parent, bool addDefaultInplace) 
		{
			this.reference = reference;
			this.parent = parent;
			Style = createStyle();
			Style.setDefaultStyle(parent.Style, true);
			base.Connectable = false;			
			UserSize = false;
			if (addDefaultInplace) 
			{
				NameInplace = new ShapeInplace.NameShapeInplace(this, this);	
			}
		}
		
		public virtual IShapeInplace BaseShapeInplace
		{
			get
			{
				return NameInplace;
			}
		}

		/// <summary>
		/// Ignores the point: the whole shape is the name label, so every hit maps to the name
		/// inplace, which may be null.
		/// </summary>
		public virtual IShapeInplace getShapeInplace(Point p) 
		{
			return NameInplace;
		}

		protected virtual ShapeStyle createStyle() 
		{
			return StyleFactory.Instance.createInnerElementStyle();
		}

		public override void dispose()
		{
			base.dispose();
			parent = null;
			// With these cleared, members that read through reference or parent, such as
			// ElementEntity, Diagram and Id, must not be used after dispose.
			reference = null;
		}

		public virtual ICollection getPaintPredecessors() 
		{
			return EMPTY_COLLECTION;
		}

		public virtual int getPaintLayer() 
		{
			// Hands the parent's layer to the inherited overload, so the member's layer is derived
			// from its parent's.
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

		/// <summary>
		/// Adds the width of the widest active decorator to the text's preferred width, for example
		/// 12 for active decorators 10 and 12 wide; entries whose flag is false are skipped.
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

		public virtual StringCollection getLabelCollection() 
		{
			// Holds only the shape's own text, since there is no separate stereotype label.
			StringCollection result = new StringCollection();
			result.Add(Text);
			return result;
		}

		/// <summary>
		/// Same sequence as the extended member minus the stereotype step; with both a url and a
		/// requirement, the foreground ends green because the requirement step runs after the
		/// hyperlink step.
		/// </summary>
		public virtual void updateView() 
		{			
			setBackgroundColor();
			setForegroundColor();
			setNameLabelText();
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

		protected virtual void setNameLabelText() 
		{
			Text = getNameLabelText();
		}

		protected virtual void setHyperlinkStyle()
		{
			// A non-null NoHyperlinksToShow option skips this step and leaves any earlier
			// HYPERLINK state in place.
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
				// fixes INNERMEMBER_SELECTION; deselecting only cancels that state.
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
			// When the own flag is set, the parent's change does not alter visibility, so no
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
				
		public override AbstractFigure GeomFigure
		{
			get
			{
				return base.GeomFigure;
			}
			set
			{
				// Dropping the cached adapter makes the next LayoutItem read wrap the new figure
				// rather than the old one.
				base.GeomFigure = value;
				// reset the cache				
				adapter = null;
			}
		}

		public virtual bool IsBoundsPersistent
		{
			get
			{
				return false;
			}
		}

		protected IShapeInplace NameInplace 
		{
			get 
			{
				return interactor;
			}
			set 
			{
				interactor = value;
			}
		}

		public ILayoutItem LayoutItem
		{
			get
			{
				// Built lazily and kept until GeomFigure is replaced.
				if (adapter == null)
				{
					adapter = new LayoutItemAdapter(this, GeomFigure);
				}
				return adapter;
			}
		}
		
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

		public object clone()
		{
			// Returns a DummyBoundedFigure that holds only the display box and the margin, not a
			// copy of the shape.
			return new DummyBoundedFigure(DisplayBox, getMargin());
		}

		#endregion
	}
}
