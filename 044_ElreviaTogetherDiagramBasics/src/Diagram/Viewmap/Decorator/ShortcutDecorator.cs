using System.Drawing;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DrawingSurface.Icons;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes.Icons;


namespace Elrevia.Together.Diagram.Basics.Diagram.Viewmap.Decorator
{
	/// <summary>
    /// This Decorator marks a IDiagramNode as a shortcut.
    /// </summary>
	public class ShortcutDecorator : IDiagramElementDecorator, Elrevia.Together.DrawingSurface.IShapeDecorator
	{
		/// <summary>Constructs a new ShortcutDecorator.
        /// </summary>
		public ShortcutDecorator() : base()
		{
			DecorationIcon = new DefaultShortcutIcon();
		}
		#region IDiagramElementDecorator implementation

		///<summary>returns DecoratorApplicability.MAYBE - if a DrawingElement is not a shortcut at this point, 
		/// it may still be an imported element, that IS a shortcut.
		/// conditions:
		/// the subject is an IDiagramNode and top level and no reference to a member (e.g. property) 
		/// and the subject has the property "$imported" - = specificies an import, that should be shortcuts
		///</summary>
		/// <param name="diagel">the drawing element to regard</param>
		/// <returns>DecoratorApplicability of this usage</returns>
		public virtual DecoratorApplicability isApplicable(IDiagramElement diagel)
		{
			DecoratorApplicability appl = DecoratorApplicability.No;

			// Only top-level nodes that are not member references can carry the shortcut mark.
			if ((diagel is IDiagramNode) && Util.DEUtil.IsTopLevelElement(diagel)
				&& !diagel.ElementReference.hasProperty("referenced_property"))
			{
				if (diagel.ElementReference.hasProperty("$imported"))
				{
					appl = DecoratorApplicability.Yes;
				}
				else
				{
					// Maybe means the element may still turn out to be an imported shortcut.
					appl = DecoratorApplicability.Maybe;
				}
			}

			return appl;
		}
        #endregion
		
        #region IShapeDecorator implementation
		public virtual void paint(IShape shape, IDrawingGraphics g)
		{
			icon.paint(g, shape.DisplayBox);
		}

		public virtual Rectangle getBounds(IShape shape)
		{
			return Rectangle.Round(icon.getBounds(shape.DisplayBox));
		}
		#endregion

		#region default shortcut icon implementation
		private class DefaultShortcutIcon : ShortcutIcon
		{
			/// <summary>
			/// The icon's placement is fixed here.
			/// </summary>
			internal DefaultShortcutIcon() : base(4f, -8f, 9) {}
		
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
		protected ShortcutIcon DecorationIcon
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
		private ShortcutIcon icon;
	}
}
