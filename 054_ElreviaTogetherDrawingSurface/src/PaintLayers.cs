/*
 * Layered painting. ILayerUpdater fills an ILayerSet for a collection of shapes, and ILayerSet
 * stores Paint delegates under layer numbers. getMinLevel and getMaxLevel give the layer range in
 * use. IShape.putPaint takes the same ILayerSet and a parent layer.
 */
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface
{
    public interface ILayerUpdater
    {
        void fillLayers(ILayerSet ls,
            IDrawingGraphics g, System.Collections.ICollection shapes);
    }

    public interface ILayerSet 
    {
        /// <summary>
        /// A Paint delegate holds no layer of its own, so the layer is passed here.
        /// </summary>
        void put(Paint p, int layerNumber);
        int getMinLevel();
        int getMaxLevel();        
    }
}
