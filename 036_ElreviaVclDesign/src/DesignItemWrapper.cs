/*
 * Presents a wrapped design item's rectangles to the designer in designer-surface coordinates.
 * RefreshCache fills three cached rectangles from the item, and every edge and rectangle getter
 * calls it first. While the designer's drag action is daMove, the getters shift the cached values
 * by the stored offset. SetOffset clears the cache flag so the next read recomputes from the item.
 * SetBoundsRect writes rectangles directly and sets the flag, so later reads return those values
 * until the offset changes.
 */
namespace Elrevia.Vcl.Design
{
    using Elrevia.Delphi;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl.Units;

    internal partial class DesignItemWrapper : IItemWrapper
    {
        /// <summary>
        /// The item whose parent-relative or global rectangles are converted. It is set once by the
        /// constructor.
        /// </summary>
        internal IItemEx WrappedItem;
        /// <summary>
        /// When true, RefreshCache returns early and keeps the current rectangles. SetBoundsRect
        /// sets it and SetOffset clears it.
        /// </summary>
        internal bool CacheValid;
        internal TRect ClientBounds;
        internal TRect DesignBounds;
        /// <summary>
        /// The padded rectangle in designer coordinates. SetBoundsRect uses its distance from
        /// DesignBounds as the padding to keep.
        /// </summary>
        internal TRect PaddedDesignBounds;
        /// <summary>
        /// Drag displacement added to every getter result while DragAction is daMove. It is never
        /// folded into the cached rectangles themselves.
        /// </summary>
        internal TPoint Offset2;
        internal TDesigner Designer;

        /// <summary>
        /// Recomputes all three cached rectangles from the wrapped item unless CacheValid is set.
        /// This method itself never sets the flag.
        /// </summary>
        internal void RefreshCache()
        {
            if (this.CacheValid)
            {
                return;
            }
            // With a parent, the item's rectangles are parent-local, so each corner goes through
            // the parent's LocalToGlobal and then the surface's GlobalToDesigner.
            IItem parent = this.WrappedItem.Parent;
            if (parent != null)
            {
                TRect bounds = this.WrappedItem.BoundsRect;
                TRect padded = this.WrappedItem.PaddedBoundsRect;
                TRect client = this.WrappedItem.ClientRect;
                this.DesignBounds.TopLeft = this.ParentToDesigner(parent, bounds.TopLeft);
                this.DesignBounds.BottomRight = this.ParentToDesigner(parent, bounds.BottomRight);
                this.PaddedDesignBounds.TopLeft = this.ParentToDesigner(parent, padded.TopLeft);
                this.PaddedDesignBounds.BottomRight = this.ParentToDesigner(parent, padded.BottomRight);
                this.ClientBounds.TopLeft = this.ParentToDesigner(parent, client.TopLeft);
                this.ClientBounds.BottomRight = this.ParentToDesigner(parent, client.BottomRight);
            }
            else
            {
                // With no parent, the bounds and padded bounds are taken as global and only
                // converted to designer space.
                this.DesignBounds = this.WrappedItem.BoundsRect;
                this.DesignBounds.TopLeft = this.Designer.DesignSurface.GlobalToDesigner(this.DesignBounds.TopLeft);
                this.DesignBounds.BottomRight = this.Designer.DesignSurface.GlobalToDesigner(this.DesignBounds.BottomRight);
                this.PaddedDesignBounds = this.WrappedItem.PaddedBoundsRect;
                this.PaddedDesignBounds.TopLeft = this.Designer.DesignSurface.GlobalToDesigner(this.PaddedDesignBounds.TopLeft);
                this.PaddedDesignBounds.BottomRight = this.Designer.DesignSurface.GlobalToDesigner(this.PaddedDesignBounds.BottomRight);
                // The client rectangle is copied here without any coordinate conversion.
                this.ClientBounds = this.WrappedItem.ClientRect;
            }
        }

        /// <summary>
        /// Maps one point from the parent's local space to designer space in two steps: local to
        /// global, then global to designer.
        /// </summary>
        private TPoint ParentToDesigner(IItem parent, TPoint point)
        {
            return this.Designer.DesignSurface.GlobalToDesigner(parent.LocalToGlobal(point));
        }

        public DesignItemWrapper([In] IItemEx AItem, TDesigner ADesigner)
        {
            this.WrappedItem = AItem;
            this.Designer = ADesigner;
        }

        /// <summary>
        /// Each explicit interface member only forwards to the matching protected internal method
        /// of the same name.
        /// </summary>
        int IItemWrapper.GetLeft()
        {
            return this.GetLeft();
        }

        protected internal int GetLeft()
        {
            this.RefreshCache();
            // Example: DesignBounds.Left 10 with Offset2 (5, 3) returns 15 during a move and 10
            // otherwise. The other edge getters follow the same pattern with X or Y.
            return ((this.Designer.DragAction == TDragAction.daMove) ? (this.DesignBounds.Left + this.Offset2.X) : this.DesignBounds.Left);
        }

        int IItemWrapper.GetTop()
        {
            return this.GetTop();
        }

        protected internal int GetTop()
        {
            this.RefreshCache();
            return ((this.Designer.DragAction == TDragAction.daMove) ? (this.DesignBounds.Top + this.Offset2.Y) : this.DesignBounds.Top);
        }

        int IItemWrapper.GetRight()
        {
            return this.GetRight();
        }

        protected internal int GetRight()
        {
            this.RefreshCache();
            return ((this.Designer.DragAction == TDragAction.daMove) ? (this.DesignBounds.Right + this.Offset2.X) : this.DesignBounds.Right);
        }

        int IItemWrapper.GetBottom()
        {
            return this.GetBottom();
        }

        protected internal int GetBottom()
        {
            this.RefreshCache();
            return ((this.Designer.DragAction == TDragAction.daMove) ? (this.DesignBounds.Bottom + this.Offset2.Y) : this.DesignBounds.Bottom);
        }

        TPoint IItemWrapper.GetOffset()
        {
            return this.GetOffset();
        }

        /// <summary>
        /// Returns the raw offset whatever the drag action. It does not refresh the cache.
        /// </summary>
        protected internal TPoint GetOffset()
        {
            return this.Offset2;
        }

        IItemEx IItemWrapper.GetItem()
        {
            return this.GetItem();
        }

        protected internal IItemEx GetItem()
        {
            return this.WrappedItem;
        }

        int IItemWrapper.GetPaddedLeft()
        {
            return this.GetPaddedLeft();
        }

        /// <summary>
        /// Same as GetLeft but reads the padded rectangle, so padding moves with the item during a
        /// drag.
        /// </summary>
        protected internal int GetPaddedLeft()
        {
            this.RefreshCache();
            return ((this.Designer.DragAction == TDragAction.daMove) ? (this.PaddedDesignBounds.Left + this.Offset2.X) : this.PaddedDesignBounds.Left);
        }

        int IItemWrapper.GetPaddedTop()
        {
            return this.GetPaddedTop();
        }

        protected internal int GetPaddedTop()
        {
            this.RefreshCache();
            return ((this.Designer.DragAction == TDragAction.daMove) ? (this.PaddedDesignBounds.Top + this.Offset2.Y) : this.PaddedDesignBounds.Top);
        }

        int IItemWrapper.GetPaddedRight()
        {
            return this.GetPaddedRight();
        }

        protected internal int GetPaddedRight()
        {
            this.RefreshCache();
            return ((this.Designer.DragAction == TDragAction.daMove) ? (this.PaddedDesignBounds.Right + this.Offset2.X) : this.PaddedDesignBounds.Right);
        }

        int IItemWrapper.GetPaddedBottom()
        {
            return this.GetPaddedBottom();
        }

        protected internal int GetPaddedBottom()
        {
            this.RefreshCache();
            return ((this.Designer.DragAction == TDragAction.daMove) ? (this.PaddedDesignBounds.Bottom + this.Offset2.Y) : this.PaddedDesignBounds.Bottom);
        }

        void IItemWrapper.SetOffset(TPoint APoint)
        {
            this.SetOffset(APoint);
        }

        protected internal void SetOffset([In] TPoint APoint)
        {
            // Only a real change of either coordinate invalidates the cache. Setting the same
            // point again keeps any bounds written by SetBoundsRect.
            if ((this.Offset2.X != APoint.X) || (this.Offset2.Y != APoint.Y))
            {
                this.Offset2 = APoint;
                this.CacheValid = false;
            }
        }

        void IItemWrapper.SetBoundsRect(TRect ARect)
        {
            this.SetBoundsRect(ARect);
        }

        /// <summary>
        /// Replaces the bounds with ARect and moves the padded bounds with it, keeping the current
        /// padding on each side. It reads the cached fields as they are, without calling
        /// RefreshCache first.
        /// </summary>
        protected internal void SetBoundsRect([In] TRect ARect)
        {
            TRect rect;
            // Per-side inset of the design bounds inside the padded bounds. Example: bounds
            // (10,10,50,40) and padded (8,8,52,42) give (2,2,-2,-2).
            rect.Left = this.DesignBounds.Left - this.PaddedDesignBounds.Left;
            rect.Top = this.DesignBounds.Top - this.PaddedDesignBounds.Top;
            rect.Right = this.DesignBounds.Right - this.PaddedDesignBounds.Right;
            rect.Bottom = this.DesignBounds.Bottom - this.PaddedDesignBounds.Bottom;
            // Continuing the example, ARect (20,20,60,50) gives padded bounds (18,18,62,52).
            this.DesignBounds = ARect;
            this.PaddedDesignBounds = Elrevia.Vcl.Units.Types.Rect(this.DesignBounds.Left - rect.Left, this.DesignBounds.Top - rect.Top, this.DesignBounds.Right - rect.Right, this.DesignBounds.Bottom - rect.Bottom);
            // With a parent, ARect is treated as parent-local and converted like in RefreshCache.
            // Without one, it is stored unchanged. ClientBounds is not touched in either case.
            IItem parent = this.WrappedItem.Parent;
            if (parent != null)
            {
                this.DesignBounds.TopLeft = this.Designer.DesignSurface.GlobalToDesigner(parent.LocalToGlobal(this.DesignBounds.TopLeft));
                this.DesignBounds.BottomRight = this.Designer.DesignSurface.GlobalToDesigner(parent.LocalToGlobal(this.DesignBounds.BottomRight));
                this.PaddedDesignBounds.TopLeft = this.Designer.DesignSurface.GlobalToDesigner(parent.LocalToGlobal(this.PaddedDesignBounds.TopLeft));
                this.PaddedDesignBounds.BottomRight = this.Designer.DesignSurface.GlobalToDesigner(parent.LocalToGlobal(this.PaddedDesignBounds.BottomRight));
            }
            // Marking the cache valid stops the next getter from overwriting these rectangles with
            // the item's own values. They stay until SetOffset clears the flag.
            this.CacheValid = true;
        }

        TRect IItemWrapper.GetBoundsRect()
        {
            return this.GetBoundsRect();
        }

        protected internal TRect GetBoundsRect()
        {
            this.RefreshCache();
            // OffsetRect shifts the whole cached rectangle by Offset2 only during a move. The
            // returned copy is offset, and the cached field keeps its unshifted value.
            return ((this.Designer.DragAction == TDragAction.daMove) ? Elrevia.Vcl.Design.Units.Designer.OffsetRect(this.DesignBounds, this.Offset2.X, this.Offset2.Y) : this.DesignBounds);
        }

        TRect IItemWrapper.GetPaddedBoundsRect()
        {
            return this.GetPaddedBoundsRect();
        }

        protected internal TRect GetPaddedBoundsRect()
        {
            this.RefreshCache();
            return ((this.Designer.DragAction == TDragAction.daMove) ? Elrevia.Vcl.Design.Units.Designer.OffsetRect(this.PaddedDesignBounds, this.Offset2.X, this.Offset2.Y) : this.PaddedDesignBounds);
        }

        TRect IItemWrapper.GetClientRect()
        {
            return this.GetClientRect();
        }

        protected internal TRect GetClientRect()
        {
            this.RefreshCache();
            // The client rectangle gets the same drag shift as the bounds, even though
            // RefreshCache may have left it unconverted when the item has no parent.
            return ((this.Designer.DragAction == TDragAction.daMove) ? Elrevia.Vcl.Design.Units.Designer.OffsetRect(this.ClientBounds, this.Offset2.X, this.Offset2.Y) : this.ClientBounds);
        }
    }
}
