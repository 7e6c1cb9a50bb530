using System;
using System.Drawing;

namespace Elrevia.Together.DrawingSurface
{
    /// <summary>
    /// Holder of different options while painting.
    /// </summary>
    public class PaintOptions {
        /// <summary>
        /// Int32.MinValue in both coordinates marks an origin that was not given. Only the
        /// four-argument constructor replaces it.
        /// </summary>
        public static Point DEFAULT_ORIGIN = new Point(Int32.MinValue, Int32.MinValue);

        private int paintMode;
        /// <summary>
        /// Zero means "not set": LineZoom then follows Zoom. With zoom 2, LineZoom reads 2 until
        /// set, e.g. to 1; setting 0 again restores following.
        /// </summary>
        private float lineZoom = 0;
        private bool useVisibleClip = true;
        private float zoom = 1;
        /// <summary>
        /// Clip bounds stay empty unless passed to the four-argument constructor or set later.
        /// </summary>
        private System.Drawing.Rectangle clipBounds = System.Drawing.Rectangle.Empty;
        private Point graphicsOrigin = DEFAULT_ORIGIN;

        /// <summary>
        /// Default options construcotr.
        /// </summary>
        public PaintOptions() {}

        /// <summary>
        /// Options constructor.
        /// </summary>
        /// <param name="zoom">zoom used when painting</param>
        public PaintOptions(float zoom)
        {
            // paintMode stays 0 when it is not passed.
            this.zoom = zoom;
        }

        /// <summary>
        /// Options constructor.
        /// </summary>
        /// <param name="zoom">zoom used when painting</param>
        /// <param name="paintMode">paint mode used when painting</param>
        public PaintOptions(float zoom, int paintMode) : this(zoom)
        {
            this.paintMode = paintMode;
        }

        /// <summary>
        /// Options constructor.
        /// </summary>
        /// <param name="zoom">zoom used when painting</param>
        /// <param name="paintMode">paint mode used when painting</param>
        /// <param name="clipBounds">clip bounds used when painting</param>
        /// <param name="graphicsOrigin">graphics's origin used when painting</param>
        public PaintOptions(float zoom, int paintMode, System.Drawing.Rectangle clipBounds, Point graphicsOrigin) : this(zoom, paintMode)
        {
            this.clipBounds = clipBounds;
            this.graphicsOrigin = graphicsOrigin;
        }

        /// <summary>
        /// The zoom used when painting.
        /// </summary>
        public float Zoom
        {
            get
            {
                return zoom;
            }
            set
            {
                zoom = value;
            }
        }
        
        /// <summary>
        /// The line zoom used when painting. In most cases the line zoom is 1.
        /// </summary>
        public float LineZoom
        {
            get
            {
                // Returns the zoom when no separate line zoom has been set.
                return lineZoom == 0 ? zoom : lineZoom;
            }
            set
            {
                lineZoom = value;
            }
        }
        
        /// <summary>
        /// The paint mode used when painting.
        /// </summary>
        public int PaintMode
        {
            get
            {
                return paintMode;
            }
            set
            {
                paintMode = value;
            }
        }

        /// <summary>
        /// The clip bounds used when painting.
        /// </summary>
        public System.Drawing.Rectangle ClipBounds
        {
            get
            {
                return clipBounds;
            }
            set
            {
                clipBounds = value;
            }
        }

        /// <summary>
        /// The graphics's origin used when painting.
        /// </summary>
        public Point GraphicsOrigin
        {
            get
            {
                return graphicsOrigin;
            }
            set
            {
                graphicsOrigin = value;
            }
        }

        /// <summary>
        /// Whether to use already set clip's bounds.
        /// </summary>
        public bool UseVisibleClip
        {
            get
            {
                return useVisibleClip;
            }
            set
            {
                useVisibleClip = value;
            }
        }
	}
}
