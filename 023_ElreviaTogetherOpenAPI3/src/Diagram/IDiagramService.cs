/*
 * Central service for one open diagram: it exposes the root node, painter, selection, layout
 * utility, options and style, finds elements and handles at points, manages the grid and the
 * diagram bounds, and applies changes through execute, which runs a DiagramBatch callback with its
 * data.
 */
using System;
using System.Drawing;


using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IDiagramService
	{			
		// diagram tree
		IDiagramNode RootDiagramNode
		{
			get;
		}
		
		// diagram painter
		IDiagramPainter DiagramPainter
		{
			get;
		}

		// diagram facilities
		IDiagramSelection DiagramSelection
		{
			get;
		}

		IDiagramLayoutUtility LayoutUtility
		{
			get;
		}

		// diagram reference
		ReferenceCollection DiagramReference
		{
			get;
		}

		String DiagramMetaclass
		{
			get;
		}

		String DiagramViewtype
		{
			get;
		}


		// model hierarchy
		IDiagramElement findDiagramElement(Int32 refId);
		/// <summary>
		/// Hit tests at a point; checkLinks decides whether links are considered, and one overload
		/// starts from a given node.
		/// </summary>
		IDiagramElement findElement(int x, int y, Boolean checkLinks);
		IDiagramElement findTopLevelElement(int x, int y, Boolean checkLinks);
		IDiagramElement findElement(IDiagramNode startNode, int x, int y, Boolean checkLinks);


		// diagram design service
		IHandle findHandle(int x, int y);
		IHandle findOuterHandle(int x, int y);
		IHandle findInnerHandle(int x, int y);
		
		void moveElementToFront(IDiagramElement diagElem);		

		// grid
		void snapShapeToGrid(IShape shape);
		void snapShapesToGrid();

		Point getNearestGridPoint(int x, int y);
		
		Boolean SnapToGrid
		{
			get;
		}
		
		Boolean ShowGrid
		{
			get;
		}
				
		Size GridSize
		{
			get;
		}

		Boolean ShowPageBorders
		{
			get;
		}

		// size
		Size getDiagramSize(int mode);
		/// <summary>
		/// mode takes a DiagramBoundsMode value, from PAINT (0) to DISPLAY_ICONS (4).
		/// </summary>
		Rectangle getDiagramBounds(int mode);

		/// <summary>
		/// checkInvisible chooses whether shapes that are not painted count when testing the area.
		/// </summary>
		Boolean isEmptyArea(Rectangle area, Boolean checkInvisible);

		// option service
		IDiagramOptions Options
		{
			get;
		}
		
		// layout service
		void layout();
		
		// style
		IShapeStyle Style
		{
			get;
		}

		// updates the diagram, see constants from  DiagramNotifyMode	
		void execute(DiagramBatch batch, object[] data);
		void execute(DiagramBatch batch, object[] data, int notifyMode);

		void optimizeAllShapeSizes();
		void optimizeSelectedShapeSizes();
	}
}
