/*
 * Wraps a TControl being designed, held in Instance, as an item on a design surface, and answers
 * the surface's questions about its geometry, parent, z-order and dragging. The protected internal
 * methods do the work, and each interface member is an explicit implementation that forwards to
 * the method of the same name. FDragging, FPaint and FPaintRect are shared by the drag members:
 * SetDragging(true) stores the current bounds, SetBoundsRect moves the control during the drag,
 * and DragCanceled puts the stored bounds back. Guideline, child, marking, deletion and editing
 * queries are handed on unchanged to DesignItemBase.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
using System.ComponentModel;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Elrevia.Vcl.Design
{
    internal partial class ControlItem : DesignItemBase, IItem, IItemEx, IInternalItem, IControlDragger, IItemGuidelines
    {
        /// <summary>
        /// Instance is cast to TControl here and throughout the class, so an instance of any other
        /// type makes these members throw InvalidCastException.
        /// </summary>
        protected internal override void Invalidate()
        {
            ((TControl)this.Instance).Invalidate();
        }

        /// <summary>
        /// Returns the control's BoundsRect as it reports it, without margins; GetPaddedBoundsRect
        /// adds those.
        /// </summary>
        protected internal TRect GetBoundsRect()
        {
            TRect LResult = ((TControl)this.Instance).BoundsRect;
            return LResult;
        }

        /// <summary>
        /// Explicit interface members like this one only forward to the protected internal method,
        /// so a change in behaviour belongs in that method.
        /// </summary>
        TRect IItem.GetBoundsRect()
        {
            return this.GetBoundsRect();
        }

        /// <summary>
        /// Builds a new ParentItem around the control's parent on every call, so two calls give two
        /// distinct wrapper objects; a control with no parent yields null.
        /// </summary>
        protected internal IItem GetParent()
        {
            IItem LResult = null;
            if ((object)((TControl)this.Instance).Parent != null)
            {
                LResult = new ParentItem(((TControl)this.Instance).Parent, this.Designer, this.FSurface);
            }
            return LResult;
        }

        IItem IItem.GetParent()
        {
            return this.GetParent();
        }

        IItem IInternalItem.GetParent()
        {
            return this.GetParent();
        }

        /// <summary>
        /// Converts a screen point to the control's client coordinates; LocalToGlobal below does
        /// the reverse mapping.
        /// </summary>
        protected internal TPoint GlobalToLocal([In] TPoint Point)
        {
            TPoint LResult = ((TControl)this.Instance).ScreenToClient(Point);
            return LResult;
        }

        TPoint IItem.GlobalToLocal(TPoint Point)
        {
            return this.GlobalToLocal(Point);
        }

        protected internal TPoint LocalToGlobal([In] TPoint Point)
        {
            TPoint LResult = ((TControl)this.Instance).ClientToScreen(Point);
            return LResult;
        }

        TPoint IItem.LocalToGlobal(TPoint Point)
        {
            return this.LocalToGlobal(Point);
        }

        /// <summary>
        /// Moving the control outside a drag clears FPaint; during a drag FPaint keeps the value
        /// SetDragging gave it.
        /// </summary>
        protected internal void SetBoundsRect([In] TRect Value)
        {
            ((TControl)this.Instance).BoundsRect = Value;
            if (!FDragging) FPaint = false;
        }

        void IItem.SetBoundsRect(TRect Value)
        {
            this.SetBoundsRect(Value);
        }

        /// <summary>
        /// The target item's component must be a TWinControl, or the cast throws
        /// InvalidCastException before the parent is changed.
        /// </summary>
        protected internal void SetParent([In] IItem Item)
        {
            ((TControl)this.Instance).Parent = (TWinControl)Elrevia.Vcl.Design.Units.Designer.ExtractComponent(Item);
        }

        void IInternalItem.SetParent(IItem Item)
        {
            this.SetParent(Item);
        }

        protected internal void Show()
        {
            ((TControl)this.Instance).Show();
        }

        void IInternalItem.Show()
        {
            this.Show();
        }

        /// <summary>
        /// True raises the control above its siblings; false drops it below them.
        /// </summary>
        protected internal void ZOrder(bool Front)
        {
            if (Front)
            {
                ((TControl)GetControl()).BringToFront();
            }
            else
            {
                ((TControl)GetControl()).SendToBack();
            }
        }

        void IInternalItem.ZOrder(bool Front)
        {
            this.ZOrder(Front);
        }

        protected internal TControl GetControl()
        {
            TControl LResult = ((TControl)this.Instance);
            return LResult;
        }

        TControl IControlDragger.GetControl()
        {
            return this.GetControl();
        }

        /// <summary>
        /// Acts only on a real change, so a repeated SetDragging(true) keeps the first stored
        /// rectangle. Starting a drag stores the bounds in FPaintRect for DragCanceled and clears
        /// FPaint; ending it sets FPaint again.
        /// </summary>
        protected internal void SetDragging(bool Value)
        {
            if (Value != FDragging)
            {
                FDragging = Value;
                if (FDragging) FPaintRect = ((TControl)this.Instance).BoundsRect;
                FPaint = !FDragging;
            }
        }

        void IControlDragger.SetDragging(bool Value)
        {
            this.SetDragging(Value);
        }

        /// <summary>
        /// Restores the bounds stored when SetDragging(true) last ran. Without an earlier drag
        /// start it applies whatever FPaintRect holds, which is the default rectangle if nothing
        /// was stored.
        /// </summary>
        protected internal void DragCanceled()
        {
            ((TControl)this.Instance).BoundsRect = FPaintRect;
        }

        void IControlDragger.DragCanceled()
        {
            this.DragCanceled();
        }

        /// <summary>
        /// Each call builds a new DragImage2 over the control and the surface.
        /// </summary>
        protected internal IDragImage GetDragImage()
        {
            IDragImage LResult = new DragImage2((TControl)this.Instance, FSurface);
            return LResult;
        }

        IDragImage IItemEx.GetDragImage()
        {
            return this.GetDragImage();
        }

        /// <summary>
        /// Looks up the surface guidelines for this component once and caches them in FGuidelines.
        /// The object returned is this item, whose IItemGuidelines members forward to
        /// DesignItemBase.
        /// </summary>
        protected internal IItemGuidelines GetGuidelines()
        {
            if (FGuidelines == null)
            {
                FGuidelines = DesignEditors.GuidelinesFor(this.Designer, this.Component, FSurface.Control);
            }
            IItemGuidelines LResult = this;
            return LResult;
        }

        IItemGuidelines IItemEx.GetGuidelines()
        {
            return this.GetGuidelines();
        }

        /// <summary>
        /// Gives the space the control takes up including its Margins. A parented control starts
        /// from BoundsRect, and a parentless one is placed relative to its own client origin.
        /// Example: Left 100, Top 50, ClientOrigin (108,80), Width 200, ClientWidth 184, Height 150
        /// and ClientHeight 120 give (-8,-30,192,120). Margins of 3 on each side then widen this to
        /// (-11,-33,195,123).
        /// </summary>
        protected internal TRect GetPaddedBoundsRect()
        {
            TControl LControl = ((TControl)this.Instance);
            TRect LResult = new TRect();
            if ((object)LControl.Parent == null)
            {
                LResult.Left = LControl.Left - LControl.ClientOrigin.X;
                LResult.Top = LControl.Top - LControl.ClientOrigin.Y;
                // Client size plus the non-client difference equals the full Width, so Right works
                // out to Left + Width; Bottom likewise works out to Top + Height.
                LResult.Right = LControl.ClientWidth + (LControl.Width - LControl.ClientWidth) + LResult.Left;
                LResult.Bottom = LControl.ClientHeight + (LControl.Height - LControl.ClientHeight) + LResult.Top;
            }
            else
            {
                LResult = LControl.BoundsRect;
            }
            // Margins are subtracted at the top-left and added at the bottom-right, so the
            // rectangle grows outward; each margin is cast to int first.
            LResult.Left = LResult.Left - (int)LControl.Margins.Left;
            LResult.Top = LResult.Top - (int)LControl.Margins.Top;
            LResult.Right = LResult.Right + (int)LControl.Margins.Right;
            LResult.Bottom = LResult.Bottom + (int)LControl.Margins.Bottom;
            return LResult;
        }

        TRect IItemEx.GetPaddedBoundsRect()
        {
            return this.GetPaddedBoundsRect();
        }

        /// <summary>
        /// Tests whether the parent's window is visible, not whether the control itself is. A
        /// parentless control counts as not showing.
        /// </summary>
        protected internal bool GetShowing()
        {
            bool LResult;
            if ((object)((TControl)this.Instance).Parent != null)
            {
                LResult = (int)Windows.IsWindowVisible(((TControl)this.Instance).Parent.Handle) != 0;
            }
            else
            {
                LResult = false;
            }
            return LResult;
        }

        bool IItemEx.GetShowing()
        {
            return this.GetShowing();
        }

        /// <summary>
        /// The surface is kept for parent wrappers, drag images and the guidelines lookup.
        /// </summary>
        public ControlItem(TControl Control, [In] IDesigner Designer, DesignSurface2 ASurface) : base(Control, Designer)
        {
            FSurface = ASurface;
        }

        /// <summary>
        /// Forces VCLSurface's static constructor to run before ControlItem's members are used.
        /// </summary>
        static ControlItem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(VCLSurface).TypeHandle);
        }

        /// <summary>
        /// From here through Edit, every member passes straight through to DesignItemBase and adds
        /// no behaviour of its own; these members expose the base behaviour through the class's
        /// interfaces.
        /// </summary>
        protected internal int GetCount()
        {
            int LResult = (int)base.GetCount();
            return LResult;
        }

        int IItemGuidelines.GetCount()
        {
            return this.GetCount();
        }

        protected internal TGuideType GetGuideType(int Index)
        {
            TGuideType LResult = base.GetGuideType(Index);
            return LResult;
        }

        TGuideType IItemGuidelines.GetGuideType(int Index)
        {
            return this.GetGuideType(Index);
        }

        protected internal int GetGuideOffset(int Index)
        {
            int LResult = (int)base.GetGuideOffset(Index);
            return LResult;
        }

        int IItemGuidelines.GetGuideOffset(int Index)
        {
            return this.GetGuideOffset(Index);
        }

        protected internal IItem GetChildren(int Index)
        {
            IItem LResult = base.GetChildren(Index);
            return LResult;
        }

        IItem IInternalItem.GetChildren(int Index)
        {
            return this.GetChildren(Index);
        }

        protected internal int GetChildCount()
        {
            int LResult = (int)base.GetChildCount();
            return LResult;
        }

        int IInternalItem.GetChildCount()
        {
            return this.GetChildCount();
        }

        protected internal IComponentEditor GetEditor()
        {
            IComponentEditor LResult = base.GetEditor();
            return LResult;
        }

        IComponentEditor IInternalItem.GetEditor()
        {
            return this.GetEditor();
        }

        protected internal bool GetMarked()
        {
            bool LResult = base.GetMarked();
            return LResult;
        }

        bool IInternalItem.GetMarked()
        {
            return this.GetMarked();
        }

        protected internal void SetMarked(bool Value)
        {
            base.SetMarked(Value);
        }

        void IInternalItem.SetMarked(bool Value)
        {
            this.SetMarked(Value);
        }

        protected internal void FlipChildren()
        {
            base.FlipChildren();
        }

        void IInternalItem.FlipChildren()
        {
            this.FlipChildren();
        }

        protected internal bool Contains([In] IItem Item)
        {
            bool LResult = base.Contains(Item);
            return LResult;
        }

        bool IItem.Contains(IItem Item)
        {
            return this.Contains(Item);
        }

        protected internal void Delete()
        {
            base.Delete();
        }

        void IItem.Delete()
        {
            this.Delete();
        }

        protected internal bool Equals([In] IItem Item)
        {
            bool LResult = base.Equals(Item);
            return LResult;
        }

        bool IItem.Equals(IItem Item)
        {
            return this.Equals(Item);
        }

        protected internal TRect GetExtendedRect()
        {
            TRect LResult = base.GetExtendedRect();
            return LResult;
        }

        TRect IItem.GetExtendedRect()
        {
            return this.GetExtendedRect();
        }

        protected internal TRect GetClientRect()
        {
            TRect LResult = base.GetClientRect();
            return LResult;
        }

        TRect IItem.GetClientRect()
        {
            return this.GetClientRect();
        }

        protected internal bool IsContainer()
        {
            bool LResult = base.IsContainer();
            return LResult;
        }

        bool IItem.IsContainer()
        {
            return this.IsContainer();
        }

        protected internal bool HasSelectableChildren()
        {
            bool LResult = base.HasSelectableChildren();
            return LResult;
        }

        bool IItem.HasSelectableChildren()
        {
            return this.HasSelectableChildren();
        }

        protected internal bool Selectable()
        {
            bool LResult = base.Selectable();
            return LResult;
        }

        bool IItem.Selectable()
        {
            return this.Selectable();
        }

        protected internal void ValidateDeletable()
        {
            base.ValidateDeletable();
        }

        void IItem.ValidateDeletable()
        {
            this.ValidateDeletable();
        }

        protected internal void Edit()
        {
            base.Edit();
        }

        void IItem.Edit()
        {
            this.Edit();
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ControlItemFactory : DesignItemBase.DesignItemBaseFactory
        {
            /// <summary>
            /// Records ControlItem as the type this factory builds and links it to the
            /// DesignItemBase factory as its parent entry.
            /// </summary>
            public ControlItemFactory()
            {
                this.FInstanceTypeHandle = typeof(ControlItem).TypeHandle;
                this.FClassParent = DesignItemBase.DesignItemBaseFactory.DesignItemBaseFactoryInstance;
            }

            /// <summary>
            /// Creates the shared factory instance first, then forces ControlItem's static
            /// constructor to run, and that constructor in turn runs VCLSurface's.
            /// </summary>
            static ControlItemFactory()
            {
                ControlItemFactoryInstance = (ControlItem.ControlItemFactory)new ControlItem.ControlItemFactory();
                RuntimeHelpers.RunClassConstructor(typeof(ControlItem).TypeHandle);
            }

            /// <summary>
            /// Each call returns a new ControlItem typed as object, so callers must cast the
            /// result.
            /// </summary>
            public virtual object CreateInstance(TControl Control, [In] IDesigner Designer, DesignSurface2 ASurface)
            {
                object LResult = (object)new ControlItem(Control, Designer, ASurface);
                return LResult;
            }

        }
    }
}
