/*
 * Holds a diagram's element model, its selection, hit-testing, grid settings and change
 * notification in one object. Elements are registered by reference ID and attached to a container
 * node, with the private root node owning the shared DiagramContainer. Each element gets a shape
 * whose ID equals that reference ID, which is how point searches map a shape back to its element.
 * Shape changes flow through shapeChange into one DiagramEvent; execute and layout switch to
 * accumulate mode so that event is delivered once, first to the layout and then to ContentChanged
 * subscribers. Newly registered movable elements are queued and only subscribed to shape changes
 * when processRegisteredMovableElements drains the queues.
 */
using Elrevia.Together.Actions;
using Elrevia.Together.Controls.DiagramEditor;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DiagramBasics.Shapes.Styles;
using Elrevia.Together.Actions.Abstract;
using Elrevia.Together.Actions.Plugin.DiagramUtil;
using Elrevia.Together.DiagramBasics.Util;
using Elrevia.Together.DiagramCore.Configuration;
using Elrevia.Together.DiagramCore.Dialogs;
using Elrevia.Together.DiagramCore.Elements;
using Elrevia.Together.DiagramCore.Layout;
using Elrevia.Together.OpenAPI3.Model;
using System;
using System.Collections;
using System.Drawing;

namespace Elrevia.Together.DiagramCore
{
	public class Diagram : IDiagram, IDiagramModel, IDiagramService, IDiagramSelection
	{

		//
		// constructor
		//

		internal Diagram( ReferenceCollection refCollection ) 
		{
			// The container and root node must exist before clearDiagramModel runs, because it
			// resets the root, re-registers it and builds the change event from the root's
			// reference ID.
			fieldShapeContainer = new DiagramContainer();
			fieldRootNode = new RootNode( refCollection, fieldShapeContainer );
			fieldDiagramPainter = new DiagramPainter(this, fieldShapeContainer);

			clearDiagramModel();
			fieldStyle = (IShapeStyle) new DefaultDiagramStyle();
		}


		//
		///public or interface members
		//

		public String DiagramMetaclass
		{
			get
			{
				return ((IDiagramElement)RootDiagramNode).Metaclass;
			}
		}

		public String DiagramViewtype
		{
			get
			{
				// Reads the root element's "ViewType" property, so the view type is stored on the
				// root diagram element rather than in this object.
				return ((IDiagramElement)RootDiagramNode).getProperty( "ViewType" );
			}
		}


		public IDiagramSelection DiagramSelection
		{
			get
			{
				return this;
			}
		}

		public ReferenceCollection DiagramReference
		{
			get
			{
				// Yields null when the root's entity is not a ReferenceCollection;
				// fireSelectionChanged dereferences this value.
				return ((IDiagramElement)RootDiagramNode).ElementEntity as ReferenceCollection;
			}
		}

		public IDiagramOptions Options
		{
			get
			{
				return fieldOptions;
			}
		}


		public IDiagramPainter DiagramPainter
		{
			get
			{
				return fieldDiagramPainter;
			}
		}



		public DiagramContainer ShapeContainer
		{
			get
			{
				return fieldShapeContainer;
			}
		}

			
		
		public IDiagramLayoutUtility LayoutUtility
		{
			get
			{
				// Returns the same object as Layout, which stays null until a layout is assigned
				// through the setter.
				return fieldLayout;
			}
		}

		public IDiagramLayout Layout
		{
			get
			{
				return fieldLayout;
			}

			set
			{
				fieldLayout = value;
			}
		}

			 
		//
		///Selection related declarations
		//

		public int SelectedCount
		{
			get
			{
				return fieldSelectedElements.Count;
			}
		}

		public IDiagramElement getSelectedElement( int index )
		{
			// An index at or past the end yields null instead of throwing.
			if( index >= SelectedCount )
			{
				return null;
			}

			return fieldSelectedElements[ index ] as IDiagramElement;
		}



		public void addSelection( IDiagramElement element )
		{
			// The event fires only when the element was actually added, so re-selecting an already
			// selected element is silent.
			if( addSelectionInternal( element ) )
			{
				fireSelectionChanged();
			}
		}


		public void addSelection(IList elementsToSelect)
		{
			// Unlike the single-element overload, this fires the event even when every element was
			// already selected.
			addSelection( elementsToSelect.GetEnumerator() );

			fireSelectionChanged();

		}

		public void setSelection( IDiagramElement element )
		{
			// if single selection, exit
			if ( SelectedElements.Count == 1 && isSelected( element ) )
				return;

			// Clearing first means the shapes of all previously selected elements get Selected
			// reset to false before the new one is marked.
			clearSelectionInternal();
			addSelectionInternal( element );
			
			fireSelectionChanged();
		}


		public void setSelection(IList elementsToSelect)
		{
			// With an empty list the selection is still cleared, so the else branch fires the
			// event that addSelection would otherwise have fired.
			clearSelectionInternal();

			if ( elementsToSelect.Count > 0)
			{
				addSelection( elementsToSelect );
			}
			else
			{
				fireSelectionChanged();
			}
		}

		public  void  clearSelection()
		{
			clearSelectionInternal();
						
			fireSelectionChanged();
		}


		public  void  removeSelection( IDiagramElement element )
		{
			// Unselected elements are ignored and raise no event, which lets removeDiagramElement
			// call this unconditionally.
			if( isSelected( element ) )
			{
				element.Shape.Selected = false;
				fieldSelectedElements.Remove( element );

				fireSelectionChanged();
			}
		}


		public void selectAll()
		{
			// Adds every element of the root node and then fires once, after all shapes are
			// marked.
			addSelection( RootDiagramNode.ElementEnumerator );

			fireSelectionChanged();
		}


		public void selectAllNodes()
		{
			addSelection( RootDiagramNode.NodeEnumerator );

			fireSelectionChanged();
		}


		public bool isSelected( IDiagramElement element )
		{
			return fieldSelectedElements.Contains( element );
		}


		public IList SelectedElements
		{
			get
			{
				return fieldSelectedElements;
			}
		}


		public IEnumerator SelectedEnumerator
		{
			get
			{
				return fieldSelectedElements.GetEnumerator();
			}
		}


		internal bool addSelectionInternal( IDiagramElement elementToSelect )
		{
			// Elements without a shape cannot be selected, and duplicates are rejected, so the
			// list never holds the same element twice.
			if ( isSelected( elementToSelect ) || null == elementToSelect.Shape )
				return false;

			elementToSelect.Shape.Selected = true;

			// Selecting brings the element and, through moveElementToFront, its containers and
			// links to the front of the drawing order.
			moveElementToFront( elementToSelect );

			SelectedElements.Add( elementToSelect );

			return true;
		}


		internal void addSelection( IEnumerator elementsToSelect )
		{
			while( elementsToSelect.MoveNext() )
			{
				IDiagramElement o = elementsToSelect.Current as IDiagramElement;

				addSelectionInternal( o );
			}
		}

		
		
		internal void  clearSelectionInternal()
		{
			// Always removes index 0 until empty, resetting each shape's Selected flag on the way.
			while ( SelectedElements.Count > 0 )
			{
				IDiagramElement element = (IDiagramElement )SelectedElements[ 0 ];
				element.Shape.Selected = false;
				SelectedElements.Remove( element );
			}
		}


		private void fireSelectionChanged()
		{
			if ( this.SelectionChanged != null )
			{
				// Listeners receive reference IDs, not element objects; for example two selected
				// elements with IDs 7 and 12 produce an enumerator over 7 then 12, in selection
				// order.
				ArrayList selectedRefIDs = new ArrayList();
				for (int i=0; i < this.SelectedCount; i++)
				{
					IDiagramElement diagElem = getSelectedElement ( i );
					selectedRefIDs.Add ( diagElem.ReferenceId );
				}
				// The first argument identifies this diagram by its reference collection's
				// unique-name ID.
				SelectionChanged ( DiagramReference.getUniqueName().getID(), (IEnumerator)selectedRefIDs.GetEnumerator() );
			}
		}



		//
		///elements search
		//

		public IDiagramElement findTopLevelElement( int x, int y, bool checkLinks )
		{
			//focus the ShapeContainer
			return findElementForStartShapeContainer( ShapeContainer, x, y, checkLinks );
		}

		/// <summary>
		/// Starts the nested search from the root node's inner container, unlike
		/// findTopLevelElement, which looks only at the shared shape container and does not
		/// descend.
		/// </summary>
		public IDiagramElement findElement( int x, int y, bool checkLinks )
		{
			//focus the rootDiagramNode.innerContainer
			return findElement( RootDiagramNode, x, y, checkLinks );
		}

		public IDiagramElement findElement( IDiagramNode startNode, int x, int y, bool checkLinks )
		{
			// A null start node restarts the search at the root.
			if ( null == startNode )
			{
				return findElement( x, y, checkLinks );
			}
			
			IDiagramElement diagram =  findElementForStartShapeContainer( ((DiagramNode)startNode).InnerContainer, x, y, checkLinks );						
			// When the hit is a container node, the search descends into it and keeps the deeper
			// hit; if nothing inside matches, the container itself is returned.
			if ((diagram is IDiagramNode) && (diagram as IDiagramNode).canBeContainer() )
			{
				IDiagramElement tmpElem = findElement( (IDiagramNode)diagram, x, y, checkLinks);
				if ( tmpElem != null ) diagram = tmpElem;
			}
			return diagram;
		}


		private IDiagramElement findElementForStartShapeContainer( IElementShapeContainer container, int x, int y, bool checkLinks )
		{
			IDiagramElement diagElem = null;
									

			// The reverse order tests the front-most shape first, so overlapping shapes resolve to
			// the one drawn on top.
			IEnumerator iterator = container.ReverseElementShapeEnumerator;

			while( iterator.MoveNext() )
			{
				IElementShape elemShape = iterator.Current as IElementShape;

				if ( checkLinks || !( elemShape is IElementLinkShape ) )
				{
					// Shapes with a non-positive ID are skipped; a positive ID is the reference ID
					// set by assignShapeToElement and is used to look the element up.
					if ( elemShape.ID > 0 )
					{
						if ( elemShape.containsPoint(x,y) )
						{
							diagElem = findDiagramElement( elemShape.ID );
							break;
						}
					}
				}

			}

			return diagElem;
		}



		public IHandle findInnerHandle( int x, int y )
		{
			// Inner handles are looked up only on a node found at the point; links are excluded
			// from that search.
			IDiagramNode node = findElement( x, y, false ) as IDiagramNode;
			if ( null != node )
			{
				return findHandleOnHandles( node.NodeShape.getInnerHandles(), x, y, false, false );
			}
			return null;

		}

		public IHandle findOuterHandle( int x, int y )
		{
			IEnumerator e = SelectedElements.GetEnumerator();

			while( e.MoveNext() )
			{
				IDiagramElement diagElem = (IDiagramElement)e.Current;
				// The loop body returns on its first pass, so only the first selected element's
				// outer handles are examined.
				return findHandleOnHandles( diagElem.Shape.getOuterHandles(), x, y, true, true );
			}


			return null;
		}

		public IHandle findHandle( int x, int y )
		{
			//granting for ele handles 
			IHandle uh = findOuterHandle( x, y );

			// Outer handles of the selection take precedence; inner handles are searched only when
			// none of them contains the point.
			if ( null == uh )
			{
				///otherwise
				uh = findInnerHandle( x, y );
			}
			return uh;		
		}


		private IHandle findHandleOnHandles( IList shapeHandles, int x, int y, bool checkFixed, bool checkInclusive  )
		{
			if( null != shapeHandles )
			{
				// Handles are tested in list order and the first one containing the point wins.
				IEnumerator iterator = ((IEnumerable)shapeHandles).GetEnumerator();
				while( iterator.MoveNext() )
				{
					IHandle handle = (IHandle)iterator.Current;

					if( handle.containsPoint(x,y) )
					{
						return handle;
					}
				}
			}
			return null;
		}



		//
		///gird methods
		//

		public void snapShapeToGrid( IShape shape )
		{

			// Node shapes are snapped by location; link shapes go to the link overload.
			if ( shape is INodeShape )
			{
				snapShapeToGrid( (INodeShape)shape );
			}
			else if ( shape is ILinkShape )
			{
				snapShapeToGrid( (ILinkShape)shape );
			}
		}


		public void snapShapesToGrid()
		{
			// Covers the shapes enumerated by the shared shape container.
			IEnumerator iterator = elementsIterator();

			while( iterator.MoveNext() )
			{
				IShape s = (IShape) iterator.Current;
				snapShapeToGrid( s );
			}
		}


		public Point getNearestGridPoint( int x, int y )
		{
			Size gridSize = GridSize;
			
			float gw = gridSize.Width;
			float gh = gridSize.Height;
			
			// Rounds each coordinate to the nearer grid line, with the halfway point rounding
			// down; with a 10 by 10 grid, x 23 has gap 3 and becomes 20, x 27 has gap 7 and
			// becomes 30, and x 25 becomes 20.
			float gapLeft = x % gw;
			float halfGridWidth = gw / 2f;
			float gridLocX = gapLeft <= halfGridWidth ? (x - gapLeft) : (x + (gw - gapLeft));
			
			float gapTop = y % gh;
			float halfGridHeight = gh / 2f;
			float gridLocY = gapTop <= halfGridHeight ? (y - gapTop) : (y + (gh - gapTop));

			return new Point( (int)Math.Round(gridLocX), (int)Math.Round(gridLocY) );
		}


		public Size GridSize
		{
			get
			{
				// Missing options become 0 through getSize and are then raised to the 5 minimum;
				// values above 100 are capped, so each side stays within 5..100.
				Size gridSize = getSize( Options.getOption( "Diagram.GridWidth" ),
										 Options.getOption( "Diagram.GridHeight" ) );
				if ( gridSize.Width < 5 )
				{
					gridSize.Width = 5;
				}
				if ( gridSize.Height < 5 )
				{
					gridSize.Height = 5;
				}
				if ( gridSize.Width > 100	)
				{
					gridSize.Width = 100;
				}
				if ( gridSize.Height > 100	)
				{
					gridSize.Height = 100;
				}


				return gridSize;
			}
		}


		public bool ShowGrid
		{
			get
			{
				// Convert.ToBoolean returns false for a null value, so an unset option reads as
				// false; the same holds for SnapToGrid and ShowPageBorders.
				return Convert.ToBoolean( Options.getOption( "Diagram.ShowGrid" ) );
			}
		}


		public bool SnapToGrid
		{
			get
			{
				return Convert.ToBoolean( Options.getOption( "Diagram.SnapToGrid" ) );
			}
		}


		public bool ShowPageBorders
		{
			get
			{
				return Convert.ToBoolean( Options.getOption( "Diagram.ShowPageBorders" ) );
			}
		}



		//
		///diagram size
		//

		public Size DiagramSize
		{
			get
			{
				// Mode 0 is passed through to each shape's getBounds.
				return getDiagramSize( 0 );
			}
		}

		public Rectangle DiagramBounds
		{
			get
			{
				return getDiagramBounds( 0 );
			}
		}


		public Size getDiagramSize( int mode )
		{
			return getDiagramBounds( mode ).Size;
		}


		/// <summary>
		/// extract the absolutely bounds that capture all diagram
		/// </summary>
		/// <param name="mode"></param>

		public Rectangle getDiagramBounds( int mode )
		{
			// The extremes start at zero, so the bounds always include the origin; one visible
			// shape at (50,60) sized 20 by 10 gives (0,0,70,70), and no visible shapes gives an
			// empty rectangle at the origin.
			int minX = 0;
			int minY = 0;

			int maxX = 0;
			int maxY = 0;

			IEnumerator iterator = elementsIterator();

			while( iterator.MoveNext() )
			{
				IElementShape element = (IElementShape) iterator.Current;

				if ( element.Visible )
				{
					Rectangle elemBounds = element.getBounds( mode );

					minX = Math.Min( minX, elemBounds.Left );
					minY = Math.Min( minY, elemBounds.Top );

					maxX = Math.Max( maxX, elemBounds.Right );
					maxY = Math.Max( maxY, elemBounds.Bottom );
				}
			}

			return new Rectangle( minX, minY, maxX - minX, maxY - minY );
		}


		public bool isEmptyArea( Rectangle area, bool checkInvisible )
		{
			bool isEmpty = true;

			IEnumerator iterator = elementsIterator();

			while( iterator.MoveNext() )
			{
				IElementShape element = (IElementShape) iterator.Current;

				// Hidden shapes count only when checkInvisible is true; the loop stops at the
				// first intersecting shape.
				if ( checkInvisible || element.Visible )
				{
					if (element.intersects( area )) 
					{
						isEmpty = false;
						break;
					}			
				}
			}
			return isEmpty;
		}



		//it will move the container node of node and all links
		public virtual void moveElementToFront( IDiagramElement diagElem )
		{
			if( diagElem is IDiagramLink )
			{
				IDiagramLink diagLink = (IDiagramLink)diagElem;

				// Both ends are brought forward first so the link, moved last, ends up drawn above
				// its source and destination.
				moveElementToFront( diagLink.Source );
				moveElementToFront( diagLink.Destination );
				
				//bring up the shape container						
				((DiagramNode)diagLink.ContainerHolder).InnerContainer.moveElementShapeToFront( diagLink.Shape );
				// willChange notifies the shape so its change can be recorded and redrawn.
				diagLink.Shape.willChange();			
			}
			else if( diagElem is IDiagramNode )
			{
				moveNodeToFront( diagElem as IDiagramNode );
		
			}
		}

		public virtual void moveNodeToFront( IDiagramNode diagNode )
		{
			// Recursion ends at the root, whose ContainerHolder is null, or at the first shape
			// that is not movable.
			if (diagNode == null || diagNode.ContainerHolder == null || !diagNode.Shape.Movable ) {
				return;
			}
			
			//bring up the shape container						
			((DiagramNode)diagNode.ContainerHolder).InnerContainer.moveElementShapeToFront( diagNode.Shape );		
			diagNode.Shape.willChange();

			//bring up links
			if (( diagNode.CrossLinks != null ) && ( diagNode.CrossLinks.Count > 0 ))
			{
				// Cross links are raised with the node so they are not hidden behind it.
				IEnumerator iterator = diagNode.CrossLinks.GetEnumerator();
				while( iterator.MoveNext() )
				{
					IDiagramLink diagLink = (IDiagramLink)iterator.Current;
					{						
						((DiagramNode)diagLink.ContainerHolder).InnerContainer.moveElementShapeToFront( diagLink.Shape );
						diagLink.Shape.willChange();
					}
				}
			}
		
			// Walks up the container chain so every enclosing node is also brought forward.
			moveNodeToFront( diagNode.ContainerHolder ); 
		
		
		}

		//
		///internals shape handling
		//

		/// <summary>
		/// snap node to grid. 
		/// </summary>
		/// <param name="nodeShape"></param>
		private void snapShapeToGrid( INodeShape nodeShape )
		{
			// Only moves the shape when the snapped point differs, avoiding a needless location
			// change.
			Point gridPoint = getNearestGridPoint( nodeShape.Location.X, nodeShape.Location.Y );

			if ( ! gridPoint.Equals( nodeShape.Location ) )
			{
				nodeShape.Location = gridPoint;
			}
		}


		
		private void snapShapeToGrid( ILinkShape link )
		{
		}


		private IEnumerator elementsIterator()
		{
			// Shared by grid snapping, bounds and empty-area checks.
			return ShapeContainer.ElementShapeEnumerator;
		}


		public IShapeStyle Style
		{
			get
			{
				return fieldStyle;
			}
		}



		void innerOptimizeShapeSizes( Object [] data )
		{
			// data[0] must be an enumerator of diagram nodes; the recursion passes each
			// container's own node enumerator the same way.
			System.Collections.IEnumerator e = data[0] as System.Collections.IEnumerator;
		
			while( e.MoveNext() )
			{
				IDiagramNode diagNode = e.Current as IDiagramNode; 
				if ( diagNode.NodeShape.Resizable )
				{
					if ( diagNode.canBeContainer() )
					{
						// Children are sized before their container so the container's preferred
						// size is computed from already optimized contents.
						innerOptimizeShapeSizes( new Object[] { diagNode.NodeEnumerator } );
					}
					diagNode.NodeShape.setToPreferredSize();
					// Clearing UserSize marks the size as no longer set by the user.
					diagNode.NodeShape.UserSize = false;
				}
			}
		}

		void innerOptimizeSelectedShapeSizes( Object [] data )
		{
			// Ignores data and uses the current selection; the as-cast skips links, which yield
			// null.
			IEnumerator e = DiagramSelection.SelectedEnumerator;
			while( e.MoveNext() )
			{
				IDiagramNode diagNode = e.Current as IDiagramNode; 
				if ( diagNode != null )
				{
					diagNode.NodeShape.setToPreferredSize();
					diagNode.NodeShape.UserSize = false;
				}
			}

		}

		public void optimizeSelectedShapeSizes()
		{
			// Runs as a batch so the size changes are collected and delivered as one content
			// change.
			execute( new DiagramBatch(innerOptimizeSelectedShapeSizes), (Object[])null, DiagramEventMode.ACCOMULATE );
		}

		public void optimizeAllShapeSizes()
		{
			execute( new DiagramBatch(innerOptimizeShapeSizes), 
				new Object[] { RootDiagramNode.NodeEnumerator }, DiagramEventMode.ACCOMULATE );
		}




		//
		///elements registration
		//


		public IDiagramNode RootDiagramNode
		{
			get
			{
				return fieldRootNode;
			}
		}


		public IDiagramElement findDiagramElement( int refId )
		{
			// The table is keyed by reference ID; an unknown ID yields null.
			return (IDiagramElement) fieldDiagramElements[ refId ];
		}


		public void registerDiagramLink( IDiagramElement diagramLink, int entityId )
		{
			// Assigning by key replaces any link already registered under the same entity ID.
			fieldLinkElements[ entityId ] = diagramLink;
		}


		public void unregisterDiagramLink( int entityId )
		{
			if ( fieldLinkElements.Contains( entityId ) )
			{
				fieldLinkElements.Remove( entityId );
			}
		}

		public IDiagramElement findDiagramLink( int entityId )
		{
			return (IDiagramElement) fieldLinkElements[ entityId ];
		}


		//--------------------------------
		//low level diagram creation 
		//--------------------------------
		public void clearDiagramModel()
		{
			// The root is re-registered right after clearing so findDiagramElement still resolves
			// the root's reference ID.
			fieldDiagramElements.Clear();
			fieldRootNode.reset();
			fieldDiagramElements.Add( RootDiagramNode.ReferenceId, fieldRootNode );
			
			fieldLinkReferenceTable.Clear();
			
			// A fresh handler delegate is created; it is what processRegisteredMovableElements
			// subscribes and unregisterMovableElement unsubscribes.
			fieldShapeChangeHandler = new ShapeChangeHandler( shapeChange );
			fieldLinkElements.Clear();
			// Needs the root node, so it runs after the root has been re-registered.
			resetChangeEvent();
		}


		public IDiagramElement  addDiagramElement( IDiagramElement elem, IDiagramNode containerHolder )
		{
			IDiagramElement diagElem = null;

			// A holder without an inner container cannot accept children, and the method returns
			// null.
			if ( ((DiagramNode)containerHolder).InnerContainer == null ) return null;
			if( elem is IDiagramLink )
			{
				IDiagramLink diagLink = (IDiagramLink)elem;
				diagElem = addDiagramLink( diagLink, containerHolder );
			}
			else if( elem is IDiagramNode )
			{
				IDiagramNode diagNode = (IDiagramNode)elem;
				diagElem = addDiagramNode( diagNode, containerHolder );
			}
		
			// Duplicates are not re-added, so a reference ID keeps its first registered element;
			// elements that are neither link nor node produce null and are not registered.
			if ( (diagElem != null) && (!fieldDiagramElements.ContainsKey( diagElem.ReferenceId )) )
			{
				fieldDiagramElements.Add( diagElem.ReferenceId, diagElem );
			}
			return diagElem;
		}

		public IDiagramNode addDiagramNode( IDiagramNode diagElem, IDiagramNode containerHolder )
		{
			DiagramNode diagNode = (DiagramNode)diagElem;
			((DiagramNode)containerHolder).addElement( diagNode );
			return diagNode;
		}


		public IDiagramLink addDiagramLink( IDiagramLink diagElem, IDiagramNode containerHolder )
		{
			DiagramLink diagLink = (DiagramLink)diagElem;

			// A link already in this holder is left untouched; otherwise it is detached from its
			// old holder before being added to the new one.
			if ( (DiagramNode)diagLink.ContainerHolder != (DiagramNode)containerHolder )
			{
				if ( diagLink.ContainerHolder != null )
				{
					((DiagramNode)diagLink.ContainerHolder).removeElement( diagLink );
				}

				((DiagramNode)containerHolder).addElement( diagLink );
			}
				
			return diagLink;
		}


		public void removeDiagramElement( IDiagramElement diagElem )
		{
			// Deselecting first fires SelectionChanged if the element was selected, so listeners
			// never see a removed element in the selection.
			removeSelection( diagElem );

			fieldDiagramElements.Remove( diagElem.ReferenceId );

			if ( diagElem.ContainerHolder != null )
			{
				((DiagramNode)diagElem.ContainerHolder).removeElement( diagElem );
			}	
		}

		public void assignShapeToElement( IDiagramElement diagElem, IElementShape shape )
		{
			((DiagramElement)diagElem).Shape = shape;
			// Giving the shape its element's reference ID is what lets hit-testing map a shape
			// back to the element via findDiagramElement.
			diagElem.Shape.ID = diagElem.ReferenceId;

			// The element must already have a container holder, so this runs after
			// addDiagramElement.
			IElementShapeContainer container = ((DiagramNode)diagElem.ContainerHolder).InnerContainer;

			if ( ! container.containsElementShape(shape) )
			{
				container.addElementShape( shape, diagElem.Metaclass );
			}
		}

		public IDiagramElement createDiagramElement( Reference reference )
		{
			IDiagramElement diagElem = null;

			// DEUtil.isLink decides whether the reference becomes a link or a node.
			if ( DEUtil.isLink( reference ) )
			{
				diagElem = createDiagramLink( reference );
			}
			else
			{
				diagElem = createDiagramNode( reference );
			}

			return diagElem;
		}

		public IDiagramNode createDiagramNode( Reference reference )
		{
			return new DiagramNode( reference );
		}
		public IDiagramLink createDiagramLink( Reference reference )
		{
			return new DiagramLink( reference );
		}

		//
		///container & node handling
		//

		public void registerMovableElement( IDiagramElement diagElem, int initState )
		{
			if( diagElem is IDiagramLink )
			{
				// Elements are only queued here under their initial state; processing happens in
				// processRegisteredMovableElements.
				fieldLinkElementsState.addElement( diagElem, initState );
			}
			else if( diagElem is IDiagramNode )
			{
				fieldNodeElementsState.addElement( diagElem, initState );
			}
		}

		public void unregisterMovableElement( IDiagramElement diagElem )
		{
			( diagElem.Shape as IShape ).ShapeChanged -= fieldShapeChangeHandler;

			if( diagElem is IDiagramLink )
			{
				// Requires Layout to be set.
				Layout.linkDeleted( diagElem as IDiagramLink );
			}
			else if( diagElem is IDiagramNode )
			{
				Layout.nodeDeleted( diagElem as IDiagramNode );
			}
		}

		
		public void processRegisteredMovableElements()
		{
			//process NEW nodes
			IList addList = fieldNodeElementsState.getElements( 0 );
			if ( null != addList )
			{
				for ( int i=0; i<addList.Count; i++ )
				{
					IDiagramNode node = addList[i] as IDiagramNode;
					Layout.nodeAdded( node, false );
					shapeChangeRegister( node );
				}
			}

			//process MOVED nodes
			IList movedList = fieldNodeElementsState.getElements( 1 );
			if ( null != movedList )
			{
				for ( int i=0; i<movedList.Count; i++ )
				{
					IDiagramNode node = movedList[i] as IDiagramNode;
					shapeChangeRegister( node );
				}
			}

			//process DELETED nodes
			IList deletedList = fieldNodeElementsState.getElements( 2 );
			if ( null != deletedList )
			{
				for ( int i=0; i<deletedList.Count; i++ )
				{
					IDiagramNode node = deletedList[i] as IDiagramNode;
					shapeChangeRegister( node );
					// State 2 entries go to the same layout callback as new ones, with the flag
					// set to true.
					Layout.nodeAdded( node, true );
				}
			}

			// Node queues are cleared before links are processed, so nodes are always handled
			// first.
			fieldNodeElementsState.clear();

			//process NEW links
			IList addLinks = fieldLinkElementsState.getElements( 0 );
			if ( null != addLinks )
			{
				for ( int i=0; i<addLinks.Count; i++ )
				{
					IDiagramLink link = addLinks[i] as IDiagramLink;
					Layout.linkCreated( link, false );
					shapeChangeRegister( link );

				}
			}

			//process MOVED links
			IList movedLinks = fieldLinkElementsState.getElements( 1 );
			if ( null != movedLinks )
			{
				for ( int i=0; i<movedLinks.Count; i++ )
				{
					IDiagramLink link = movedLinks[i] as IDiagramLink;
					shapeChangeRegister( link );
				}
			}

			//process DELETED links
			IList deletedLinks = fieldLinkElementsState.getElements( 2 );
			if ( deletedLinks != null )
			{
				for ( int i=0; i<deletedLinks.Count; i++ )
				{
					IDiagramLink link = deletedLinks[i] as IDiagramLink;
					shapeChangeRegister( link );
					Layout.linkCreated( link, true );
				}
			}

			fieldLinkElementsState.clear();
		}

		private void shapeChangeRegister( IDiagramElement diagElem )
		{
			( diagElem.Shape as IShape ).ShapeChanged += fieldShapeChangeHandler;
		}

		public void layout()
		{
			// Only change listeners are active during layout, so the layout is not called back for
			// the changes it makes itself.
			ListenerMode = CHANGE_LISTENER;
			
				changeEventMode( DiagramEventMode.ACCOMULATE );
				// Shape changes during layout accumulate in the change event and are delivered
				// once by the fireContentChanged call that follows.
				Layout.doLayout();
				changeEventMode( DiagramEventMode.PASS_THROUGH );
				fireContentChanged( fieldChangeEvent );
			
			ListenerMode = ALL_LISTENERS;
		}






		//
		///handling change events
		//
		
		//------------------------------------
		// event handling management
		//------------------------------------
		
		internal int ChangeEventMode
		{
			get
			{
				return fieldChangeEventMode;
			}
		}

		
		/*
		 * set event mode. various modes are available - see @see DiagramEventMode 
		 */
		internal void changeEventMode( int Mode )
		{
			// Takes a DiagramEventMode value; in ACCOMULATE mode fireContentChanged returns
			// without delivering.
			fieldChangeEventMode = Mode;
		}

		/*
		 * listener mode: which listeners (layout, content change) receive the events
		 */

		internal int ListenerMode
		{
			get
			{
				return fieldListenerMode;
			}
		
			set
			{
				fieldListenerMode = value;
			}
		}



		//register link reference
		public void registerLinkReference( Reference link )
		{
			if ( !containsLinkReference( link ) )
			{
				// Keyed by the reference's unique-name ID, so a second reference with the same ID
				// is ignored.
				fieldLinkReferenceTable.Add( link.getUniqueName().getID(), link );
			}
		}


		//unregister link reference
		public void unregisterLinkReference( Reference link )
		{
			if ( containsLinkReference( link ) )
			{
				fieldLinkReferenceTable.Remove( link.getUniqueName().getID() );
			}
		}


		public bool containsLinkReference( Reference link )
		{
			return fieldLinkReferenceTable.Contains( link.getUniqueName().getID() );
		}
		

		public  IEnumerator LinkReferenceEnumerator
		{
			get
			{
				return fieldLinkReferenceTable.Values.GetEnumerator();
			}
		}


		private void resetChangeEvent()
		{
			// The event is tied to the root's reference ID and starts empty.
			fieldChangeEvent = new DiagramEvent( RootDiagramNode.ReferenceId );
		}


		// handling batch changes


		public void execute( DiagramBatch batch, Object[] data )
		{
			execute( batch, data, ALL_LISTENERS );
		}


		public void execute( DiagramBatch batch, Object[] data, int notifyMode )
		{
			// The notify mode is ORed in, so it can only add listener flags; all listeners are
			// restored once the outermost batch finishes.
			ListenerMode |= notifyMode;

			changeEventMode( DiagramEventMode.ACCOMULATE );
			try
			{
				// The counter tracks nesting so that only the outermost batch delivers the
				// accumulated event.
				++fieldActionCount;
				batch.Invoke( data );
			}
			catch (Exception) 
			{
			}
			finally 
			{
				--fieldActionCount;

				// When the count drops to zero or below, or rises above 5, the event is flushed
				// and the counter is reset to zero.
				if ( fieldActionCount <= 0 ||  fieldActionCount > 5)
				{
					changeEventMode( DiagramEventMode.PASS_THROUGH );
					fireContentChanged( fieldChangeEvent );
					ListenerMode = ALL_LISTENERS;
					fieldActionCount = 0; //safety
				}
			}
		}


		private void shapeChange( IShape s, int state )
		{
			IElementShape element = s as IElementShape;

			if ( element == null )
			{
				return;
			}
			// The change is recorded first; in accumulate mode the following fire returns early
			// and the event keeps growing.
			addShapeInChange( element, element.ID, state );

			fireContentChanged( fieldChangeEvent );
		}


		private bool addShapeInChange( IElementShape element, int elementId, int type )
		{
			if( element==null ) {
				return false;
			}
		
			// The element is found by shape ID, which equals the element's reference ID.
			IDiagramElement diagElem = findDiagramElement( element.ID );
			return addInChange( diagElem, element.ID, type);
		}

		private bool addInChange( IDiagramElement diagElem, int elementId, int type)
		{
			// Unknown elements, elements whose reference is deleted, and change types sharing no
			// bit with the mask are not recorded.
			if ( ( null == diagElem ) || ((Reference)diagElem.ElementReference).isDeleted() || !useful(type) ) return false;
			
			if( diagElem is IDiagramLink )
			{
				fieldChangeEvent.addLink(diagElem, elementId, type);
			}
			else
			{
				fieldChangeEvent.addNode(diagElem, elementId, type);
			}
			return true;
		}


		private bool useful( int type )
		{
			// Tests whether the change type shares any bit with the mask 195.
			return ( type & 195 ) > 0;
		}


		private bool overlap( int mode, int flag )
		{
			// True when the two flag sets share at least one bit.
			return ( mode & flag ) > 0;
		}


		protected void fireContentChanged( IDiagramEvent diagEvent )
		{
			//global criterias...
			if ( ChangeEventMode == DiagramEventMode.ACCOMULATE || diagEvent.isEmpty() )
			{
				return;
			}


			//1. callback of the layout - duty to rearrange stuff
			if ( overlap(ListenerMode, LAYOUT_LISTENER) )
			{
				if ( Layout != null )
				{
					int currentMode = ChangeEventMode;
					// The layout runs in accumulate mode so shape changes it causes are added to
					// the pending event instead of triggering nested deliveries.
					changeEventMode( DiagramEventMode.ACCOMULATE );
					Layout.elementsChanged( diagEvent );
					changeEventMode( currentMode );
				}
			}

			//2. content change listeners
			if ( overlap(ListenerMode, CHANGE_LISTENER) )
			{
				if ( ContentChanged != null )
				{
					DiagramEventHandler handler = ContentChanged;
					IDiagramEvent localDiagEvent = diagEvent;
					// The event is reset before the handler runs, so changes the handler makes go
					// into a fresh event while the handler receives the old one.
					resetChangeEvent(); // now reset and return local object value
					handler( localDiagEvent );
				}
			}

			// Resets again so that an event seen only by the layout is not delivered a second
			// time.
			resetChangeEvent();
		}


		private Size getSize( Object width, Object height )
		{
			int w = 0;
			if ( width != null )
			{
				// Convert.ToInt32 accepts numeric strings as well as numbers; a null option yields
				// 0.
				w = Convert.ToInt32( width );
			}
			int h = 0;
			if ( height != null )
			{
				h = Convert.ToInt32( height );
			}
			return new Size( w, h );
		}



		
		//------------------------------------
		//attributes
		//------------------------------------

		/// <summary>
		/// this node is used as the root node
		/// it shares a DiagramContainer as innerContainer with all other diagrams
		/// </summary>
		private class RootNode : DiagramNode
		{
			DiagramContainer fieldContainer;

			public RootNode( ReferenceCollection reference, DiagramContainer shapeContainer)
				: base ( reference )
			{
				// The root's inner container is the diagram-wide DiagramContainer, so top-level
				// elements live in the same container that ShapeContainer exposes.
				fieldContainer = shapeContainer;
			}

			public override IElementShapeContainer InnerContainer
			{
				get
				{
					return fieldContainer;
				}
			}

			public void reset()
			{
				// Clears the root's node, link and cross-link collections and empties the shared
				// container.
				Nodes.Clear();
				Links.Clear();
				CrossLinks.Clear();
				fieldContainer.reset();
			}
		}

		private class DiagramOptions : IDiagramOptions
		{
			private Hashtable fieldOptions = new Hashtable();

			public DiagramOptions()
			{
			}


			public void setOption( String opName, Object opValue )
			{
				// Null names or values are ignored, so an option cannot be cleared by setting it
				// to null; a missing option reads as null.
				if ( opName != null && opValue != null )
				{
					fieldOptions[ opName ] = opValue;
				}
			}


			public Object getOption( String opName )
			{
				return fieldOptions[ opName ];
			}

		}


		//
		// listener flags
		//

		private const int LAYOUT_LISTENER = 1;
		/// <summary>
		/// Bit flags combined in ListenerMode and tested with overlap.
		/// </summary>
		private const int CHANGE_LISTENER = 2;
		private const int ALL_LISTENERS = LAYOUT_LISTENER | CHANGE_LISTENER;


		//
		///selection management
		//

		public event SelectionEventHandler SelectionChanged;

		/// <summary>
		/// Order follows selection order, which fireSelectionChanged passes on to listeners.
		/// </summary>
		private ArrayList fieldSelectedElements = new ArrayList();

		//
		///internal diagram structure management
		//

		public event DiagramEventHandler ContentChanged;

		/// <summary>
		/// Element table keyed by reference ID; the link table is keyed by entity ID and the
		/// reference table by unique-name ID.
		/// </summary>
		private Hashtable fieldDiagramElements = new Hashtable();
		private Hashtable fieldLinkElements = new Hashtable();
		private Hashtable fieldLinkReferenceTable = new Hashtable();


		private DiagramContainer fieldShapeContainer;
		private RootNode fieldRootNode;
		private IDiagramPainter fieldDiagramPainter;
		private IDiagramLayout fieldLayout = null;

		private IDiagramOptions fieldOptions = new DiagramOptions();


		//
		private ShapeChangeHandler fieldShapeChangeHandler = null;
		private IShapeStyle fieldStyle = null;

		//
		///event handling management
		//



		//
		// listener management
		//

		/*
		 * mode representing which listeners receive the change events
		 */

		private int fieldListenerMode = ALL_LISTENERS;


		//
		// event management
		//


		/*
		 * mode defining how events are handled: collected or sent when batches are closed ... 
		 */

		private int fieldChangeEventMode=DiagramEventMode.PASS_THROUGH;


		/*
		 * reference to the change event object
		 */
		private DiagramEvent fieldChangeEvent;


		//
		// batch event management ...
		//

		//negative values are invalid - noting or everything should be sent to listeners ...

		private int fieldActionCount = 0; 



		//
		///registration for change event tools
		//

		private ElementStateTable fieldLinkElementsState = new ElementStateTable();
		/// <summary>
		/// Pending node registrations grouped by state; each table is cleared after
		/// processRegisteredMovableElements runs.
		/// </summary>
		private ElementStateTable fieldNodeElementsState = new ElementStateTable();



	}
}
