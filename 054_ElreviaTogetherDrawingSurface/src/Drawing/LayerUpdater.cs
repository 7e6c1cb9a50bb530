/*
 * Fills a layer set with the shapes that need painting: each visible shape whose paint rectangle
 * meets the current clip puts its own delegates into the set. An exception from one shape is
 * swallowed, so the other shapes are still placed. Subclasses add extra layers on top of this.
 */
using System.Collections;
using System.Drawing;

namespace Elrevia.Together.DrawingSurface.Drawing
{
   internal class LayerUpdater : ILayerUpdater
   {
      public LayerUpdater()
      {
      }

      public virtual void fillLayers(ILayerSet layerSet, IDrawingGraphics g, ICollection shapes)
      {
         this.putShapes(layerSet, g, shapes);
      }
      public virtual void putShapes(ILayerSet layerSet, IDrawingGraphics g, ICollection shapes)
      {
         Rectangle clip = g.GetClip();
         foreach(IShape shape in shapes)
         {
            if (shape.Visible)
            {
               // Shapes wholly outside the clip are never asked to paint, which keeps the work
               // proportional to the visible area.
               if (shape.getVisibleRect(VisibleRequest.Paint).IntersectsWith(clip))
               {
                  try
                  {
                     shape.putPaint(layerSet, g, 0);
                  }
                  catch
                  {
                    // If nothing special, just carry on and do next
                  }
               }
            }
         }
      }
   }
}
