using System;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Tools;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Util;

namespace Elrevia.Together.DrawingSurface.Handles {
	/// <summary>
	/// An abstract implementation of handle.
	/// </summary>
	public abstract class AbstractHandle : BaseTool, IHandle {
		private IShape owner;
		private bool enabled;
		private bool visible;
		private bool selected;
		private bool canBeEnabled = true;
		private string type;
		private Cursor cursor = Cursors.Default;

		/// <summary>
		/// Create a new handle owned by the specified shape.
		/// </summary>
		/// <param name="owner">The owner shape.</param>
		public AbstractHandle( IShape owner ) : base() {
			this.owner = owner;
		}
	
		/// <inheritdoc />
		public bool intersects( Rectangle box ) {
			// A zero or negative width or height counts as a hit, so every handle passes the check
			// when a view sends a degenerate rectangle.
			if( box.Width <= 0 || box.Height <= 0) {
				return true;
			}
			// a view can pass a rectangle of 0 width, which prevents pathHandle from checking for intersection
			// with the display box
			return DisplayBox.IntersectsWith(box);
		}

		/// <summary>
		/// Get the owner shape.
		/// </summary>
		public virtual IShape Owner {
			get {
				return owner;
			}
		}

		/// <inheritdoc />
		public virtual bool CanBeEnabled {
			get {
				return canBeEnabled;
			}
			set {
				canBeEnabled = value;
			}
		}

		/// <inheritdoc />
		public virtual bool Enabled {
			get {
				// A handle is enabled only when it may be enabled, has been enabled, and its owner
				// is visible; hiding the owner disables it without clearing the stored flag.
				return CanBeEnabled && enabled && Owner.Visible;
			}
			set {
				enabled = value;
			}
		}

		/// <inheritdoc />
		public virtual bool Visible {
			get {
				// Hiding the owner hides its handles too, while the handle's own flag is kept.
				return visible && Owner.Visible;
			}
			set {
				visible = value;
			}
		}
	
		/// <inheritdoc />
		public bool Selected {
			get {
				return selected;
			}
			set {
				selected = value;
			}
		}

		/// <inheritdoc />
		public virtual bool containsPoint( int x, int y ) {
			return DisplayBox.Contains( x, y);
		}

		/// <inheritdoc />
		public ITool Tool {
			get {
				// The handle acts as its own tool, so mouse events go straight to this instance.
				return this;
			}
		}

		/// <inheritdoc />
		public string Type {
			get {
				return type;
			}
			set {
				type = value;
			}
		}

		/// <inheritdoc />
		public abstract void paint( IDrawingGraphics g );
		/// <inheritdoc />
		public abstract Rectangle DisplayBox { get; }

		/// <inheritdoc />
		public virtual Cursor Cursor {
			get {
				return cursor;
			}
			set {
				cursor = value;
			}
		}

	}
}
