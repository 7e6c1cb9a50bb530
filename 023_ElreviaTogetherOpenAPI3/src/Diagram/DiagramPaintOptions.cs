using System.Drawing;
namespace Elrevia.Together.OpenAPI3.Diagram
{
	public class DiagramPaintOptions
	{
		/// <summary>
		/// This is a static field, not a constant, so assigning it changes the origin given to
		/// options created afterwards. Each instance takes its own copy because Point is a struct.
		/// </summary>
		public static Point DEFAULT_ORIGIN = new Point(0,0);
		
		public DiagramPaintOptions(){
		}
		 
		/// <summary>
		/// The clip bounds stay Rectangle.Empty and the origin stays DEFAULT_ORIGIN unless the
		/// four-argument constructor is used.
		/// </summary>
		public DiagramPaintOptions(float zoom){
			this.my_zoom = zoom;
		}
		 
		public DiagramPaintOptions(float zoom, int paintMode) : this(zoom){
			this.my_paintMode = paintMode;
		}
		 
		public DiagramPaintOptions(float zoom, int paintMode, Rectangle clipBounds, Point graphicsOrigin) : this(zoom, paintMode){
			this.my_clipBounds = clipBounds;
			this.my_graphicsOrigin = graphicsOrigin;
		}
		 
		#region View limits
		#endregion
		/// <summary>
		/// The paint mode
		/// </summary>
		private int my_paintMode = 0;
		/// <summary>
		/// The PaintMode to set/get
		/// </summary>
		public int PaintMode{
			get{
				return this.my_paintMode;
			}
			set{
				this.my_paintMode = value;
			}
		}
		/// <summary>
		/// The clip bounds
		/// </summary>
		private Rectangle my_clipBounds = Rectangle.Empty;
		/// <summary>
		/// The ClipBounds to set/get
		/// </summary>
		public Rectangle ClipBounds{
			get{
				return this.my_clipBounds;
			}
			set{
				this.my_clipBounds = value;
			}
		}
		/// <summary>
		/// The graphicsOrigin
		/// </summary>
		private Point my_graphicsOrigin = DEFAULT_ORIGIN;
		/// <summary>
		/// The GraphicsOrigin to set/get
		/// </summary>
		public Point GraphicsOrigin{
			get{
				return this.my_graphicsOrigin;
			}
			set{
				this.my_graphicsOrigin = value;
			}
		}
		/// <summary>
		/// The zoom
		/// </summary>
		private float my_zoom = 1;
		/// <summary>
		/// The Zoom to set/get
		/// </summary>
		public float Zoom{
			get{
				return this.my_zoom;
			}
			set{
				this.my_zoom = value;
			}
		}
		
		
		
	}
}
