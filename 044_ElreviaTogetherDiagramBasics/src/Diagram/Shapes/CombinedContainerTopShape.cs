using System.Drawing;

using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
	/// <summary> Represents all diagram elements with compartments and contained diagram elements. </summary>
	public abstract class CombinedContainerTopShape : CompartmentContainerTopShape
	{
		public CombinedContainerTopShape(Reference reference, IDiagramElement parent) :
			this(reference, parent, true)
		{}

		/// <summary> Create new CombinedContainerTopShape. </summary>
		/// <param name="reference"> The corresponding model element. </param>
		/// <param name="parent"> The parent diagram element. </param>
		/// <param name="editorId"> Unique id which identifies the direct editing box. If null direct editing is disabled. </param>
		public CombinedContainerTopShape(Reference reference, IDiagramElement parent, string editorId)
			: base(reference, parent, editorId)
		{}

		/// <summary> Create new CombinedContainerTopShape. </summary>
		/// <param name="reference">The corresponding model element.</param>
		/// <param name="parent">The parent diagram element.</param>
		/// <param name="defaultNameInplace">True - switch on inplace name editing support.</param>
		public CombinedContainerTopShape(Reference reference, IDiagramElement parent, bool defaultNameInplace)
			: base(reference, parent, defaultNameInplace)
		{}

		private ContainerNodeShape containerNodeShape = null;

		/// <summary>
		/// Implementation of Elrevia.Together.DrawingSurface.IShapeContainer
		/// </summary>
		/// <param name="child">Child model element.</param>
		public override Point getChildOffset(Reference child)
		{
			// Point.Empty from the base means no compartment took the child. A compartment placed
			// exactly at the origin is also treated that way.
			Point offset = base.getChildOffset(child);
			if (Point.Empty == offset)
				offset = this.ContentShape.Location;
			return offset;
		}

		/// <summary> Add diagram element to one of the compartments of this shape or
		///	          to content container shape, if such compartment is not registered. </summary>
		/// <param name="diagElem"> The diagram element for adding. </param>
		public override bool addDiagramElement(IDiagramElement diagElem) {
			// Elements that no compartment takes go to the free-layout content area, so adding
			// always succeeds here.
			bool result = base.addDiagramElement(diagElem);
			if (!result) {
				this.ContentShape.DefaultContainer.add(diagElem);
				result = true;
			}
			return result;
		}

		/// <summary> Remove diagram element from one of the compartments or from a content container. </summary>
		/// <param name="diagElem"> The diagram element for removing. </param>
		public override bool removeDiagramElement(IDiagramElement diagElem) {
			bool result = base.removeDiagramElement(diagElem);
			if (!result) {
				// If neither the compartments nor the content area hold the element, the result is
				// false.
				result = this.ContentShape.DefaultContainer.remove(diagElem);
			}
			return result;
		}

		/// <summary> Gets content container shape. </summary>
		protected ContainerNodeShape ContentShape {
			get {
				// Created lazily on first access. It is registered for layout only once, unless
				// the setter replaces it.
				if (containerNodeShape == null) {
					containerNodeShape = new ContainerNodeShape();
					containerNodeShape.Style = StyleFactory.Instance.createInnerNodeStyle();
					containerNodeShape.DefaultContainer = new SimpleLayoutableShapeContainer(containerNodeShape, this.createContentContainerLayout(), false, true);
					containerNodeShape.PreferredSize = ContentPreferredSize;
					this.registerDiagramElementContainer(containerNodeShape.DefaultContainer);
				}
				return containerNodeShape;
			}
			set { containerNodeShape = value; }
		}

		/// <summary> Creates content container layout. </summary>
		protected virtual IShapeLayout createContentContainerLayout()
		{
			return new XYLayout();
		}

		/// <summary> Preferred size of the content container shape. </summary>
		protected virtual Size ContentPreferredSize {
			// Default size of the content area is 70 by 30.
			get { return new Size(70,30); }
		}
	}
}
