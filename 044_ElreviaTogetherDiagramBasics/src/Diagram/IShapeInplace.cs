using System;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
    /**
     * Represents an object that marks a place within a diagram element
     * wherein changes can be made through diagram inplace editor.
     *
     * @since 11.0
     */
    public interface IShapeInplace
    {
        /// <summary>
        /// Type and Shape can be set; the other members are read only.
        /// </summary>
        string Type { get; set; }
        /// <summary>
        /// Bounds and Font set where and how the inplace editor is shown.
        /// </summary>
        System.Drawing.Rectangle Bounds { get; }
        string Text { get; }
        string ToolTip { get; }
        System.Drawing.Font Font { get; }
        IShape Shape { get; set; }

        /// <summary>
        /// The text has changed.
        /// </summary>
        /// <param name="newText"></param>
        void OnEditFinished(string newText);
    }
}
