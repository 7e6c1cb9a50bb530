/*
 * Draws the expand/collapse box at the left of an expandable shape's header and toggles the owning
 * shape when the box is clicked while the shape has content.
 */
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface.Handles;


namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
	public class ExpandHandle: AbstractHandle
	{
        public override Rectangle DisplayBox
		{
			get
			{
				// Returns an 8×8 box at the header's left edge, centred vertically; e.g. a header
				// at y 20 with height 18 gives a box at y 25.
				Rectangle textDBox = HeaderShapeOwner.DisplayBox;
				Point pseudoLayoutSize = textDBox.Location;
				return new Rectangle(
					pseudoLayoutSize.X, textDBox.Location.Y + (textDBox.Height - 8) / 2, 8, 8);
			}
		}
		
        public ExpandHandle(ExpandableHeader owner):base(owner)
		{
			Cursor = Cursors.Hand;
		}

		public override void paint(IDrawingGraphics g)
		{
			Color c = HeaderShapeOwner.Style.ForegroundColor;
			// When the owner has no content, the same colour is used at alpha 70, which fades the
			// box.
			Color color = ExpandableShapeOwner.ContentContainer.IsEmpty 
				? Color.FromArgb(70, c.R, c.G, c.B)
				: c;
			Rectangle r = DisplayBox;
			Pen p = new Pen(color);
			g.DrawRectangle(p,
				r);
			g.DrawLine(p,
				r.X + 2, r.Y + 4, r.X + 6, r.Y + 4);
			// The vertical stroke turns the minus into a plus while the shape is collapsed.
			if(!ExpandableShapeOwner.Expanded)
			{
				g.DrawLine(p,
					r.X + 4, r.Y + 2, r.X + 4, r.Y + 6);
			}
		}

        public override void MouseDown(MouseEventArgs e)
		{
			base.MouseDown(e);
			// Toggles only when there is content to show.
			if(!ExpandableShapeOwner.ContentContainer.IsEmpty)
			{
				ExpandableShapeOwner.turn();
			}
		}
		
		public ExpandableHeader HeaderShapeOwner
		{
			get
			{
				return (ExpandableHeader)Owner;
			}
		}
		
		public ExpandableShape ExpandableShapeOwner
		{
			get
			{
				return HeaderShapeOwner.Owner;
			}
		}
	}
}
