/*
 * Header text of an expandable shape, which also paints the shape's expand handle next to its
 * text, or only a plain line when the owner is drawn as a line.
 */
using System.Drawing;
using System.Windows.Forms;


namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
	public class ExpandableHeader: TextShape
	{
        private ExpandableShape expandableShape;
		private ExpandHandle myHandle;

		public ExpandableHeader(ExpandableShape owner)
		{
			expandableShape = owner;
			myHandle = new ExpandHandle(this);
			// Shifts the text right by 10 so it clears the 8-pixel handle drawn at the left edge.
			TextShift = 10;
		}

        protected override void putBackground(ILayerSet ls, IDrawingGraphics g, int parentLayer) 
		{
			// Replaces TextShape's registration, so the text is painted only from paintForeground.
			ls.put(new Paint(paintBackground), getPaintLayer(parentLayer));
			ls.put(new Paint(paintForeground), getPaintLayer(parentLayer));
		}

        private void paintForeground(IDrawingGraphics g) 
		{			
			if(Owner.AsLine(g)) {
				// In line mode, a horizontal line across the middle replaces the handle and text
				// unless the owner requests an empty line.
				if(!Owner.AsEmptyLine) { 
					Rectangle db = DisplayBox;
					g.DrawLine(new Pen(this.Style.ForegroundColor), db.Left, db.Y + db.Height / 2, db.Right, db.Y + db.Height / 2);
				}
			} else {
				myHandle.paint(g);
				paintText(g);
			}	
		}

		public ExpandHandle Handle
		{
			get
			{
				return myHandle;
			}
		}
		public ExpandableShape Owner
		{
			get
			{
                return expandableShape;
			}
		}
	}
}
