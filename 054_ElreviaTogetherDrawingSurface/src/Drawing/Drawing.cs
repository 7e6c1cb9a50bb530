/*
 * Provides the base for a diagram: it owns a shape collection, paints it layer by layer, measures
 * its bounds, finds handles under a point and keeps grid, background and page-border settings. A
 * subclass must supply the collection through setShapeCollection before paint, getBounds,
 * isEmptyArea or snapShapesToGrid run, because each of them reads it directly. During paint,
 * getDrawingGraphics first prepares the System.Drawing.Graphics (clip, translation, anti-aliasing)
 * and wraps it. An ILayerUpdater then fills a LayerSet with Paint delegates, which are called
 * layer by layer in ascending order. Grid snapping moves node shapes to the nearest multiple of
 * GridSize.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;

using Elrevia.Together.DrawingSurface.Util;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes.Link;

namespace Elrevia.Together.DrawingSurface.Drawing
{
   public abstract class Drawing : IDrawing
   {
      /// <summary>
      /// Stays null until a subclass calls setShapeCollection.
      /// </summary>
      private IShapeCollection shapesCollection;
      private bool showGrid = false;
      private bool snapToGrid = false;
      private bool showPageBorders = false;
      private bool useDefaultBackgroundColor = true;
      private Color customBackgroundColor = SystemColors.Window;
      private bool compartmentAsLine = false;
      private Color gridColor = Color.Black;
      private GridStyle gridStyle = GridStyle.Dots;
      /// <summary>
      /// Default cell is 20 by 20; the GridSize setter keeps each side between 5 and 100.
      /// </summary>
      private Size gridSize = new Size(20, 20);
      private ShapeStyle shapeStyle;

      public Drawing()
      {
         // Called here so that Style returns a style as soon as the object is constructed.
         resetStyle();
      }

      protected void setShapeCollection(IShapeCollection container)
      {
         shapesCollection = container;
      }

       /// <summary>
       /// Null arguments are replaced by a default LayerUpdater and default PaintOptions, so
       /// paint(g) works with no setup. LayerSet keeps its layer keys in a SortedList, so lower
       /// layer numbers are painted first and end up underneath. Inside a layer, delegates run in
       /// the order they were put.
       /// </summary>
       public virtual void paint(System.Drawing.Graphics g, PaintOptions paintOptions, ILayerUpdater layerUpdater)
      {
         if (layerUpdater == null)
         {
            layerUpdater = new LayerUpdater();
         }
         if (paintOptions == null)
         {
            paintOptions = new PaintOptions();
         }

         // This changes g itself (clip and transform) before any delegate draws, so every paint
         // sees the same coordinate system.
         IDrawingGraphics dg = getDrawingGraphics(g, paintOptions);

         LayerSet layerSet = new LayerSet();

         // The updater decides which shapes take part and on which layers; the view updater also
         // adds grid and page-border delegates around the shape layers.
         layerUpdater.fillLayers(layerSet, dg, shapesCollection.Shapes);

         int layer;
         foreach (int i in layerSet.getLayers())
         {
            layer = i;
            foreach (Paint paint in layerSet.getPaintsInLayer(layer))
            {
               if (paint != null)
               {
                  try
                  {
                     paint(dg);
                  }
                  catch
                  {
                  }//draw the other shapes in the case of an error
               }
            }
         }
      }

      public void paint(Graphics g)
      {
         this.paint(g, null, null);
      }

       /// <summary>
       /// If ClipBounds is not Rectangle.Empty, g is clipped to it. If the origin equals
       /// PaintOptions.DEFAULT_ORIGIN, g is shifted by the negative of the drawing's bounds
       /// location, scaled by Zoom through ZoomHelper.roundScale. Because getBounds never starts
       /// right of or below 0, this shift moves shapes at negative coordinates into view. For
       /// example, bounds starting at (-40,-10) at zoom 1 give TranslateTransform(40,10). Any other
       /// origin is used as the translation as it is.
       /// </summary>
       public IDrawingGraphics getDrawingGraphics(System.Drawing.Graphics g, PaintOptions paintOptions)
      {
         if (paintOptions.ClipBounds != Rectangle.Empty)
         {
            g.SetClip(paintOptions.ClipBounds);
         }

         Point origin = paintOptions.GraphicsOrigin;
         if (PaintOptions.DEFAULT_ORIGIN.Equals(origin))
         {
            Rectangle drawingBounds = getBounds();
            Point p = ZoomHelper.roundScale(drawingBounds.Location, paintOptions.Zoom);
            g.TranslateTransform(-p.X, -p.Y);
         }
         else
             g.TranslateTransform(origin.X, origin.Y);

         g.SmoothingMode = SmoothingMode.AntiAlias;
         IDrawingGraphics dg = null;

         float zoomFactor = paintOptions.Zoom;
         // Only an exact zoom of 1 gets SimpleGraphics; every other value, above or below 1, gets
         // ScaledGraphics, which also takes LineZoom.
         if (zoomFactor == 1)
         {
            dg = new SimpleGraphics(g, paintOptions.PaintMode, paintOptions.UseVisibleClip);
         }
         else
         {
            dg = new ScaledGraphics(g, zoomFactor, paintOptions.LineZoom,
               paintOptions.PaintMode, paintOptions.UseVisibleClip);
         }
         return dg;
      }

       public System.Drawing.Size getSize()
      {
         return getBounds().Size;
      }

       /// <summary>
       /// The min and max values start at 0, so the result always contains the origin. For example,
       /// one visible shape at (50,60) with size 30x20 gives (0,0,80,80). With no visible shapes
       /// the result is (0,0,0,0). Only visible shapes count, each measured by its paint rectangle.
       /// </summary>
       public System.Drawing.Rectangle getBounds()
      {
         int minX = 0;
         int minY = 0;
         int maxX = 0;
         int maxY = 0;
         Rectangle shapeRect;
         foreach (IShape shape in shapesCollection.Shapes)
         {
            if (shape.Visible)
            {
               shapeRect = shape.getVisibleRect(VisibleRequest.Paint);
               minX = Math.Min(minX, shapeRect.Left);
               minY = Math.Min(minY, shapeRect.Top);
               maxX = Math.Max(maxX, shapeRect.Right);
               maxY = Math.Max(maxY, shapeRect.Bottom);
            }
         }

         return new Rectangle(minX, minY, maxX - minX, maxY - minY);
      }

      /// <summary>
      /// Only shapes with at least one enabled handle are considered. The result is the first
      /// handle of that shape whose containsPoint matches. It is null when no such shape is under
      /// the point, or when the point is inside the shape but on none of its handles.
      /// </summary>
      public virtual IHandle findHandle(int x, int y)
      {
         IShape containingShape = findShape(x, y, new ApplicableShape(hasEnabledHandles));
         if (containingShape != null)
            return getHandleFromCollection(containingShape.getHandles(), x, y);
         return null;
      }

      /// <summary>
      /// A null handle collection counts as having no enabled handles.
      /// </summary>
      protected bool hasEnabledHandles(IShape shape)
      {
         bool hasEnabledHandles = false;
         ICollection handlesCollection = shape.getHandles();
         if (handlesCollection != null)
         {
            foreach (IHandle handle in handlesCollection)
            {
               if (handle.Enabled)
               {
                  hasEnabledHandles = true;
                  break;
               }
            }
         }

         return hasEnabledHandles;
      }

      /// <summary>
      /// Returns the first match in enumeration order; a null collection gives null.
      /// </summary>
      private IHandle getHandleFromCollection(ICollection handles, int x, int y)
      {
         if (handles == null)
            return null;

         IHandle found = null;
         foreach (IHandle handle in handles)
         {
            if (handle.containsPoint(x, y))
            {
               found = handle;
               break;
            }
         }

         return found;
      }

       /// <summary>
       /// DrawingViewLayerUpdater multiplies the result by the graphics DpiX and DpiY to get
       /// pixels.
       /// </summary>
       public abstract System.Drawing.SizeF getPageSize(IDrawingGraphics g);

       public abstract IShape findShape(int x, int y, params ApplicableShape[] checkers);

       protected abstract ICollection getShapesWithOuterHandles();

      //BACKGROUND SETTINGS
      public bool UseDefaultBackgroundColor
      {
         set
         {
            this.useDefaultBackgroundColor = value;
         }
         get
         {
            return this.useDefaultBackgroundColor;
         }
      }

      public Color CustomBackgroundColor
      {
         set
         {
            this.customBackgroundColor = value;
         }
         get
         {
            return this.customBackgroundColor;
         }
      }

      //GRID SETTINGS
      public Size GridSize
      {
         // Each side is clamped on its own; for example, setting (3,250) stores (5,100).
         set
         {
            this.gridSize = value;
            if (this.gridSize.Width < 5)
               this.gridSize.Width = 5;
            if (this.gridSize.Height < 5)
               this.gridSize.Height = 5;
            if (this.gridSize.Width > 100)
               this.gridSize.Width = 100;
            if (this.gridSize.Height > 100)
               this.gridSize.Height = 100;
         }
         get
         {
            return this.gridSize;
         }
      }

      public Color GridColor
      {
         set
         {
            this.gridColor = value;
         }
         get
         {
            return this.gridColor;
         }
      }

      public GridStyle GridStyle
      {
         set
         {
            this.gridStyle = value;
         }
         get
         {
            return this.gridStyle;
         }
      }

      public bool ShowGrid
      {
         set
         {
            this.showGrid = value;
         }
         get
         {
            return this.showGrid;
         }
      }

      public bool SnapToGrid
      {
         set
         {
            this.snapToGrid = value;
         }
         get
         {
            return this.snapToGrid;
         }
      }

      public bool ShowPageBorders
      {
         set
         {
            this.showPageBorders = value;
         }
         get
         {
            return this.showPageBorders;
         }
      }

      public bool CompartmentAsLine
      {
         set
         {
            this.compartmentAsLine = value;
         }
         get
         {
            return this.compartmentAsLine;
         }
      }

      /// <summary>
      /// Returns false at the first shape whose paint region touches any part of area. With
      /// checkInvisible set, hidden shapes are tested too. An empty collection gives true.
      /// </summary>
      public bool isEmptyArea(Rectangle area, bool checkInvisible)
      {
         bool isEmpty = true;
         foreach (IShape shape in shapesCollection.Shapes)
         {
            if (checkInvisible || shape.Visible)
            {
               if (shape.getVisibleRegion(VisibleRequest.Paint).IsVisible(area))
               {
                  isEmpty = false;
                  break;
               }
            }
         }
         return isEmpty;
      }

      /// <summary>
      /// Node shapes are moved through their Location; link shapes go to snapLinkToGrid; a shape of
      /// neither kind is left as it is.
      /// </summary>
      public void snapShapeToGrid(IShape shape)
      {
         if (shape is INodeShape)
         {
            this.snapNodeToGrid((INodeShape)shape);
         }
         else if (shape is ILinkShape)
         {
            this.snapLinkToGrid((ILinkShape)shape);
         }
      }

      public void snapShapesToGrid()
      {
         foreach (IShape shape in shapesCollection.Shapes)
         {
            this.snapShapeToGrid(shape);
         }
      }

      /// <summary>
      /// Each axis is rounded to a multiple of the grid side, and a remainder of exactly half
      /// rounds down. With a width of 20: x=30 has remainder 10, which is not above 10, so it gives
      /// 20. x=31 has remainder 11, so it gives 31+9=40.
      /// </summary>
      public Point getNearestGridPoint(int x, int y)
      {
         float snapWidth, snapHeight;
         float afterSnapX, afterSnapY;
         float gridXRest, gridYRest;
         float halfXWidth, halfYWidth;

         snapWidth = GridSize.Width;
         snapHeight = GridSize.Height;
                  
         gridXRest = x % snapWidth;
         halfXWidth = snapWidth / 2;
         if (gridXRest <= halfXWidth)
            afterSnapX = x - gridXRest;
         else
            afterSnapX = x + (snapWidth - gridXRest);
                  
         gridYRest = y % snapHeight;
         halfYWidth = snapHeight / 2;
         if (gridYRest <= halfYWidth)
            afterSnapY = y - gridYRest;
         else
            afterSnapY = y + (snapHeight - gridYRest);

         return new Point((int)Math.Round(afterSnapX), (int)Math.Round(afterSnapY));
      }

      private void snapNodeToGrid(INodeShape independentNodeShape)
      {
         // Only the node's top-left Location is snapped; its size does not take part.
         Point snapPoint = this.getNearestGridPoint(independentNodeShape.Location.X, independentNodeShape.Location.Y);
         if (!snapPoint.Equals(independentNodeShape.Location))//set the new location only if it is diffrent
            independentNodeShape.Location = snapPoint;
      }

      private void snapLinkToGrid(ILinkShape independentLinkShape)
      {
      }

      public ShapeStyle Style
      {
         get
         {
            return this.shapeStyle;
         }
      }

      /// <summary>
      /// Replaces whatever style was set before with a new DefaultDrawingStyle.
      /// </summary>
      protected void resetStyle()
      {
         shapeStyle = new Elrevia.Together.DrawingSurface.Shapes.DefaultDrawingStyle();
      }
   }
}
