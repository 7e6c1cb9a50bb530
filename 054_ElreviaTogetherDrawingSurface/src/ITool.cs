/*
 * Input handler for the drawing view. The view is pushed in through the write-only DrawingView
 * property, and extra data arrives through setData. After that, the tool receives WinForms mouse,
 * drag-and-drop, keyboard, focus, menu and scroll notifications as separate calls.
 */
using System;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface
{
    public interface ITool
    {
        /// <summary>
        /// Write-only, so a tool cannot read back its view.
        /// </summary>
        IDrawingView DrawingView
        {
            set;
        }
        /// <summary>
        /// Takes a params object array, so callers may pass any number of untyped arguments.
        /// </summary>
        void setData(params object[] data);
        bool Activatable
        {
            get;
            set;
        }
        void deactivate();

        void MouseDown(MouseEventArgs evt);
        /// <summary>
        /// MouseDrag is a mouse-move with the button down, unlike DragOver and the other
        /// DragEventArgs members, which belong to WinForms drag-and-drop.
        /// </summary>
        void MouseDrag(MouseEventArgs evt);
        void MouseUp(MouseEventArgs evt);
        void MouseMove(MouseEventArgs evt);
        void MouseLeave(EventArgs evt);
        void MouseEnter(EventArgs evt);
        void MouseHover(EventArgs evt);

        void DragEnter(DragEventArgs evt);
        void DragDrop(DragEventArgs evt);
        void DragLeave(EventArgs evt);
        void DragOver(DragEventArgs evt);

        /// <summary>
        /// Receives the raw window Message and returns a bool, unlike KeyDown, which returns
        /// nothing.
        /// </summary>
        bool ProcessKeyMessage(Message m);
        void KeyDown(KeyEventArgs evt);
        void LostFocus(EventArgs evt);

        void MenuPopup(EventArgs args);
        void ScrollValueChanged();
    }
}
