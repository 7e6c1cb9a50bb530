/*
 * Drag-dock object for toolbar buttons. When the drag target is a TToolBar, it draws its own
 * outline snapped to the slot where the button would land; any other target uses the inherited
 * dock image. DrawDragDockImage and EraseDragDockImage pair up through FImageDrawn. ToolDockImage
 * keeps the last drawn rectangle in FLastDockRect, so erasing paints over exactly what was drawn
 * and an unmoved outline is left alone.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ComCtrls
{
    public class TToolBarDockObject : TDragDockObject 
    {
        /// <summary>
        /// Class reference whose factory method returns a new TToolBarDockObject for the given
        /// control.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
        public class TToolBarDockObjectMetaclass : TDragDockObject.TDragDockObjectClass
        {
            public static TToolBarDockObjectMetaclass Instance;

            public TToolBarDockObjectMetaclass()
            {
                FInstanceTypeHandle = typeof(TToolBarDockObject).TypeHandle;
                FClassParent = TDragDockObject.TDragDockObjectClass.ClassInstance;
            }

            static TToolBarDockObjectMetaclass()
            {
                Instance = new TToolBarDockObject.TToolBarDockObjectMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TToolBarDockObject).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(TControl AControl)
            {
                return (object)new TToolBarDockObject(AControl);
            }
        }

        /// <summary>
        /// Screen rectangle of the toolbar outline last drawn; it is reset to empty when the
        /// inherited image is drawn instead.
        /// </summary>
        private TRect FLastDockRect;
        /// <summary>
        /// True while a toolbar outline is on screen, so the next erase goes through ToolDockImage
        /// instead of the inherited eraser.
        /// </summary>
        private bool FImageDrawn;
        
        /// <summary>
        /// Moves the dock rectangle so its top-left is at the drag position, keeping its size. For
        /// example, (10,10,60,40) with DragPos (100,120) becomes (100,120,150,150).
        /// </summary>
        protected internal override void AdjustDockRect(
                        TRect ARect
            )
        {
            base.AdjustDockRect(ARect);
            TRect rect = this.DockRect;
            this.DockRect = rect.GetOffset(this.DragPos.X - rect.Left, this.DragPos.Y - rect.Top);
        }
        
        protected internal override void DrawDragDockImage(
            )
        {
            if (this.DragTarget is TToolBar)
            {
                this.FImageDrawn = true;
                this.ToolDockImage(false);
            }
            else
            {
                this.FLastDockRect = Elrevia.Vcl.Types.Unit.Rect(0, 0, 0, 0);
                base.DrawDragDockImage();
            }
        }
        
        protected internal override void EraseDragDockImage(
            )
        {
            if (this.FImageDrawn)
            {
                this.FImageDrawn = false;
                this.ToolDockImage(true);
            }
            else
                base.EraseDragDockImage();
        }
        
        /// <summary>
        /// Returns cursor -12 when the drop is accepted and -13 otherwise; X and Y are not used.
        /// </summary>
        protected internal override TCursor GetDragCursor(
                                bool Accepted, 
                                int X, 
                                int Y
            )
        {
            if (Accepted)
                return(TCursor)(-12);
            else
                return(TCursor)(-13);
        }
        
        /// <summary>
        /// When drawing, returns true only if a new outline was painted. When erasing, returns true
        /// only if the outline would not move, in which case nothing is erased.
        /// </summary>
        protected internal virtual bool ToolDockImage(
                                bool Erase
            )
        {
            TRect dockRect = new TRect();
            int frameWidth;
            uint dc;
            bool result;
            bool drawImage;
            uint desktop;
            uint oldBrush;
            if (!Erase || this.DragTarget is TToolBar)
            {
                TToolBar toolBar = this.DragTarget as TToolBar;
                int dragIndex;
                // A button already on this toolbar passes its own index to FindButtonPos; a
                // control from elsewhere passes -1.
                if (object.Equals((object)this.Control.Parent, (object)toolBar))
                    dragIndex = Elrevia.Vcl.ComCtrls.TToolBarDockObject.FindButtonIndex(this);
                else
                    dragIndex = -1;
                TPoint position;
                int dropIndex;
                position = toolBar.ScreenToClient(this.DockRect.TopLeft);
                dropIndex = toolBar.FindButtonPos(dragIndex, position.X, position.Y);
                dockRect = this.DockRect;
                // A valid index snaps the outline to (0,0) on an empty toolbar, to just right of
                // the last button when dropping at the end, or to the top-left of the button at
                // that index. For example, a last button at Left 46 with Width 23 puts the outline
                // at x 69. The size is kept, and the rectangle is mapped to screen coordinates.
                if (dropIndex >= 0)
                {
                    if (toolBar.ButtonCount == 0)
                        position = Elrevia.Vcl.Types.Unit.Point(0, 0);
                    else
                        if (dropIndex == toolBar.ButtonCount)
                    {
                        TToolButton lastButton = toolBar[dropIndex - 1];
                        position = Elrevia.Vcl.Types.Unit.Point(lastButton.Left + lastButton.Width, lastButton.Top);
                    }
                    else
                    {
                        TToolButton button = toolBar[dropIndex];
                        position = Elrevia.Vcl.Types.Unit.Point(button.Left, button.Top);
                    }
                    dockRect = TRect.Bounds(position.X, position.Y, dockRect.Right - dockRect.Left, dockRect.Bottom - dockRect.Top);
                    Elrevia.Vcl.Windows.Unit.MapWindowPoints(toolBar.Handle, 0u, ref dockRect, 2u);
                }
                // An unchanged rectangle means the outline on screen is already correct;
                // Cancelling forces a repaint or erase anyway.
                result = !this.Cancelling && Elrevia.Vcl.Types.Unit.EqualRect(dockRect, this.FLastDockRect);
            }
            else
                result = false;
            // Erasing uses FLastDockRect, so it covers the outline that was actually drawn. A
            // non-toolbar target always erases.
            if (Erase)
            {
                drawImage = !result;
                if (drawImage)
                    dockRect = this.FLastDockRect;
            }
            else
            {
                this.DockRect = dockRect;
                result = !result;
                drawImage = result;
                if (drawImage)
                    this.FLastDockRect = dockRect;
            }
            // Paints four frameWidth-thick bars on the desktop DC with the object's brush. Top and
            // right start past a corner, and bottom and left stop short of one, so each corner is
            // painted exactly once.
            if (drawImage)
            {
                frameWidth = this.FrameWidth;
                desktop = Elrevia.Vcl.Windows.Unit.GetDesktopWindow();
                dc = Elrevia.Vcl.Windows.Unit.GetDCEx(desktop, 0u, 1026u);
                try
                {
                    oldBrush = Elrevia.Vcl.Windows.Unit.SelectObject(dc, this.Brush.Handle);
                    Elrevia.Vcl.Windows.Unit.PatBlt(dc, dockRect.Left + frameWidth, dockRect.Top, dockRect.Right - dockRect.Left - frameWidth, frameWidth, 5898313u);
                    Elrevia.Vcl.Windows.Unit.PatBlt(dc, dockRect.Right - frameWidth, dockRect.Top + frameWidth, frameWidth, dockRect.Bottom - dockRect.Top - frameWidth, 5898313u);
                    Elrevia.Vcl.Windows.Unit.PatBlt(dc, dockRect.Left, dockRect.Bottom - frameWidth, dockRect.Right - dockRect.Left - frameWidth, frameWidth, 5898313u);
                    Elrevia.Vcl.Windows.Unit.PatBlt(dc, dockRect.Left, dockRect.Top, frameWidth, dockRect.Bottom - dockRect.Top - frameWidth, 5898313u);
                    Elrevia.Vcl.Windows.Unit.SelectObject(dc, oldBrush);
                }
                finally
                {
                    // Runs in finally, so the desktop DC is released even if a drawing call
                    // throws.
                    Elrevia.Vcl.Windows.Unit.ReleaseDC(desktop, dc);
                }
            }
            
            return result;
        }
        
        public TToolBarDockObject(
                        TControl AControl
            ) : base(AControl)
        {
        }
        
        static TToolBarDockObject()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
        }
        
        /// <summary>
        /// Linear search of the target toolbar's buttons for the dragged control, returning -1 when
        /// it is absent.
        /// </summary>
        private static int FindButtonIndex(
                        [System.Runtime.InteropServices.In] Elrevia.Vcl.ComCtrls.TToolBarDockObject dockObject
            )
        {
            TToolBar toolBar = dockObject.DragTarget as TToolBar;
            for (int index = 0; index < toolBar.ButtonCount; index++)
                if (object.Equals((object)toolBar[index], (object)dockObject.Control))
                    return index;
            return -1;
        }
    };
}
