/*
 * Gives a named top-level node an inner content shape, built on first use, that holds its child
 * diagram elements. Children are added and removed through the content shape's default container,
 * which is registered as a diagram element container whenever a content shape is set. Every child
 * is offset by the content shape's location. Subclasses choose the content layout and starting
 * size through two virtual hooks.
 */
using System.Drawing;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.ShapeLayout;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes 
{
	/// <summary>
	/// Summary description for LayoutableContainerTopShape.
	/// </summary>
	public abstract class LayoutableContainerTopShape : NamedStereoTopShape, IDiagramElementContainerSet
	{
		private ContainerNodeShape contentShape;
		
		/// <summary>
		/// Creates the node with a default name inplace.
		/// </summary>
		public LayoutableContainerTopShape(Reference reference, IDiagramElement parent) : this(reference, parent, true)
		{
		}

		public LayoutableContainerTopShape(Reference reference, IDiagramElement parent, string editorId) :base(reference, parent, editorId)
		{
		}

		public LayoutableContainerTopShape(Reference reference, IDiagramElement parent, bool defaultNameInplace) : base(reference, parent, defaultNameInplace)
		{
		}

		#region IDiagramElementContainer Implementierung
		/// <summary>
		/// Always reports success; the first call also builds the content shape.
		/// </summary>
		public virtual bool addDiagramElement(IDiagramElement diagElem) 
		{
			ContentShape.DefaultContainer.add(diagElem);
			return true;
		}

		public virtual bool removeDiagramElement(IDiagramElement diagElem) 
		{
			return ContentShape.DefaultContainer.remove(diagElem);
		}

		public override Point getChildOffset(Reference child)
		{
			// Every child gets the same offset, the content shape's location, whatever reference
			// is passed.
			return ContentShape.Location;
		}
		#endregion
	
		public ContainerNodeShape ContentShape
		{
			get 
			{
				// Built on first read with the inner node style, a container using
				// createContentContainerLayout and ContentPreferredSize. Assigning through the
				// setter registers the container, so both this path and subclass assignments
				// register it. The setter needs a non-null value because it reads its
				// DefaultContainer.
				if (contentShape == null) 
				{
					ContainerNodeShape newShape = new ContainerNodeShape();
					newShape.Style = StyleFactory.Instance.createInnerNodeStyle();
					newShape.DefaultContainer = new SimpleLayoutableShapeContainer(newShape, createContentContainerLayout(),false, true);
					ContentShape = newShape;
					ContentShape.PreferredSize = ContentPreferredSize;
				}
				return contentShape;
			}
			protected set
			{
				contentShape = value;
				registerDiagramElementContainer(contentShape.DefaultContainer);
			}
		}

		protected virtual IShapeLayout createContentContainerLayout()
		{
			return new XYLayout();
		}

		
		protected virtual Size ContentPreferredSize
		{
			get
			{
				// Default starting size of the content area: 70 wide by 30 high.
				return new Size(70, 30);
			}
		}
	}
}
