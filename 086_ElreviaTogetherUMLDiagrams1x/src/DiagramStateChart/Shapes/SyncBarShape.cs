/*
 * Draws a synchronization bar as a strip 10 units thick, either horizontal or vertical.
 * SyncBarViewmap picks the starting orientation from the model's "$orientation" property. From
 * then on, the Size setter keeps the bar thin and sets the orientation from whichever side of the
 * requested size is longer.
 */
using System;
using System.Drawing;

using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes
{
	public class SyncBarViewmap : MutableNodeViewmap
	{
		public SyncBarViewmap() : base()
		{
		}
		
		protected override IDiagramElement createTopShape( Reference reference, IDiagramElement parent )
		{
			// Any value other than exactly "horizontal", including null, gives a vertical bar.
			int kind = (int) SyncBarShape.VERTICAL;
			String propValue = ((PropertyMap)reference.getEntity()).getPropertyValue("$orientation");
			if ( propValue != null && propValue.Equals("horizontal"))
			{
				kind = (int) SyncBarShape.HORIZONTAL;
			}
			return new SyncBarShape( reference, parent, kind );
		}
	}

	
	public class SyncBarShape : TopShape
	{
		public const int VERTICAL   = 0;
		public const int HORIZONTAL = 1;
		
		private int	kind;

		public SyncBarShape( Reference reference, IDiagramElement parent ) : this( reference, parent, VERTICAL )
		{}

		public SyncBarShape( Reference reference, IDiagramElement parent, int newKind ) : base( reference, parent )
		{
			Kind        = newKind;
			
			MinimumSize = new Size( 10, 10 );
			
			PreferredSize = new Size( 100, 100 );
			// 100x100 is square, so the Size setter keeps the kind set just above and yields
			// 10x100 when vertical or 100x10 when horizontal.
			Size          = new Size( 100, 100 );
		}
		
		public override Size Size
		{
			set
			{
				// Example: setting 120x40 gives 120x10 and HORIZONTAL; 40x120 gives 10x120 and
				// VERTICAL; a square size keeps the current kind.
				if( value.Width > value.Height )
				{
					base.Size = new Size( value.Width, 10 );
					kind      = HORIZONTAL;
				}
				else if( value.Width < value.Height )
				{
					base.Size = new Size( 10, value.Height );
					kind      = VERTICAL;
				}
				else
				{
					if( kind == HORIZONTAL )
					{
						base.Size = new Size( value.Width, 10 );
					}
					else if( kind == VERTICAL )
					{
						base.Size = new Size( 10, value.Height );
					}
				}
			}
		}
		
		
		public int  Kind
		{
			get { return kind; }
			set
			{
				// checkKind throws ArgumentException for any value other than VERTICAL or
				// HORIZONTAL, so an invalid value never reaches kind.
				if( checkKind( value ) )
				{
					kind = value;
				}
			}
		}
		
		private bool checkKind( int kind )
		{
			if( kind != VERTICAL && kind != HORIZONTAL )
			{
				throw new ArgumentException( "Kind must be VERTICAL or HORIZONTAL", "Kind" );
			}
			return true;
		}
	}
}
