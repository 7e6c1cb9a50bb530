/*
 * Base for top shapes whose children live in an inner content shape, built lazily with the inner
 * node style, a layoutable container and, by default, an XY layout at 70 by 30. Adding, removing
 * and offsetting children all go through that content shape, and subclasses can replace the
 * container, layout or preferred size.
 */
using System.Drawing;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
	/// <summary>
	/// Summary description for SimpleLayoutableContainerTopShape.
	/// </summary>
	public abstract class SimpleLayoutableContainerTopShape : TopShape
	{
		private ContainerNodeShape fld_Content;

		public SimpleLayoutableContainerTopShape( Reference reference, IDiagramElement parent )
			:base(reference, parent)
		{
		}
		
		/// <summary>
		/// Always reports success; removal instead returns whatever the container's remove reports.
		/// </summary>
		public virtual bool addDiagramElement( IDiagramElement diagElem )
		{
			ContentShape.DefaultContainer.add(diagElem);
			return true;
		}
		
		public virtual bool removeDiagramElement( IDiagramElement diagElem )
		{
			return ContentShape.DefaultContainer.remove(diagElem);
		}
		
		/// <summary>
		/// Every child gets the same offset, the content shape's location, whatever its reference.
		/// </summary>
		public override Point getChildOffset(Reference child)
		{
			return ContentShape.Location;
		}
		
		public ContainerNodeShape ContentShape
		{
			get
			{
				if(fld_Content == null)
				{
					ContainerNodeShape shape = new ContainerNodeShape();
					shape.Style = StyleFactory.Instance.createInnerNodeStyle();
					// The container must be set before the setter runs, because the setter
					// registers the shape's DefaultContainer; the preferred size is applied
					// afterwards through the stored field.
					shape.DefaultContainer = createContentContainer(shape);
					ContentShape = shape;
					ContentShape.PreferredSize = ContentPreferredSize;
				}
				return fld_Content;
			}
			set
			{
				fld_Content = value;
				registerDiagramElementContainer(fld_Content.DefaultContainer);
			}
		}
		
		/// <summary>
		/// CreateContentContainer
		/// </summary>
		/// <param name="contentShape"></param>
		/// <returns>LayoutableShapeContainer</returns>
		protected virtual LayoutableShapeContainer createContentContainer(ContainerNodeShape contentShape)
		{
			return new SimpleLayoutableShapeContainer(contentShape, createContentContainerLayout(), false, true);
		}

		protected virtual IShapeLayout createContentContainerLayout()
		{
			return new XYLayout();
		}

		protected virtual Size ContentPreferredSize
		{
			get
			{
				return new Size( 70, 30 );
			}
		}
	}
}
