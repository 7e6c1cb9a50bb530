using System;
using System.Drawing;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DrawingSurface.Icons;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes.Icons;

namespace Elrevia.Together.Diagram.Basics.Diagram.Viewmap.Decorator
{
	public class LockedDecorator : IDiagramElementDecorator, Elrevia.Together.DrawingSurface.IShapeDecorator
	{
		public LockedDecorator() : base()
		{
			// The icon sits at a fixed offset from the shape, with the position setters ignored.
			DecorationIcon = new DefaultLockedIcon();
		}

		#region IDiagramElementDecorator implementation

		///<summary>returns DecoratorApplicability.MAYBE - if a DrawingElement is not readOnly at this point, 
		/// it may still be a mapping that HAS been readOnly.
		/// conditions:
		/// the subject is an IDiagramNode and top level and no reference to a member (e.g. property) 
		/// and (the subject or it's model has the property "$ReadOnly" - = specificies a project or file is readOnly)
		///</summary>
		/// <param name="diagel">the drawing element to regard</param>
		/// <returns>DecoratorApplicability of this usage</returns>
		public DecoratorApplicability isApplicable(IDiagramElement diagel)
		{
			DecoratorApplicability appl = DecoratorApplicability.No;

			// Only top-level nodes that are not member references can carry the lock mark.
			if ((diagel is IDiagramNode) && Util.DEUtil.IsTopLevelElement(diagel)
				&& !diagel.ElementReference.hasProperty("referenced_property"))
			{
				// "$ReadOnly" on the element's entity or on the diagram gives Yes; the string must
				// equal bool.TrueString ("True").
				if (bool.TrueString.Equals(diagel.ElementEntity.getPropertyValue("$ReadOnly"))
					|| bool.TrueString.Equals(diagel.Diagram.DiagramReference.getPropertyValue("$ReadOnly")))
				{
					appl = DecoratorApplicability.Yes;
				}
				else
				{
					// Maybe means the element may still become read-only later.
					appl = DecoratorApplicability.Maybe;
				}			
			}

			return appl;
		}
        #endregion
		
        #region IShapeDecorator implementation
		public void paint(IShape shape, IDrawingGraphics g)
		{
			icon.paint(g, shape.DisplayBox);
		}

		public Rectangle getBounds(IShape shape)
		{
			return Rectangle.Round(icon.getBounds(shape.DisplayBox));
		}
        #endregion

		#region default locked icon implementation
		private class DefaultLockedIcon : LockedIcon
		{
			/// <summary>
			/// The icon's placement is fixed here.
			/// </summary>
			internal DefaultLockedIcon() : base(-16f, -8f, 12) {}
		
			public override System.Drawing.PointF AbsLocation
			{
				// Empty setters keep outside code from moving the icon.
				set {}
			}

			public override System.Drawing.PointF RelLocation
			{
				set {}
			}
		}
        #endregion

		/// <summary>The internal decoration icon.
		/// </summary>
		protected LockedIcon DecorationIcon
		{
			get
			{
				return icon;
			}
			set
			{
				icon = value;
			}
		}
		private LockedIcon icon;
	}
}
