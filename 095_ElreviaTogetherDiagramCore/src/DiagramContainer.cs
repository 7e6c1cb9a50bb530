/*
 * Keeps a diagram's element shapes in one z-ordered list and turns their change notifications into
 * repaint areas for listeners. Shapes that are not InFront sit at the start of the list, before
 * the index held in myInFrontStartIndex, and InFront shapes sit after it, so every add, remove and
 * reorder goes through doAdd, doAddFirst and doRemove to keep that boundary right. Changed paint
 * boxes are merged into one damage rectangle and handed to ContentChanged, which then clears it.
 * pause makes shape changes only gather damage until resume sends it all at once.
 */
using System;
using System.Collections;
using System.Drawing;

using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.DiagramBasics.Util;

namespace Elrevia.Together.DiagramCore
{
	/// <summary>
	/// Summary description for DiagramShapeCollection.
	/// </summary>
	public class DiagramContainer : IElementShapeContainer
	{
		#region Constructor
		public DiagramContainer()
		{
			// The handlers are created once and kept, so add and remove attach and detach the same
			// delegates on each shape.
			shapeChangeHandler = new ShapeChangeHandler(shapeChanged);
			shapeWillChangeHandler = new ShapeChangeHandler(shapeWillChange);
		}
		#endregion
		#region Add Listerner
		public event ContainerEventHandler ContentChanged;
		public event ShapeChangeHandler ShapeChanged;
		#endregion
		#region Public methods
		#region IElementShapeContainer interface
		public void addElementShape( IElementShape shape, string metaclass )
		{
			doAdd( shape );
			shape.ShapeChanged += shapeChangeHandler;
			shape.SubShapeChanged += shapeChangeHandler;
			shape.ShapeWillChange += shapeWillChangeHandler;
		}
		public void removeElementShape( IElementShape shape, string metaclass )
		{
			// The paint box is recorded before the shape leaves, so its old area is still
			// repainted.
			updateDamage( shape.PaintBox );
			doRemove( shape );
			shape.ShapeChanged -= shapeChangeHandler;
			shape.SubShapeChanged -= shapeChangeHandler;
			shape.ShapeWillChange -= shapeWillChangeHandler;
			shape.dispose();
			// Fires even while paused, unlike shapeChanged.
			fireDamageChanged();
		}
		public IList ElementShapes
		{
			get { return myShapes; }
		}
		public IEnumerator ElementShapeEnumerator
		{
			get { return myShapes.GetEnumerator(); }
		}
		public IEnumerator ReverseElementShapeEnumerator
		{
			get { return new ReverseListEnumerator( myShapes); }
		}

		public bool containsElementShape( IElementShape shape )
		{
			return myShapes.Contains( shape );
		}

		
		public int ElementShapeCount
		{
			get
			{
				return myShapes.Count;
			}
		}
		public IElementShape getShape( int index )
		{
			return (IElementShape)myShapes[index];
		}
		public IElementShape findShapeAt( int x, int y )
		{
			// Scans from the end of the list, which is the top of the z-order, so the topmost
			// shape under the point wins.
			for ( int i = ElementShapeCount-1; i >=0;  i--)
			{
				IElementShape shape = (IElementShape)myShapes[i];
				if ( shape.containsPoint( x, y ))
				{
					return shape;
				}
			}
			return null;
		}
		public void moveElementShapeToBack( IElementShape shape )
		{
			if ( ElementShapes.Contains( shape ) == false ) 
			{
				return;
			}
			doRemove( shape );
			// Re-inserted at the front of its own group, so an InFront shape never moves behind
			// shapes that are not InFront.
			doAddFirst( shape );
		}
		public void moveElementShapeToFront( IElementShape shape )
		{
			if ( ElementShapes.Contains( shape ) == false ) 
			{
				return;
			}
			doRemove( shape );
			doAdd( shape );
		}
		#endregion

		#region Clear
		public void reset()
		{
			myShapes.Clear();
			myDamageArea = Rectangle.Empty;
			myInFrontStartIndex = 0;
		}
		#endregion
		#region Fire Events
		public void pause()
		{
			EventMode = DiagramEventMode.ACCOMULATE;
		}
		public void resume()
		{
			EventMode = DiagramEventMode.PASS_THROUGH;
			fireDamageChanged();
		}
		#endregion
		#endregion
		#region Protected methods
		private void shapeWillChange( IShape shape, int category )
		{
			// Records the area before the change; together with shapeChanged, the damage covers
			// both old and new places, e.g. a move from (0,0,10,10) to (20,0,10,10) gives
			// (0,0,30,10).
			updateDamage( shape.PaintBox );
		}
		private void shapeChanged( IShape shape, int category )
		{			
			updateDamage( shape.PaintBox );
			if ( EventMode == DiagramEventMode.PASS_THROUGH )
			{
				fireDamageChanged();
			}
		}
		protected void updateDamage( Rectangle rect )
		{
			// Rectangle.Union with the empty (0,0,0,0) rectangle would stretch the area to the
			// origin, so the first rectangle is taken as it is.
			if ( myDamageArea.IsEmpty )
			{
				myDamageArea = rect;
			}
			else
			{
				myDamageArea = Rectangle.Union( myDamageArea, rect );
			}
		}
		protected void fireDamageChanged()
		{
			if ( ContentChanged != null )
			{
				ContentChanged(myDamageArea);
				// Damage is cleared only after a listener received it; with no listener it keeps
				// growing.
				myDamageArea = Rectangle.Empty;
			}
		}
		protected void fireShapeChanged( IShape shape, int category ) 
		{
			if ( ShapeChanged != null )
			{
				ShapeChanged( shape , category );
			}
		}
		protected void doAdd( IShape shape )
		{
			if ( shape.InFront == true )
			{
				ElementShapes.Add( shape );
			}
			else
			{
				// If the index has passed the list's end, Insert would throw, so the shape is
				// appended instead.
				if ( myInFrontStartIndex > ElementShapeCount )
				{
					ElementShapes.Add( shape );
				}
				else
				{
					ElementShapes.Insert( myInFrontStartIndex, shape );
				}
				// The back group grew by one, so the boundary moves right.
				myInFrontStartIndex++;
			}	
		}
		
		protected void doAddFirst( IShape shape )
		{
			if ( shape.InFront == true )
			{
				ElementShapes.Insert( myInFrontStartIndex, shape );
			}
			else
			{
				ElementShapes.Insert( 0, shape );
				myInFrontStartIndex++;
			}	
		}

		protected void doRemove( IShape shape )
		{
			ElementShapes.Remove( shape );
			// Only shapes that are not InFront lie before the boundary, so only they move it back.
			if ( ! shape.InFront && myInFrontStartIndex > 0 )
			{
				myInFrontStartIndex--;
			}
			
		}
		 
		[Serializable]
		public enum DiagramEventMode { PASS_THROUGH , ACCOMULATE };
		#endregion

		#region private data members
		protected ArrayList myShapes = new ArrayList();
		private Rectangle myDamageArea = Rectangle.Empty;
		private int myInFrontStartIndex = 0;
		/// <summary>
		/// Defaults to PASS_THROUGH, the enum's first value.
		/// </summary>
		private DiagramEventMode myEventMode;
		private DiagramEventMode EventMode
		{
			set
			{
				myEventMode = value;
			}
			get
			{
				return myEventMode;
			}
		}
		protected ShapeChangeHandler shapeChangeHandler;
		protected ShapeChangeHandler shapeWillChangeHandler;
		#endregion

	}
}
