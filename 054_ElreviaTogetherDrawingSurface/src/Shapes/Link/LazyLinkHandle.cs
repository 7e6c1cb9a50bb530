namespace Elrevia.Together.DrawingSurface.Shapes.Link {
	using System;
	using System.Drawing;
	using Elrevia.Together.DrawingSurface.Shapes.Link;
	using Elrevia.Together.DrawingSurface.Handles;
	
	/// <summary> A Handle that obtains its Location dynamically based on the index
	/// of the point it represents. A LazyLinkHandle represents one or more LinkPoints
	/// of a LinkShape.
	/// </summary>
	public class LazyLinkHandle : AbstractHandle {
		
		
		/// <summary> The LinkShape Color</summary>
		public static Color MOVE_HANDLE_COLOR = Color.FromArgb(140, 0, 50, 140);
		
		/// <summary> The Color of the selected Handle</summary>
		public static Color SELECTED_HANDLE_COLOR = Color.FromArgb(250, 255, 0, 0);
		
		/// <summary> The size of an AbstractMovableLinkShape handle.</summary>
		public const int HANDLESIZE = 8;
		
		/// <summary> The index into LinkShape's LinkPoints of the point this LazyLinkHandle represents</summary>
		protected int myIndex;
		
		/// <summary> A LazyLinkHandle knows how large it's DisplayBox is based on it's Size</summary>
		private Size size = new Size(HANDLESIZE, HANDLESIZE);
		
		/// <summary> Constructs a LazyLinkHandle for a LinkShape of the given index where the handle
		/// is disabled by default.
		/// </summary>
		/// <param name="link">The LinkShape this Handle will associate with.
		/// </param>
		/// <param name="index">The index of the point of the LinkShape this handle represents
		/// </param>
		public LazyLinkHandle(ILinkShape link, int index) : base(link) {
			// The handle stores only an index; its position is read from the link each time it is
			// needed.
			myIndex = index;
			Cursor = System.Windows.Forms.Cursors.SizeAll;
		}
		
		/// <summary> Constructs a LazyLinkHandle that represents the label type at the
		/// given point of the LinkShape.
		/// </summary>
		/// <param name="link">The LinkShape this Handle will associate with.
		/// </param>
		/// <param name="index">The index of the point of the LinkShape this handle represents
		/// </param>
		/// <param name="type">The type of LinkLabel this LazyLinkHandle represents
		/// </param>
		/// <seealso cref="Type">
		/// </seealso>
		public LazyLinkHandle(ILinkShape link, int index, System.String type) : this(link, index) {
			Type = type;
		}
		
		/// <summary> Gets the Location of this Handle. This value is determined by
		/// obtaining the Point in the LinkShape's LinkPoints at the index for
		/// which this LazyLinkHandle represents
		/// </summary>
		protected virtual Point Location {
			get {
				// The owner must be an ILinkShape and myIndex must still be valid for its points,
				// or this call fails.
				return ((ILinkShape) Owner).getPointAt(myIndex);
			}
			
		}
		/// <summary> Gets the size of the Handle.</summary>
		protected Size Size {
			get {
				return size;
			}
			
			set {
				this.size = value;
			}
			
		}
		/// <summary>
		/// Gets the rectangular area in which this Handle lies.
		/// </summary>
		/// <returns>
		/// The rectangular area in which this Handle lies.
		/// </returns>
		public override Rectangle DisplayBox {
			get {
				Point loc = Location;
				// Centered on the link point; with HANDLESIZE 8 a point at (100,50) gives the box
				// (96,46,8,8).
				return new Rectangle(loc.X - (Size.Width / 2), loc.Y - (Size.Height / 2), Size.Width, Size.Height);
			}
			
		}
		
		
		/// <summary> Paint's this Handle using the given Graphics2D object. LazyLinkHandles
		/// appear as circles that are colored differently based on whether they have 
		/// been selected.
		/// </summary>
		/// <param name="g">Graphics2D object that should be used when painting
		/// </param>
		public override void paint(IDrawingGraphics g) {
			Rectangle rect = DisplayBox;
			// Adjust the size to make the boundaries inside the icon size.
			// Otherwise, when moving the mouse to the border, the icon
			// disappears and appear. Making the boundary well inside seems to
			// solve this bug.
			Rectangle rect2 = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);
			Color clrHandle = this.Selected ? SELECTED_HANDLE_COLOR : MOVE_HANDLE_COLOR;
			// A new brush is created for every paint call.
			g.FillEllipse(new SolidBrush(clrHandle), rect2);
		}
		
		/// <summary> Returns the index of the point in the LinkShape's LinkPoints that
		/// this LazyLinkHandle represents
		/// 
		/// </summary>
		/// <returns> The index into the LinkShape's LinkPoints for which this
		/// LazyLinkHandle represents
		/// </returns>
		public int getIndex() {
			return myIndex;
		}
	}
}
