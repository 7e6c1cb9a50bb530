using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Util;

namespace Elrevia.Together.DiagramExtensions.Export.Printer {

	/// <summary>
	/// Breaks the diagrams into a column-major grid of pages, one diagram after another left to
	/// right; the constructor does all the work, then NextPage hands pages out in order.
	/// </summary>
	public class PageBreaker {

		#region fields

		private bool itIsNotFitToPage;

		private bool itHasEmptyPages = false;

		private bool doPrinting = false;

		private Elrevia.Together.DiagramExtensions.Export.Printer.PageBreaker.Page[] pages;

		private Elrevia.Together.DiagramExtensions.Export.Printer.PageBreaker.Page[] pagesToPrint;

		private Elrevia.Together.DiagramExtensions.Export.Printer.PageBreaker.Page[,] matrix;

		private int index = 0;

		private int printIndex = 0;

		private IDiagramDrawing[] diagrams;

		private RectangleF pageBounds;

		private float zoom = 1.0f;

		private float adjustedZoom = 1.0f;

		private Size matrixSize = Size.Empty;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pageBounds">Bounds of page in drawing coordinate</param>
		/// <param name="scope">Diagram scope. BrowserConstants.SCOPE_CURRENT or BrowserConstants.SCOPE_UNIT.</param>
		/// <param name="prEmpty"> Flag to print empty page or not</param>
		/// <param name="fitTP"> Flag to fit to print page or not</param>
		/// <param name="zm"> Target Zoom</param>
		/// <param name="adzm">Value of maximal zoom fit for printing</param>
		public PageBreaker(RectangleF pageBounds, int scope, bool prEmpty, bool fitTP, float zm, float adzm) {
			this.pageBounds = pageBounds;
			this.diagrams = DiagramDrawingManagerAccess.Manager.getDiagrams(scope);
			this.PrintEmpty = prEmpty;
			// FitToPage shares its field with itIsNotFitToPage, so this one assignment sets both;
			// despite the name, true means fit to page.
			this.FitToPage = itIsNotFitToPage = fitTP;
			// Zoom must be set before setPreviewSize, which reads it; in fit-to-page mode
			// getAdjustedBounds overwrites it per diagram.
			this.Zoom = zm * adzm;
			this.adjustedZoom = adzm;
			// Order matters: setPreviewSize sizes the grid that fillMatrix allocates, and
			// fillMatrix replaces that size with the trimmed one.
			this.setPreviewSize();
			this.fillMatrix();
			this.prepareForUsing();
		}

		#region properties

		public bool FitToPage{
			get { return	itIsNotFitToPage;	}
			set {	itIsNotFitToPage = value;	}
		}

		public float Zoom{
			get {	return	zoom;	}
			set {	zoom = value;	}
		}

		public bool PrintEmpty{
			get {	return	itHasEmptyPages;	}
			set {	itHasEmptyPages = value;	}
		}

		/// <summary>
		/// Flag to print or to preview
		/// </summary>
		public bool Printing{

			get {	return	this.doPrinting;	}
			set {	this.doPrinting = value;	}
		}

		public PageBreaker.Page NextPage {

			get {
				// No bounds check: callers must test HasMorePages first, or the array index
				// throws.
				if(Printing)
					return pagesToPrint[printIndex++];
				else
					return pages[index++];
			}
		}

		public bool HasMorePages{

			get {
				if(Printing)
					return printIndex < pagesToPrint.Length;
				else
					return index < pages.Length;
			}
		}

		/// <summary>
		/// Check if any exists page for printing presents
		/// </summary>
		public bool NothingToPrint{

			get {
				if(Printing)
					return (pagesToPrint == null) || (pagesToPrint.Length == 0);
				else
					return (pages == null) || (pages.Length == 0);
			}
		}

		/// <summary>
		/// Gets count of necessary pages to printing of whole the diagram
		/// </summary>
		public Size PreviewMatrixSize {
			get {
				return	matrixSize;
			}
		}
		
		#endregion
	
		/// <summary>
		/// Calculate matrix size with pages
		/// </summary>
		private void setPreviewSize() {

			if(diagrams != null) {
				for(int k = 0;  k < diagrams.Length;  k++) {
					IDiagramDrawing dg = diagrams[k];
					Rectangle bound = this.getAdjustedBounds(dg);
					int w = (int) Math.Ceiling((double) bound.Width  / (double) pageBounds.Width);
					int h = (int) Math.Ceiling((double) bound.Height / (double) pageBounds.Height);
					// Diagrams sit side by side, so widths add up while the height is the tallest
					// diagram; e.g. diagrams of 2x3 and 4x1 pages give a 6x3 grid.
					matrixSize.Width += w;
					if(matrixSize.Height < h)
						matrixSize.Height = h;
				}
			} // else nothing to print

		} // end of method setPreviewSize

		/// <summary>
		/// Check if page is empty, i.e. contains no any drawing.
		/// </summary>
		/// <param name="page"></param>
		/// <returns></returns>
		private bool isEmptyAreaPages(Page[] page) {

			for(int k = 0;  k < page.Length;  k++) {
				if(page[k] != null && !page[k].IsEmpty)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Method makes matrix of pages to be printed smaller
		/// if there're pages containing no drawings.
		/// </summary>
		/// <param name="matrix"> Two-dimension array of pages</param>
		private void correctMatrix(Page[,] matrix) {
			
			if(matrix == null) {
				return;
			}
			int x = matrix.GetLength(0), y = matrix.GetLength(1);
			
			ArrayList list = new ArrayList();
			
			int j;
			for(j = 0;  j < y;  j++) {
				Page[] temp = new Page[x];
				for(int k = 0;  k < x;  k++) {
					temp[k] = matrix[k, j];
				}
				if(!this.isEmptyAreaPages(temp)) { 
						list.Add(temp);
				}
			}
			
			Page[,] tempMatrix = null;
			if(list.Count != y) {
				tempMatrix = new Page[x, list.Count];
				IEnumerator tempEnum = list.GetEnumerator();
				int k = 0;
				while(tempEnum.MoveNext()) {
					Page[] temp = (Page[]) tempEnum.Current;
					for(int l = 0;  l < x;  l++) {
						tempMatrix[l, k] = temp[l];
					}
					k++;
				}
			}
			else {
				tempMatrix = matrix;
			}
			
			x = tempMatrix.GetLength(0);
			y = tempMatrix.GetLength(1);
			
			list.Clear();
			for(int k = 0;  k < x;  k++) {
				Page[] temp = new Page[y];
				for(int l = 0;  l < y;  l++) {
					temp[l] =  tempMatrix[k, l];
				}
				if(!this.isEmptyAreaPages(temp)) { 
					list.Add(temp);
				}
			}
				
			if(list.Count != x) {
				this.matrix = new Page[list.Count, y];
				IEnumerator tempEnum = list.GetEnumerator();
				int k = 0;
				while(tempEnum.MoveNext()) {
					Page[] temp = (Page[]) tempEnum.Current;
					for(int l = 0;  l < y;  l++)
						this.matrix[k, l] =  temp[l];
					k++;
				}
			}
			else {
				this.matrix = tempMatrix;
			}
			matrixSize.Width = this.matrix.GetLength(0);
			matrixSize.Height = this.matrix.GetLength(1);

		} // end of correctMatrix method
		
		/// <summary>
		/// Method fills matrix by pages with drawings
		/// </summary>
		private void fillMatrix() {
			
			if(diagrams != null) {
				Page[,] tempMatrix = new Page[matrixSize.Width, matrixSize.Height];
				
				int pageCount = 0, tp = 1;
				for(int k = 0;  k < diagrams.Length;  k++) {

					IDiagramDrawing d = diagrams[k];
					Rectangle bounds = this.getAdjustedBounds(d);
					Point shift = this.getOffset(bounds, pageBounds.Size);
					int w = (int) Math.Ceiling((double) bounds.Width  / (double) pageBounds.Width);
					int h = (int) Math.Ceiling((double) bounds.Height / (double) pageBounds.Height);
					int crossDiagPageCount = 1; // from top to bottom
					for(int j = shift.Y; j < shift.Y + h; j++, crossDiagPageCount++) {
						int diagPageCount = 1; // from left to right
						for(int i = shift.X; i < shift.X + w; i++, diagPageCount++) {
						
							// Column index in the shared grid: the diagram's own column plus the
							// widths of all earlier diagrams.
							int ii = i - shift.X + pageCount;
							int jj = j - shift.Y;
							RectangleF rect = new RectangleF(
								pageBounds.Width * i,
								pageBounds.Height * j,
								pageBounds.Width,
								pageBounds.Height);
							// Maps the page rectangle back to unzoomed diagram coordinates so the
							// emptiness test runs in the diagram's own space.
							Rectangle bounds4Zoom = ZoomHelper.roundScale(rect, 1 / Zoom);
							// In fit-to-page mode the offset is empty, so page rects start at
							// zero; shift them by the diagram's origin to cover the real drawing.
							if(FitToPage) {
								Point start = d.getBounds().Location;
								bounds4Zoom.Offset(start);
							}
							bool isEmptyPage = d.isEmptyArea(bounds4Zoom, false);
							tempMatrix[ii, jj] = new Page(
								d,
								rect,
								Zoom,
								crossDiagPageCount + "." + diagPageCount,
								"" + (tp++),
								isEmptyPage);
						} // end of for i
					} // end of for j
					// Advances the column start for the next diagram by this diagram's width in
					// pages.
					pageCount += w;
				}
				// Rows and columns that hold only empty or null pages are removed, and matrixSize
				// shrinks to match.
				this.correctMatrix(tempMatrix);
				pages = new Page[matrixSize.Width * matrixSize.Height];
				ArrayList pageList = new ArrayList();
				for(int k = 0;  k < this.matrix.GetLength(0);  k++) {
					for(int l = 0;  l < this.matrix.GetLength(1);  l++) {
						// pages is row-major: index = column + width * row, so preview reads left
						// to right, top to bottom.
						pages[k +  matrixSize.Width * l] = this.matrix[k, l];
						if(this.matrix[k, l] != null) {
							// Null cells (below a shorter diagram) are never printed; empty pages
							// only when PrintEmpty is set.
							if(PrintEmpty || !this.matrix[k, l].IsEmpty) {
								pageList.Add(this.matrix[k, l]);
							}
						}
					}
				}
				pagesToPrint = new Page[pageList.Count];
				pagesToPrint = (Page[]) pageList.ToArray(typeof(Page));
			}
		} // end of fillMatrix method

		/// <summary>
		/// Calculates difference between matrix upper-left corner coord and print area
		/// when Fit to page option is off. Otherwise returns empty point.
		/// </summary>
		private Point getOffset(Rectangle bound, SizeF matrixSize) {
			
			if(FitToPage)
				return Point.Empty;

			RectangleF r = bound;
			PointF p = r.Location;
			// Yields a negative whole page count when the diagram starts left of or above the
			// origin, and 0 otherwise; e.g. X = -250 on a 100-wide page gives -2.
			float x = p.X / matrixSize.Width;
			float y = r.Location.Y / matrixSize.Height;
			if(x > 0)
				x = 0;
			if(y > 0)
				y = 0;
			return new Point((int) x, (int) y);
		} // end of getOffset

		/// <summary>
		/// Converts bound rectangle corner to zoomed drawing coord
		/// according to pageBreaker zoom value.
		/// </summary>
		/// <param name="bound"></param>
		/// <returns></returns>
		private PointF getAdjustedCoord(Rectangle bound) {
			return ZoomHelper.scale(bound, Zoom).Location;
		}

		/// <summary>
		/// Takes the largest zoom that fits the bound into one page, capped at adjustedZoom; e.g.
		/// bound 400x200 on a 100x100 page gives 0.25.
		/// </summary>
		private void recalcZoom(Size bound, Size matrixSize) {

			float deltaW = (float) matrixSize.Width  / (float) bound.Width;
			float deltaH = (float) matrixSize.Height / (float) bound.Height;

			float aZoom = Math.Min(deltaW, deltaH);
			if(aZoom > adjustedZoom)
				aZoom = adjustedZoom;

			this.Zoom = aZoom;
		} // end of recalcZoom method
		
		/// <summary>
		/// Method adjusts diagram and page bounds for printing.
		/// </summary>
		private Size getAdjustedBounds(Size size) {
			
			
			if(FitToPage) {
				// Changes Zoom as a side effect, so every later use of Zoom reflects the last
				// diagram adjusted.
				this.recalcZoom(size, pageBounds.Size.ToSize());
			}
			return ZoomHelper.roundScale(size, Zoom);
		}
		
		/// <summary>
		/// Method adjusts diagram and page bounds for printing.
		/// </summary>
		private Rectangle getAdjustedBounds(Rectangle bounds) {
			if(FitToPage) {
				this.recalcZoom(bounds.Size, pageBounds.Size.ToSize());
			}
			return ZoomHelper.roundScale(bounds, Zoom);
		}
		
		/// <summary>
		/// Method adjusts diagram bounds for printing.
		/// </summary>
		/// <param name="d"></param>
		/// <returns></returns>
		private Rectangle getAdjustedBounds(IDiagramDrawing d) {

			Rectangle bounds = this.getAdjustedBounds(d.getBounds());

			if(!FitToPage) {
				// if bounds.X < 0 get rid of it
				if(bounds.X < 0) {
					// Grows the bounds left by a whole number of pages so the negative part is
					// covered; e.g. X = -250, width 100 gives corr 300, X -550.
					int corr = (int) (Math.Ceiling(Math.Abs((double) bounds.X) / pageBounds.Width) * pageBounds.Width);
					// X decreases but is never read for layout afterwards; the page count comes
					// from the enlarged width.
					bounds.X -= corr;
					bounds.Width += corr;
				}
				if(bounds.Y < 0) {
					int corr = (int) (Math.Ceiling(Math.Abs((double) bounds.Y) / pageBounds.Height) * pageBounds.Height);
					bounds.Y -= corr;
					bounds.Height += corr;
				}
			}
			return bounds;
		}

		/// <summary>
		/// Should be called if printing is to start.
		/// </summary>
		public void prepareForUsing() {
			printIndex = 0;
			index = 0;
		} // end of prepareForUsing method

		#region Page class

		#region subclasses
		public class Page{

			private IDiagramDrawing diagram;
			private RectangleF pageBounds;
			private float pageZoom;
			private string diagPage;
			private string crossDiagPage;
			private bool isEmpty;

			public Page(IDiagramDrawing ds, RectangleF pb, float zoom,
				string dp, string cdp, bool isEmpty) {
				this.diagram = ds;
				this.pageBounds = pb;
				this.pageZoom = zoom;
				this.diagPage = dp;
				this.crossDiagPage = cdp;
				this.isEmpty = isEmpty;
			}

			public IDiagramDrawing Diagram {
				get { return diagram; }
			}

			public RectangleF PageBounds {
				get { return	pageBounds; }
			}
		
			public float PageZoom {
				get { return pageZoom; }
			}

			public string DiagramPage {
				get {	return diagPage;	}
			}
			
			public string CrossDiagramPage {
				get {	return crossDiagPage;	}
			}

			public bool IsEmpty {
				get {
					return isEmpty;
				}
			}
		}
		#endregion

		#endregion Page class
	}
}
