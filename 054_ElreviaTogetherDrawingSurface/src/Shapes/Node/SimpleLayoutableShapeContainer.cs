using System;
using System.Collections;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.DrawingSurface.Util;
namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
	/// <summary>
	/// <p>An enhanced version of <see cref="LayoutableShapeContainer"/></p> with added features:
	/// <list type="bullet">
	/// <item><description>isMoveToFront and isMoveToBack properties.</description></item>
	/// </list>
	/// <p>If this container uses a layout, then you will invoke layout() method to update
	/// the layout according to users' changes, while you only need to declare users' changes through
	/// appropriate methods in IShapeLayout if you use layout externally.</p>
	/// </summary>
	public class SimpleLayoutableShapeContainer : LayoutableShapeContainer {
		
		/// <summary>The list of children.</summary>
		private ArrayList shapeList;


		/// <summary>Whether can move the shape to back.</summary>
		private bool isMoveToBack = true;
		/// <summary>Whether can move the shape to front.</summary>
		private bool isMoveToFront = true;

		/// <summary>
		/// <p>Creates a container with default layout for this type of
		/// container, and with default layout constraints.</p>
		/// </summary>
		/// <param name="owner">the shape which owns this container.</param>
		public SimpleLayoutableShapeContainer(ContainerNodeShape owner) : base(owner) {}

		///<summary>
		///<p>Creates a container with given layout and with default layout constraints.</p>
		///</summary>
		///<param name="owner">the shape which owns this container.</param>
		///<param name="layout">the layout to be used by this container.</param>
		public SimpleLayoutableShapeContainer(ContainerNodeShape owner, IShapeLayout layout) :
				base(owner, layout) {}

		///<summary>
		///<p>Creates a container with given layout and with default layout constraints.</p>
		///</summary>
		///<param name="owner">the shape which owns this container.</param>
		///<param name="layout">the layout to be used by this container.</param>
		///<param name="outsideOwner">a boolean that determines if the area governed by this layout is
		///inside or outside the shape bounds.</param>
		///<param name="externally">if true, the layout is considered to be provided externally,
		///so calls to layout() method will not take effect.</param>
		public SimpleLayoutableShapeContainer(ContainerNodeShape owner, IShapeLayout layout,
		                                      bool outsideOwner, bool externally) :
				base(owner, layout, outsideOwner, externally) {}

		/// <summary>
		///<p>Creates a container with given layout and with default layout constraints.</p>
		/// </summary>
		///<param name="owner">the shape which owns this container.</param>
		///<param name="layout">the layout to be used by this container.</param>
		///<param name="outsideOwner">a boolean that determines if the area governed by this layout is
		///inside or outside the shape bounds.</param>
		///<param name="externally">if true, the layout is considered to be provided externally,
		///so calls to layout() method will not take effect.</param>
		///<param name="enforceLayout">If true, container must keep consistency with layout
		/// even if layout is provided
		///externally.</param>
		public SimpleLayoutableShapeContainer(ContainerNodeShape owner, IShapeLayout layout,
		                                      bool outsideOwner, bool externally,
		                                      bool enforceLayout) :
				base(owner, layout, outsideOwner, externally, enforceLayout) {}

		/// <summary>
		///<p>Creates a container with given layout and with default layout constraints.</p>
		/// </summary>
		///<param name="owner">the shape which owns this container.</param>
		///<param name="layout">the layout to be used by this container.</param>
		///<param name="outsideOwner">a boolean that determines if the area governed by this layout is
		///inside or outside the shape bounds.</param>
		///<param name="externally">if true, the layout is considered to be provided externally,
		///so calls to layout() method will not take effect.</param>
		///<param name="enforceLayout">If true, container must keep consistency with layout
		///even if layout is provided
		///externally.</param>
		///<param name="isVirtual">If true, the container doesn't have a domain object associated
		///and it was created locally in a shape.</param>
		public SimpleLayoutableShapeContainer(ContainerNodeShape owner, IShapeLayout layout,
		                                      bool outsideOwner, bool externally,
		                                      bool enforceLayout, bool isVirtual) :
				base(owner, layout, outsideOwner, externally, enforceLayout, isVirtual) {}

		///<summary>
		///<p>Return the list of shapes in this container.</p>
		///</summary>
		///<returns>The shapes in this container.</returns>
		///
		public override ICollection Shapes {
			get {
				return ShapeList;
			}
		}

		///<summary>
		///<p>Indicates whether a shape is a child of this container.</p>
		///</summary>
		///<param name="shape">The shape to test.</param>
		///<returns>true or false</returns>
		///
		public override bool containsShape(IShape shape) {
			return shapeList != null && shapeList.Contains(shape);
		}

		///<summary>
		///<p>Querries whether the container is empty.</p>
		///</summary>
		///<returns>true if this container is empty.</returns>
		public override bool IsEmpty {
			get {
				// The count is zero both when the list was never created and when it is empty.
				return ShapeCount == 0;
			}
		}

		///<summary>
		///<p>Requests the number of shapes contained.</p>
		///</summary>
		///<returns>The number of shapes contained.</returns>
		public override int ShapeCount {
			get {
				if (shapeList != null) {
					return shapeList.Count;
				} else {
					return 0;
				}
			}
		}

		///<summary>
		///<p>Queries the index of a shape.</p>
		///</summary>
		///<param name="shape">The shape to query its index.</param>
		///<returns>The index or -1 if the given shape is not a child in this container.</returns>

		public override int getIndexOf(IShape shape) {
			if (shapeList == null) return -1;
			return shapeList.IndexOf(shape);
		}

		///<summary>
		///<p>Returns the shape at the given index.</p>
		///</summary>
		///<param name="index">An integer representing the shape index.</param>
		///<returns>The shape at the given index or null if the container is null.</returns>
		///
		public override IShape getShapeAt(int index) {
			if (shapeList == null) return null;
			return (IShape) shapeList[index];
		}

		///<summary>
		///<p>Returns if this container can hold multiple levels of shapes.</p>
		///</summary>
		///<returns>true or false</returns>
		public override bool IsMultiLevel {
			get {
				return false;
			}
		}

		/// <summary>
		/// Both the flag and an existing list are required; otherwise the call does nothing.
		/// </summary>
		public override void moveToBack(IShape shape) {
			if (IsMoveToBack && shapeList != null) {
				shapeList.Remove(shape);
				shapeList.Insert(0, shape);
			}
		}

		public override void moveToFront(IShape shape) {
			if (IsMoveToFront && shapeList != null) {
				shapeList.Remove(shape);
				shapeList.Add(shape);
			}
		}

		///<summary>
		///<p>Sets this container to enable or disable operation moveToFront(IShape)
		/// can be performed</p>
		///</summary>
		///<value>Given boolean.</value>
		///
		public bool IsMoveToFront {
			get {
				return isMoveToFront;
			}
			set {
				this.isMoveToFront = value;
			}
		}

		///<summary>
		///<p>Sets this container to enable or disable operation moveToBack(IShape)
		/// can be performed</p>
		///</summary>
		///<value>Given boolean.</value>
		///
		public bool IsMoveToBack {
			get {
				return isMoveToBack;
			}
			set {
				this.isMoveToBack = value;
			}
		}

		/// <summary>
		/// <p>Sorts all shapes of this container using a <see cref="IComparer"/>
		/// object provided as parameter.</p>
		/// </summary>
		/// <param name="comparer">Comparator to be used</param>
		///
		public override void sort(IComparer comparer) {
			if (shapeList != null) {

				// The sort is stable, so shapes the comparer treats as equal keep their current
				// order.
				SortUtil.StableSort(shapeList, comparer);
			}
		}

		///<summary>
		///<p>Do the add action. The call comes from add(IShape, Object) method.</p>
		///</summary>
		///<param name="shape">The shape to be added.</param>
		///<param name="constraints">The layout constraints of the shape.</param>
		protected override void doAdd(IShape shape, object constraints) {
			((Shape) shape).Constraints = constraints;
			ShapeList.Add(shape);
		}

		///<summary>
		///<p>Do the remove action.</p>
		///</summary>
		///<param name="shape">The shape to be removed.</param>
		///<returns>true if the shape was removed successfully.</returns>
		protected override bool doRemove(IShape shape) {

			int index = getIndexOf(shape);
			if (index >= 0) {
				shapeList.RemoveAt(index);
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// A lazy implementation of the shape list container. Implements the list with an array list implementation.
		/// </summary>
		protected ArrayList ShapeList {
			get {
				if (shapeList == null) {
					shapeList = new ArrayList();
				}
				return shapeList;
			}
		}
	}
}
