/*
 * Contract for an interactive marker attached to a shape. Each handle knows its Owner shape and
 * the ITool that owns it. It carries settable Enabled, CanBeEnabled, Visible and Selected flags, a
 * DisplayBox for hit-testing and painting through IDrawingGraphics, and a Cursor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface
{
    public interface IHandle
    {

        /// <summary>
        /// Gets the shape that contain this container.
        /// </summary>
        IShape Owner
        {
            get;
        }

        /// <summary>
        /// Gets the tool that owns this handle.
        /// </summary>
        ITool Tool
        {
            get;
        }

        bool Enabled
        {
            get;
            set;
        }

        /// <summary>
        /// CanBeEnabled is separate from Enabled, so whether a handle may be enabled can be kept
        /// apart from whether it currently is.
        /// </summary>
        bool CanBeEnabled
        {
            get;
            set;
        }

        bool Visible
        {
            get;
            set;
        }

        bool Selected
        {
            get;
            set;
        }

        Rectangle DisplayBox
        {
            get;
        }

        /// <summary>
        /// Hit-tests against a point, while intersects tests against a whole rectangle.
        /// </summary>
        bool containsPoint(int x, int y);

        bool intersects(Rectangle box);

        /// <summary>
        /// String that identifies the handle kind.
        /// </summary>
        string Type
        {
            get;
        }

        void paint(IDrawingGraphics g);

        Cursor Cursor
        {
            get;
        }
    }
}
