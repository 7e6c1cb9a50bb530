/*
 * Adapts a layoutable shape container to the diagram element container interface, passing each
 * member straight through to the wrapped container.
 */
using System;
using System.Collections;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes {
	public class LayoutableDiagramElementContainer : ILayoutableDiagramElementContainer {
		private ILayoutableShapeContainer container;
		public LayoutableDiagramElementContainer(ILayoutableShapeContainer container) {
			this.container = container;
		}

		public virtual ICollection getDiagramElements() {
			return container.Shapes;
		}

		public bool LayoutableExternally {
			get { return container.LayoutableExternally; }
		}

		public bool EnforceChildrenLayout {
			get { return container.EnforceChildrenLayout; }
		}

		public virtual bool contains(IDiagramElement diagel) {
			return container.containsShape(diagel);
		}


		/// <summary>
		/// Virtual so subclasses can skip the move; CompartmentLayoutableContainer overrides this
		/// with an empty body.
		/// </summary>
		public virtual void moveElementToFront(IDiagramElement diagel) {
			container.moveToFront(diagel);
		}

		public virtual void moveElementToBack(IDiagramElement shape) {
			container.moveToBack(shape);
		}
		
		public virtual ILayoutableShapeContainer ShapeContainer {
			get { return container; }
		}

		/// <summary>
		/// Two wrappers are equal when their wrapped containers are equal, so re-wrapping one
		/// container gives an equal instance; GetHashCode uses the container's hash to match.
		/// </summary>
		public override bool Equals(object obj) {
			LayoutableDiagramElementContainer o = obj as LayoutableDiagramElementContainer;
			return o != null && o.container.Equals(container);
		}

		public override int GetHashCode() {
			return container.GetHashCode();
		}
	}
}
