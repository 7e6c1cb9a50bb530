/*
 * Extends the default layer filling for a drawing view: after the shapes are placed, it puts a
 * grid delegate below the lowest layer and a page-border delegate above the highest. Each one is
 * added only when the paint mode lacks its NO_ flag, the view's current drawing turns it on and
 * the view zoom is above a threshold. Both delegates draw only within the current clip.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Elrevia.Together.DrawingSurface.Drawing
{
   internal class DrawingViewLayerUpdater : LayerUpdater
   {
      IDrawingView drawingView;

      internal DrawingViewLayerUpdater(IDrawingView view)
         : base()
      {
         this.drawingView = view;
      }

      public override void fillLayers(ILayerSet layerSet, IDrawingGraphics g, ICollection shapes)
      {
         base.putShapes(layerSet, g, shapes);

         // The grid needs zoom above 0.4. Since LayerSet always holds layer 0, getMinLevel()-1 is
         // at most -1, so the grid is painted before every shape.
         if (((PaintMode.NO_GRID & g.Mode) == 0) && drawingView.CurrentDrawing.ShowGrid && drawingView.ZoomFactor > 0.4f)
         {
            layerSet.put(new Paint(drawGrid), layerSet.getMinLevel() - 1);
         }

         // Page borders need zoom above 0.01 and go at one above the highest layer, so they are
         // painted after every shape.
         if (((PaintMode.NO_PAGEBORDER & g.Mode) == 0) && drawingView.CurrentDrawing.ShowPageBorders && drawingView.ZoomFactor > 0.01f)
         {
             layerSet.put(new Paint(drawPageBorders), layerSet.getMaxLevel() + 1);
         }
      }

      protected virtual void drawGrid(IDrawingGraphics g)
      {
         Rectangle clip = g.GetClip();
         
         Pen bluePen = new Pen(drawingView.CurrentDrawing.GridColor);
         
         Size snap = drawingView.CurrentDrawing.GridSize;
         if (snap.Width <= 0 || snap.Height <= 0)
            return;

         // Integer division happens before the float conversion, so the start is snapped to a grid
         // multiple; for example, clip.Y=47 with a height of 20 gives 40.
         float topLine = clip.Y / snap.Height * snap.Height;
         float leftLine = clip.X / snap.Width * snap.Width;

         if (drawingView.CurrentDrawing.GridStyle == GridStyle.Dots)
         {
            
            // A one-unit dash followed by a gap of the zoomed cell width minus one leaves one dot
            // per cell along each horizontal line. In the Dots style no vertical lines are drawn.
            bluePen.DashPattern = 
               new float[]{1, Elrevia.Together.DrawingSurface.Util.ZoomHelper.scale(snap.Width, drawingView.ZoomFactor) - 1};
            bluePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            for (float y = topLine; y < clip.Bottom; y += snap.Height)
            {
               g.DrawLine(bluePen, leftLine, y, clip.Right, y);
               bluePen.DashOffset = 0;
            }
         }
         else if (drawingView.CurrentDrawing.GridStyle == GridStyle.Lines)
         {
            for (float y = topLine; y < clip.Bottom; y += snap.Height)
            {
               g.DrawLine(bluePen, leftLine, y, clip.Right, y);
            }
            for (float x = leftLine; x < clip.Right; x += snap.Width)
            {
               g.DrawLine(bluePen, x, topLine, x, clip.Bottom);
            }
         }
      }

      protected void drawPageBorders(IDrawingGraphics g)
      {
         // Black with alpha 50, so the borders show faintly over the shapes.
         Pen borderPen = new Pen(Color.FromArgb(50, 0, 0, 0));

         Rectangle clip = g.GetClip();
         SizeF pageSizePix = drawingView.CurrentDrawing.getPageSize(g);
         pageSizePix.Width *= g.DpiX;
         pageSizePix.Height *= g.DpiY;

         // Pages smaller than 10 pixels on either side are skipped, which avoids drawing a dense
         // mesh of lines.
         if (pageSizePix.Width < 10 || pageSizePix.Height < 10)
            return;

         //draw vertical lines
         for(float c = (float)Math.Ceiling((float)clip.Left / pageSizePix.Width); c * pageSizePix.Width < clip.Right; c++)
         {
            g.DrawLine(borderPen, c * pageSizePix.Width, clip.Top, c * pageSizePix.Width, clip.Bottom);
         }

         //draw horizontal lines
         for(float c = (float)Math.Ceiling((float)clip.Top / pageSizePix.Height); c * pageSizePix.Height < clip.Bottom; c++)
         {
            g.DrawLine(borderPen, clip.Left, c * pageSizePix.Height, clip.Right, c * pageSizePix.Height);
         }
      }
   }
}
