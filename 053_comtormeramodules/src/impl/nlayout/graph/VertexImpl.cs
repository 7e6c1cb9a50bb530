/*
 * A layout-graph vertex keeps its id, position, size, optional area shape and constraints in one
 * descriptor object, and every accessor reads or writes that descriptor. Info snapshots, copies
 * and scans move state between vertices by reading one descriptor into another with readFrom.
 * readFrom copies the values into the target and reads the constraints into the target's own
 * constraint set. Translation moves the position and, for a compound vertex, transforms the area
 * with an affine transform obtained from the layout service manager.
 */
namespace com.tormera.modules.impl.nlayout.graph
{
	using com.ms.vjsharp.cor;
	using System;
	
	/// <summary>
	/// Graph node with a position, a size, an optional area shape (a compound vertex) and its
	/// constraints, all held in the descriptor.
	/// </summary>
	[JavaInterfaces("1;com/tormera/modules/nlayout/graph/Vertex;")]
	public class VertexImpl : GraphElementImpl, com.tormera.modules.nlayout.graph.Vertex
	{
		/// <summary>
		/// Size given to a vertex whose size is not valid.
		/// </summary>
		public static readonly java.awt.Dimension DEFAULT_SIZE = new java.awt.Dimension(100, 50);
		
		/// <summary>
		/// This field is the only store of the vertex's state, and getId and every geometry call go
		/// through it, so replacing it replaces the id as well.
		/// </summary>
		[JavaFlags(4)]
		public com.tormera.modules.nlayout.graph.Vertex.Descriptor myDescriptor;
		
		/// <summary>
		/// Creates a vertex with a null id at (0, 0) and with size 0x0.
		/// </summary>
		public VertexImpl() : this(null)
		{
		}
		
		public VertexImpl(com.tormera.modules.nlayout.identification.GraphElementId id) : this(id, new java.awt.Point(0, 0), new java.awt.Dimension(0, 0))
		{
		}
		
		public VertexImpl(com.tormera.modules.nlayout.identification.GraphElementId id, java.awt.Point position, java.awt.Dimension size)
		{
			// The descriptor creates its own default constraints first. A null point or size given
			// afterwards is ignored and leaves position or size at 0.
			myDescriptor = new DescriptorImpl(id);
			myDescriptor.setPosition(position);
			myDescriptor.setSize(size);
		}
		
		public virtual com.tormera.modules.nlayout.graph.Vertex.Descriptor getDescriptor()
		{
			return myDescriptor;
		}
		
		public override com.tormera.modules.nlayout.identification.GraphElementId getId()
		{
			return myDescriptor.getId();
		}
		
		/// <summary>
		/// Fills and returns the given Dimension so that callers can reuse one object, and a null
		/// storage gets a new one. Two callers that pass the same object share the result.
		/// </summary>
		public virtual java.awt.Dimension getSizeTo(java.awt.Dimension sizeStorage)
		{
			if (sizeStorage == null) sizeStorage = new java.awt.Dimension();
			sizeStorage.width = myDescriptor.getWidth();
			sizeStorage.height = myDescriptor.getHeight();
			return sizeStorage;
		}
		
		public virtual java.awt.Point getPositionTo(java.awt.Point positionStorage)
		{
			if (positionStorage == null) positionStorage = new java.awt.Point();
			positionStorage.x = myDescriptor.getX();
			positionStorage.y = myDescriptor.getY();
			return positionStorage;
		}
		
		public virtual void  resize(int newWidth, int newHeight)
		{
			myDescriptor.setSize(newWidth, newHeight);
		}
		
		/// <summary>
		/// The bounds are the box at the vertex's position with its width and height; a compound
		/// vertex's area plays no part here.
		/// </summary>
		public override java.awt.Rectangle getBoundsTo(java.awt.Rectangle storage)
		{
			if (storage == null) storage = new java.awt.Rectangle();
			storage.setBounds(myDescriptor.getX(), myDescriptor.getY(), myDescriptor.getWidth(), myDescriptor.getHeight());
			return storage;
		}
		
		public override void  applyParallelTranslation(int shiftX, int shiftY)
		{
			applyParallelTranslation(myDescriptor, shiftX, shiftY);
		}
		
		/// <summary>
		/// Moves the position and, for a compound vertex, the area by the same amount.
		/// </summary>
		public static void  applyParallelTranslation(com.tormera.modules.nlayout.graph.Vertex.Descriptor descriptor, int shiftX, int shiftY)
		{
			// For example, position (10, 20) shifted by (5, -3) becomes (15, 17).
			descriptor.setPosition(descriptor.getX() + shiftX, descriptor.getY() + shiftY);
			if (descriptor.isCompound())
			{
				// A compound vertex needs a service manager that provides an
				// AffineTransform.Creator implementation, and a new transform is made on every
				// call.
				com.tormera.modules.nlayout.graph.AffineTransform shift = ((com.tormera.modules.nlayout.graph.AffineTransform.Creator) com.tormera.modules.nlayout.LayoutAccess.getServiceManager().getImplementation(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.graph.AffineTransform.Creator)))).createAffineTransform();
				shift.setToTranslation(shiftX, shiftY);
				// The result of transform is not assigned, so the area is changed through the
				// Shape object itself.
				descriptor.getArea().transform(shift);
			}
		}
		
		public override com.tormera.modules.nlayout.graph.GraphElement.Info getInfo()
		{
			// The snapshot takes the same id, then the descriptor values, then the parent's id,
			// which is null for a vertex with no parent. Both validity flags stay true.
			InfoImpl info = new InfoImpl(getId());
			info.readFrom(myDescriptor);
			info.setParentId(myParent != null ? myParent.getId() : null);
			return info;
		}
		
		/// <summary>
		/// Copies the descriptor (with copied constraints), the parent and the data reference.
		/// </summary>
		public override com.tormera.modules.nlayout.graph.GraphElement getCopy()
		{
			// The copy starts with its own default constraints, which readFrom then fills from
			// this vertex's constraints. The area is the same Shape object in both, because
			// setArea keeps the reference it is given.
			VertexImpl copy = new VertexImpl(getId());
			copy.getDescriptor().readFrom(myDescriptor);
			// The parent and the data are shared by reference, not duplicated.
			copy.setParent(myParent);
			copy.setData(getData());
			return copy;
		}
		
		public override void  scan(com.tormera.modules.nlayout.graph.GraphElement elementToScan)
		{
			// A null or non-vertex element is ignored, and this vertex stays unchanged.
			if (elementToScan == null || !(elementToScan is com.tormera.modules.nlayout.graph.Vertex))
			{
				return ;
			}
			// Takes the other vertex's id, geometry, area, constraints and data, but keeps this
			// vertex's parent.
			myDescriptor.readFrom(((com.tormera.modules.nlayout.graph.Vertex) elementToScan).getDescriptor());
			setData(elementToScan.getData());
		}
		
		public override void  scanCoordinates(com.tormera.modules.nlayout.graph.GraphElement elementToScan)
		{
			if (elementToScan == null || !(elementToScan is com.tormera.modules.nlayout.graph.Vertex))
			{
				return ;
			}
			com.tormera.modules.nlayout.graph.Vertex.Descriptor d = ((com.tormera.modules.nlayout.graph.Vertex) elementToScan).getDescriptor();
			myDescriptor.setPosition(d.getX(), d.getY());
			myDescriptor.setSize(d.getWidth(), d.getHeight());
			// Only position, size and area are taken; the id, constraints and data stay as they
			// were.
			myDescriptor.setArea(d.getArea());
		}
		
		public virtual void  paint(GraphicsUtil.Graphics g)
		{
			paint(g, 1.0f, 1.0f, true, null);
		}
		
		/// <summary>
		/// Draws the vertex box, scaled by the proportions and moved by the offset, with its id.
		/// </summary>
		public virtual void  paint(GraphicsUtil.Graphics g, float xProportion, float yProportion, bool withText, java.awt.Point offset)
		{
			if (g == null)
			{
				return ;
			}
			int dx = offset != null ? offset.x : 0;
			int dy = offset != null ? offset.y : 0;
			// Scaling applies to the model coordinates before the offset is added, so the offset
			// is in screen units. For example, x = 100 with xProportion 0.5 and an offset x of 10
			// is drawn at 60.
			int x = com.ms.vjsharp.util.Utilities.floatToInt(myDescriptor.getX() * xProportion) + dx;
			int y = com.ms.vjsharp.util.Utilities.floatToInt(myDescriptor.getY() * yProportion) + dy;
			g.drawRect(x, y, com.ms.vjsharp.util.Utilities.floatToInt(myDescriptor.getWidth() * xProportion), com.ms.vjsharp.util.Utilities.floatToInt(myDescriptor.getHeight() * yProportion));
			if (withText)
			{
				// The id label starts 2 to the right of and 12 below the box's top-left corner.
				g.drawString("" + getId(), x + 2, y + 12);
			}
		}
		
		public override System.String ToString()
		{
			return new java.lang.StringBuffer().append("id=").append((object) getId()).append("; ").append(base.ToString()).append("; ").append((object) myDescriptor).ToString();
		}
		
		/// <summary>
		/// Vertex constraint flags and the four float constraints, reset to the defaults that
		/// Vertex.Constraints names.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/tormera/modules/nlayout/graph/Vertex+Constraints;")]
		public class ConstraintsImpl : impl.nlayout.util.ConstraintSetImpl, com.tormera.modules.nlayout.graph.Vertex.Constraints
		{
			public ConstraintsImpl()
			{
				// There are four float slots, indexed by the Vertex.Constraints index constants.
				// resetDefault writes into this array, so the array must be created before it is
				// called.
				myFloatConstraints = new float[4];
				resetDefault();
			}
			
			public override com.tormera.modules.nlayout.util.ConstraintSet getCopy()
			{
				// The copy starts at the defaults and then reads in this set's values.
				com.tormera.modules.nlayout.graph.Vertex.Constraints cc = new ConstraintsImpl();
				cc.readFrom(this);
				return cc;
			}
			
			public override void  resetDefault()
			{
				// Sets the boolean constraints to 0 and puts each float constraint back to its
				// named default.
				myBoolConstraints = 0;
				myFloatConstraints[com.tormera.modules.nlayout.graph.Vertex.Constraints.PARENT_ATTACH_SIDE] = com.tormera.modules.nlayout.graph.Vertex.Constraints.DEAFULT_PARENT_ATTACH_SIDE;
				myFloatConstraints[com.tormera.modules.nlayout.graph.Vertex.Constraints.SIDE_RELATIVE_ALIGN] = com.tormera.modules.nlayout.graph.Vertex.Constraints.DEAFAULT_SIDE_RELATIVE_ALIGN;
				myFloatConstraints[com.tormera.modules.nlayout.graph.Vertex.Constraints.SIDE_WEIGHT] = com.tormera.modules.nlayout.graph.Vertex.Constraints.DEAFAULT_SIDE_WEIGHT;
				myFloatConstraints[com.tormera.modules.nlayout.graph.Vertex.Constraints.POSITION_PRESCRIPTION] = com.tormera.modules.nlayout.graph.Vertex.Constraints.DEFAULT_POSITION_PRESCRIPTION;
			}
		}
		
		/// <summary>
		/// Position, size, area and constraints of a vertex. Null constraints are replaced by a
		/// default set.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/tormera/modules/nlayout/graph/Vertex+Descriptor;")]
		public class DescriptorImpl : GraphElementImpl.DescriptorImpl, com.tormera.modules.nlayout.graph.Vertex.Descriptor
		{
			[JavaFlags(4)]
			public int myX;
			[JavaFlags(4)]
			public int myY;
			[JavaFlags(4)]
			public int myWidth;
			[JavaFlags(4)]
			public int myHeight;
			[JavaFlags(4)]
			public com.tormera.modules.nlayout.graph.Shape myArea;
			[JavaFlags(4)]
			public com.tormera.modules.nlayout.graph.Vertex.Constraints myConstraints;
			
			public DescriptorImpl(com.tormera.modules.nlayout.identification.GraphElementId id) : base(id)
			{
				// A new descriptor always has a constraint set, so getConstraints does not return
				// null unless the public field is set directly.
				myConstraints = new ConstraintsImpl();
			}
			
			public virtual void  setPosition(java.awt.Point position)
			{
				// A null point is ignored and the current position is kept; setSize treats a null
				// Dimension the same way.
				if (position != null)
				{
					setPosition(position.x, position.y);
				}
			}
			
			public virtual void  setPosition(int x, int y)
			{
				myX = x;
				myY = y;
			}
			
			public virtual int getX()
			{
				return myX;
			}
			
			public virtual void  setX(int x)
			{
				myX = x;
			}
			
			public virtual int getY()
			{
				return myY;
			}
			
			public virtual void  setY(int y)
			{
				myY = y;
			}
			
			public virtual void  setSize(java.awt.Dimension size)
			{
				if (size != null)
				{
					setSize(size.width, size.height);
				}
			}
			
			public virtual void  setSize(int width, int height)
			{
				myWidth = width;
				myHeight = height;
			}
			
			public virtual int getWidth()
			{
				return myWidth;
			}
			
			public virtual void  setWidth(int width)
			{
				myWidth = width;
			}
			
			public virtual int getHeight()
			{
				return myHeight;
			}
			
			public virtual void  setHeight(int height)
			{
				myHeight = height;
			}
			
			public virtual void  setArea(com.tormera.modules.nlayout.graph.Shape shape)
			{
				myArea = shape;
			}
			
			public virtual com.tormera.modules.nlayout.graph.Shape getArea()
			{
				return myArea;
			}
			
			/// <summary>
			/// A vertex with an area shape is compound: its outline is the area, not the box.
			/// </summary>
			public virtual bool isCompound()
			{
				return myArea != null;
			}
			
			public virtual com.tormera.modules.nlayout.graph.Vertex.Constraints getConstraints()
			{
				return myConstraints;
			}
			
			public virtual void  setConstraints(com.tormera.modules.nlayout.graph.Vertex.Constraints constraints)
			{
				// Null is replaced by a fresh default set, so clearing the constraints resets them
				// rather than removing them.
				myConstraints = constraints == null ? new ConstraintsImpl() : constraints;
			}
			
			public override void  readFrom(com.tormera.modules.nlayout.graph.GraphElement.Descriptor descriptor)
			{
				// Descriptors of other element kinds are ignored. The cast selects the vertex
				// overload below, so this method does not call itself.
				if (descriptor is com.tormera.modules.nlayout.graph.Vertex.Descriptor)
				{
					readFrom((com.tormera.modules.nlayout.graph.Vertex.Descriptor) descriptor);
				}
			}
			
			/// <summary>
			/// Copies id, geometry and area; the constraints are read into the existing set.
			/// </summary>
			public virtual void  readFrom(com.tormera.modules.nlayout.graph.Vertex.Descriptor descriptor)
			{
				if (descriptor == null)
				{
					return ;
				}
				setId(descriptor.getId());
				setPosition(descriptor.getX(), descriptor.getY());
				setSize(descriptor.getWidth(), descriptor.getHeight());
				setArea(descriptor.getArea());
				// A source with null constraints leaves this descriptor's constraints as they
				// were; they are not reset.
				if (descriptor.getConstraints() != null)
				{
					// The values are read into the existing set, so this call never makes two
					// descriptors share one constraint set.
					myConstraints.readFrom(descriptor.getConstraints());
				}
			}
			
			public override System.String ToString()
			{
				return new java.lang.StringBuffer().append(base.ToString()).append(";[").append(myX).append(",").append(myY).append(" ").append(myWidth).append("x").append(myHeight).append("];cnsts=").append((object) myConstraints).ToString();
			}
		}
		
		/// <summary>
		/// A snapshot record of a vertex: the descriptor, the parent id and whether the position
		/// and size are valid.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/tormera/modules/nlayout/graph/Vertex+Info;")]
		public class InfoImpl : DescriptorImpl, com.tormera.modules.nlayout.graph.Vertex.Info
		{
			[JavaFlags(4)]
			public com.tormera.modules.nlayout.identification.GraphElementId myParentId;
			private bool myPositionIsValid;
			private bool mySizeIsValid;
			
			public InfoImpl(com.tormera.modules.nlayout.identification.GraphElementId id) : base(id)
			{
				// A new snapshot counts position and size as valid until a caller clears the
				// flags.
				myPositionIsValid = true;
				mySizeIsValid = true;
			}
			
			public virtual com.tormera.modules.nlayout.identification.GraphElementId getParentId()
			{
				return myParentId;
			}
			
			public virtual void  setParentId(com.tormera.modules.nlayout.identification.GraphElementId id)
			{
				myParentId = id;
			}
			
			public virtual bool positionIsValid()
			{
				return myPositionIsValid;
			}
			
			public virtual void  setPositionisValid(bool isValid)
			{
				myPositionIsValid = isValid;
			}
			
			public virtual bool sizeIsValid()
			{
				return mySizeIsValid;
			}
			
			public virtual void  setSizeIsValid(bool isValid)
			{
				mySizeIsValid = isValid;
			}
			
			public override System.String ToString()
			{
				return new java.lang.StringBuffer().append(base.ToString()).append(";parent=").append((object) myParentId).ToString();
			}
		}
	}
}
