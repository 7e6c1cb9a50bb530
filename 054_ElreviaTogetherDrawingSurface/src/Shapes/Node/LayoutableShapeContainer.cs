using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
using Elrevia.Together.DrawingSurface.ShapeLayout;


namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
	/// <summary>
	///	<p> 
	///	<code>LayoutableShapeContainer</code> is a reusable class.
	///	It can be a part of the bigger container, because a stack of such pair of (container+layout)
	///	could be handled by the another pair.
	///	</p>
	///	<p>
	///	<code>LayoutableShapeContainer</code> realizes some common methods, which cannot be calculated
	///	in private for reused class without <code>Layout</code>.
	/// </p>
	/// </summary>
	public abstract class LayoutableShapeContainer: ILayoutableShapeContainer
	{
        /// <summary>List of listeners of changing content.</summary>
        /// <directed>True</directed>
        /// <label>registered</label>
        /// <supplierCardinality>1</supplierCardinality>
        /// <clientCardinality>0..*</clientCardinality>
        private ContainerEventHandler containerChanged;
        
        /// <summary>parent container of this</summary>
        private ContainerNodeShape owner;
        
        /// <summary>
        ///	<p>
        ///	<code>shapeLayout</code> is a class, which makes all layout/resize stuff.
		/// </p>
        /// </summary>
        private IShapeLayout shapeLayout;

        #region fields

        /// <summary>
        ///	True if we can layout this container outside of parent shape bounds.
        /// </summary>
        public bool LayoutableOutsideOwnerBounds
        {
            get
            {
                return layoutableOutsideOwnerBounds;
            }
        }
        private bool layoutableOutsideOwnerBounds;

        /// <summary>
        /// True if we can layout this container externally.
        /// </summary>
        public bool LayoutableExternally
        {
            get
            {
                return layoutableExternally;
            }
        }
        private bool layoutableExternally;

        /// <summary>
        ///	True if we can layout children shapes of this container.
        /// </summary>
        public bool EnforceChildrenLayout
        {
            get
            {
                return enforceChildrenLayout;
            }
        }
        private bool enforceChildrenLayout;

        /// <summary>
        ///	True if we need virtual handling of container.
        /// </summary>
        public bool IsVirtualContainer
        {
            get
            {
                return isVirtual;
            }
        }
        private bool isVirtual;
        #endregion

        #region layout
        /// <value>layout</value>
        /// <link>aggregation</link>
        public IShapeLayout Layout
		{
			get
			{
				return shapeLayout;
			}
			set 
			{
				shapeLayout = value;
			}
		}
		#endregion
		
        /// <summary>
        ///	Proposes and blocks constructor with default argument <code>ContainerNodeShape</code>
        /// </summary>
		protected LayoutableShapeContainer(ContainerNodeShape owner)
		{
			this.owner = owner;
		}
		
        /// <summary>
        ///	<p>
        ///	Creates container with given Owner and with parent class called from subclass
        ///	</p>
        /// </summary>
        /// <param name="owner">Parent <code>ContainerNodeShape</code> instance</param>
        /// <param name="layout">layout</param>
		protected LayoutableShapeContainer(ContainerNodeShape owner, IShapeLayout layout) :this(owner)
		{
			this.shapeLayout = layout;
		}
		
        /// <copydoc cref="Elrevia.Together.DrawingSurface.Shapes.Node.LayoutableShapeContainer#LayoutableShapeContainer(ContainerNodeShape, IShapeLayout, bool, bool, bool)" />
		protected LayoutableShapeContainer(ContainerNodeShape owner, IShapeLayout layout, bool outsideOwner, bool externally)
			:this(owner, layout)
		{
			this.layoutableExternally = externally;
			this.layoutableOutsideOwnerBounds = outsideOwner;
		}
		
        /// <summary>
        ///	@see LayoutableShapeContainer
        ///
        ///	<p>
        ///	Standart constructor with just layout as a child component and without container nesting.
        ///	Layout this container not allowed outside owner's bounds and not allowed external
        ///	layout synchronization.
        ///	</p>
        ///	<p>
        ///	This mode is implemented for horisontal container and just container (halb implemented
        ///	into class).
        ///	For text container - nothing to be uses.
        ///	</p>
        ///</summary>
		protected LayoutableShapeContainer(ContainerNodeShape owner, IShapeLayout layout, bool outsideOwner, bool externally, bool enforceLayout)
			:this(owner, layout, outsideOwner, externally)
		{
			this.enforceChildrenLayout = enforceLayout;
		}
		
        /// <copydoc cref="Elrevia.Together.DrawingSurface.Shapes.Node.LayoutableShapeContainer#LayoutableShapeContainer(ContainerNodeShape, IShapeLayout, bool, bool, bool)" />
		/// <param name="isVirtual">Standart layout with container(s) needs non virtual constructor.</param>
		protected LayoutableShapeContainer(ContainerNodeShape owner, IShapeLayout layout, bool outsideOwner, bool externally, bool enforceLayout, bool isVirtual)
			:this(owner, layout, outsideOwner, externally, enforceLayout)
		{
			this.isVirtual = isVirtual;
		}

        /// <value><code>true</code> if container holds several levels of shapes.</value>
		public abstract bool IsMultiLevel
		{
			get;
		}

        /// <summary>Collection of <code>IShape</code> instances.</summary>
		public abstract ICollection Shapes {get;}

        /// <param name="shape">The shape for querying in container.</param>
        /// <returns>true if shape is in container.</returns>
		public abstract bool containsShape(IShape shape);
		
        /// <returns>Index of shape. -1 if shape does not exists in container.</returns>
		public abstract int getIndexOf(IShape shape);
		
        /// <returns>The shape with specified index.</returns>
		public abstract IShape getShapeAt(int index);
		
        /// <value><code>true</code> in case of empty container.</value>
		public abstract bool IsEmpty
		{
			get;
		}
		
        /// <value>Count of shapes are hold by <code>this</code> container.</value>
		public abstract int ShapeCount
		{
			get;
		}
		
        /// <param name="comparer">Comparer of two shapes.</param>
		public abstract void sort(IComparer comparer);
		
        /// <param name="shape">shape to be moved to back</param>
		public abstract void moveToBack(IShape shape);
		
        /// <param name="shape">shape to be moved to front</param>
		public abstract void moveToFront(IShape shape);
		
		
        /// <summary>
        ///Every container can hold some child structure. This is primitive and must work very 
        ///fast. All validations and notifications are done anywhere else. Also <b>this</b> can be
        ///encapsulated inside another structure. <code>myOwner</code> just shows the owner of
        ///<b>this</b>.
        ///</summary>
        /// <param name="shape">Shape to be added.
        /// </param>
        /// <param name="constraints">The constraints for that new shape.
        /// </param>
		protected abstract void doAdd(IShape shape, object constraints);
		
        /// <summary>
        ///Every container can hold some child structure. This is primitive and must work very 
        ///fast. All validations and notifications are done anywhere else. Also <b>this</b> can be
        ///encapsulated inside another structure. <code>myOwner</code> just shows the owner of
        ///<b>this</b>.
        ///</summary>
        /// <param name="shape">Shape to be removed.
        /// </param>
		/// <returns>true on success</returns>
		protected abstract bool doRemove(IShape shape);


        /// <summary>Parent <code>ContainerNodeShape</code> instance.</summary>
		protected IContainerShape Owner
		{
			get
			{
				return owner;
			}
		}


        /// <summary>Adds listener of container changing.</summary>
		public event ContainerEventHandler ContainerChanged 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
				{
				// The accessors are synchronized on the instance, but add and remove read the
				// delegate without that lock.
				containerChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
				{
				containerChanged -= value;
			}
		}
		
        public void add(IShape shape, object constraints) 
		{
			// Events are unlocked before insertion, so changes fired by the shape after it is
			// added reach listeners.
			shape.EventsLocked = false;
			doAdd(shape, constraints);
			// The added event fires after doAdd, so handlers already see the shape inside the
			// container and a non-empty IsEmpty.
			if (containerChanged != null)
			{
				containerChanged(ContainerEventType.SHAPE_ADDED, this, shape);
			}
		}

        public void add(IShape shape) 
		{
			add(shape, null);
		}

        public bool remove(IShape shape)
		{
			bool result = false;

			if (containerChanged != null)
			{
                // The before-removal event is fired even if doRemove then fails and returns false.
                containerChanged(ContainerEventType.BEFORE_SHAPE_REMOVED, this, shape);
			}

			// Assignment inside the condition: the removed event and the parent change fire only
			// on success.
			if (result = doRemove(shape))
			{
				if (containerChanged != null)
				{
					containerChanged(ContainerEventType.SHAPE_REMOVED, this, shape);
				}

				// The shape is notified after the container's listeners, so they run while the
				// shape still reports its old parent state.
				shape.changed(EventCategory.REMOVED);
			}
	
			return result;
 		}
 		
        /// <summary>
        ///	<p>
        ///	If <code>Layout</code> not null -
        ///	<code>Layout.layout(this)</code>
        ///</p>
		/// </summary>
		public virtual void layout()
		{
			// Without a layout, layout() does nothing and every layout size is Size.Empty.
			if (Layout != null)
				Layout.layout(this);
		}


        /// <summary>Delegates <code>size</code> to preferred</summary>
		public virtual Size getPreferredLayoutSize(Size size)
		{
			if(Layout != null)
				return Layout.getPreferredLayoutSize(this, size);
			return Size.Empty;
		}

        /// <summary>Delegates <code>size</code> to minimum</summary>
		public virtual Size getMinimumLayoutSize(Size size)
		{
			if(Layout != null)
				return Layout.getMinimumLayoutSize(this, size);
			return Size.Empty;
		}
		
        /// <summary>Delegates <code>size</code> to maximum</summary>
		public virtual Size getMaximumLayoutSize(Size size)
		{
			if(Layout != null)
				return Layout.getMaximumLayoutSize(this, size);
			return Size.Empty;
		}
		
        /// <summary>Calls <code>Owner.getVisibleBounds(this)</code>.</summary>
		public virtual Rectangle getVisibleBounds()
		{
			// Visible bounds come from the owner, so shapes such as ExpandableShape can subtract
			// their header.
			return Owner.getVisibleBounds(this);
		}
		
		public virtual Rectangle getBounds()
		{
			return Owner.getBounds(this);
		}

        /// <summary>Insets of container</summary>
		public Insets Insets
		{
			get
			{
				return insets;
			}
			set
			{
				insets = value;
			}
		}
		private Insets insets = Insets.Empty;
	}
}
