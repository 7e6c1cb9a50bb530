using System;
using System.Collections;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.DrawingSurface.Util;
namespace Elrevia.Together.DrawingSurface.Shapes.Node{
	/// <summary>
	/// <p>The multi-level enabled version of <see cref="LayoutableShapeContainer"/>.</p>
	/// </summary>
	public class MultiLevelLayoutableShapeContainer : LayoutableShapeContainer {
		/// <summary>The list of children.</summary>
		private ArrayList shapeList = null;
		/// <summary>The comparer used to sort the children.</summary>
		private IComparer comparer = null;
		/// <summary>Multilevel container</summary>
		private bool multilevel = false;
        /// <summary>
        /// <p>Creates a container with default layout for this type of
        /// container and with default layout constraints.</p>
        /// </summary>
        /// <param name="owner">the shape which owns this container.</param>
        public MultiLevelLayoutableShapeContainer(ContainerNodeShape owner) : base(owner) {}

        /// <summary>
        /// <p>Creates a container with given layout and with default layout constraints.</p>
        /// </summary>
        /// <param name="owner">the shape which owns this container.</param>
        /// <param name="layout">the layout to be used by this container.</param>
        public MultiLevelLayoutableShapeContainer(ContainerNodeShape owner, IShapeLayout layout) : base(owner, layout) {}

        /// <summary>
        /// <p>Creates a container with given layout and with default layout constraints.</p>
        /// </summary>
        /// <param name="owner">the shape which owns this container.</param>
        /// <param name="layout">the layout to be used by this container.</param>
        /// <param name="outsideOwner">a boolean that determines if the area governed by this layout is
        /// inside or outside the shape bounds.</param>
        /// <param name="externally">if true, the layout is considered to be provided externally,
        /// so calls to layout() method will not take effect.</param>
        public MultiLevelLayoutableShapeContainer(ContainerNodeShape owner, IShapeLayout layout, bool outsideOwner,
                                                  bool externally) :
                base(owner, layout, outsideOwner, externally) {}
        /// <summary>
        /// <p>Creates a container with given layout and with default layout constraints.</p>
        /// </summary>
        /// <param name="owner">the shape which owns this container.</param>
        /// <param name="layout">the layout to be used by this container.</param>
        /// <param name="outsideOwner">a boolean that determines if the area governed by this layout is
        /// inside or outside the shape bounds.</param>
        /// <param name="externally">if true, the layout is considered to be provided externally,
        /// so calls to layout() method will not take effect.</param>
        /// <param name="enforceLayout">If true, container must keep consistency with layout even if layout if provided
        /// externally.</param>
        public MultiLevelLayoutableShapeContainer(ContainerNodeShape owner, IShapeLayout layout, bool outsideOwner,
                                                  bool externally, bool enforceLayout) :
                base(owner, layout, outsideOwner, externally, enforceLayout) {}
        /// <summary>
        /// <p>Creates a container with given layout and with default layout constraints.</p>
        /// </summary>
        /// <param name="owner">the shape which owns this container.</param>
        /// <param name="layout">the layout to be used by this container.</param>
        /// <param name="outsideOwner">a boolean that determines if the area governed by this layout is
        /// inside or outside the shape bounds.</param>
        /// <param name="externally">if true, the layout is considered to be provided externally,
        /// so calls to layout() method will not take effect.</param>
        /// <param name="enforceLayout">If true, container must keep consistency with layout even if layout if provided
        /// externally.</param>
        /// <param name="isVirtual">If true, the container doesn't have a domain object associated and it
        /// is a graphical feature only. This is useful for temporary structures.</param>
        public MultiLevelLayoutableShapeContainer(ContainerNodeShape owner, IShapeLayout layout, bool outsideOwner,
                                                  bool externally, bool enforceLayout, bool isVirtual) :
                base(owner, layout, outsideOwner, externally, enforceLayout, isVirtual) {}

        /// <summary>
        /// <p>Returns the list of shapes in this container.</p>
        /// </summary>
        /// <returns>The shapes in this container.</returns>
        public override ICollection Shapes {
            get {
                return ShapeList;
            }
        }

        /// <summary>
        /// <p>Indicates whether a shape is a child of this container.</p>
        /// </summary>
        /// <param name="shape">The shape to test.</param>
        /// <returns>true or false</returns>
        public override bool containsShape(IShape shape) {
            return shapeList != null && shapeList.Contains(shape);
        }

        /// <summary>
        /// <p>Queries the index of a shape.</p>
        /// </summary>
        /// <param name="shape">The shape to query its index.</param>
        /// <returns>The index or -1 if the given shape is not a child in this container.</returns>
        public override int getIndexOf(IShape shape) {
            if (shapeList == null) return -1;
            return shapeList.IndexOf(shape);
        }

        /// <summary>
        /// <p>Returns the shape at the given index.</p>
        /// </summary>
        /// <param name="index">An integer representing the shape index.</param>
        /// <returns>The shape at the given index or null if the container is null.</returns>
        public override IShape getShapeAt(int index) {
            if (shapeList == null) return null;
            return (IShape) shapeList[index];
        }
        /// <summary>
        /// <p>Querries whether the container is empty.</p>
        /// </summary>
        /// <returns>true if this container is empty.</returns>
        public override bool IsEmpty {
            get {
                return shapeList == null || shapeList.Count == 0;
            }
        }


        /// <summary>
        /// <p>Requests the number of shapes contained.</p>
        /// </summary>
        /// <returns>The number of shapes contained.</returns>
        public override int ShapeCount {
            get {
                if (shapeList != null) return shapeList.Count;
                return 0;
            }
        }

        /// <summary>
        /// <p>Returns if this container can hold multiple levels of shapes.</p>
        /// </summary>
        /// <returns>true or false</returns>
        public override bool IsMultiLevel {
            get {
                return multilevel;
            }
        }


        /// <summary>
        /// Moving a shape only reorders it within its level, because the stable sort puts it back
        /// among shapes of equal level while keeping the new relative order.
        /// </summary>
        public override void moveToBack(IShape shape) {
            if (shapeList != null) {
                shapeList.Remove(shape);
                shapeList.Insert(0, shape);
                if (multilevel) {
                    sort();
                }
            }
        }

        public override void moveToFront(IShape shape) {
            if (shapeList != null) {
                shapeList.Remove(shape);
                shapeList.Add(shape);
                if (multilevel) {
                    sort();
                }
            }
        }

        /// <summary>
        /// The given comparer is wrapped so that level stays the primary key; calls on an empty
        /// container keep the previous comparer.
        /// </summary>
        public override void sort(IComparer comparer) {
            if (shapeList != null) {
                this.comparer = new ShapeLevelComparer(comparer);
                sort();
            }
        }

        protected override void doAdd(IShape shape, object constraints) {
            ((Shape) shape).Constraints = constraints;
            ShapeList.Add(shape);
            // Once any shape with a nonzero level is added, the container stays multi-level for
            // good, even after that shape is removed.
            multilevel = multilevel || (shape.Level != 0);
            if (multilevel) {
                sort();
            }
        }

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
        /// <p>Sorts all shapes of this container by level using the current comparer.</p>
        /// </summary>
        protected virtual void sort() {
            // A stable sort keeps insertion and front/back order among shapes with equal level.
            SortUtil.StableSort(shapeList, comparer);
        }

        /// <summary>
        /// Lazy initializer for the container of shapes. The incumbent collection is of ArrayList type.
        /// </summary>
        protected ArrayList ShapeList {
            get {
                if (shapeList == null) {
                    // The comparer is created together with the list, so sort never runs with a
                    // null comparer.
                    comparer = new ShapeLevelComparer();
                    shapeList = new ArrayList();
                }
                return shapeList;
            }
        }
    }
}
