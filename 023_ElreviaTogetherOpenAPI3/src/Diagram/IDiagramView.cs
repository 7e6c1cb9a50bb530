using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IDiagramView
	{
		IDiagramService DiagramService
		{
			get;
		}

		[DebuggerStepThrough()]
		void repaintAll();

		// shape painter
		IShapePainter ShapePainter
		{
			get;
		}

		IDiagramGraphics DiagramGraphics
		{
			get;
		}

		// zoom factor of diagram
		float ZoomFactor
		{
			[DebuggerStepThrough()]
			get;
			[DebuggerStepThrough()]
			set;
		}

		/// <summary>
		/// DiagramLocation, DiagramSize and DiagramBounds describe the diagram in view terms.
		/// </summary>
		Point DiagramLocation
		{
			get;
		}

		Size DiagramSize
		{
			get;
		}

		Rectangle DiagramBounds
		{
			get;
		}

		Cursor Cursor
		{
			get;
			set;
		}

		[DebuggerStepThrough()]
		Boolean requestFocus();

		/// <summary>
		/// the size in pixels of the visible part of the diagram
		/// </summary>
		Size ControlSize
		{
			get;
		}

		/// <summary>
		/// the bounds of the visible part of the diagram. The origin is the upper left corner of
		/// the diagram (same as DiagramService.getDiagramBounds() )
		/// </summary>
		Rectangle ControlBounds
		{
			get;
		}

		/// <summary>
		/// the intersection between the visible part of the diagram and the diagram bouds
		/// The origin is the upper left corner of  the diagram (same as DiagramService.getDiagramBounds() )
		/// </summary>
		Rectangle ControlVisibleBounds
		{
			get;
		}

		/// <summary>
		/// in pixels
		/// </summary>
		Point DiagramOffset
		{
			[DebuggerStepThrough()]
			get;
			[DebuggerStepThrough()]
			set;
		}

		Point MinimumOffset
		{
			get;
		}

		Point MaximumOffset
		{
			get;
		}


		// scrolling service
		void viewShapeInCenter(IElementShape shape);

		// inplaceEditor
		void showInplaceEditor(IInplaceEditor editor,IShapeInplace shapeInplace);
		Boolean IsInplaceEditorShown{get;}

		// highlighting service
		void addHighlight(IShape shape,Rectangle rect);
		void removeHighlight(IShape shape);

		// zooming service
		void zoomIn();
		void zoomOut();
		void setActualSize();
		void fitInWindow();		
		
		// menu location service
		Point LastClick { get; }
	}
}
