/*
 * Presents one control on the design surface as an item that the designer can measure, move,
 * reparent, reorder and drag. Geometry and visibility queries read the wrapped Instance as a
 * TControl, so the item itself stores only the surface, a drag snapshot and cached guidelines.
 * Dragging forms a small state machine: SetDragging(true) saves the bounds, DragCanceled restores
 * them, and FDragFinished is true only after a drag ends, until a new drag starts or the bounds
 * are set outside a drag. Most remaining members forward to AbstractComponentItem and are bound to
 * the interfaces explicitly, so interface calls land on these versions.
 */
using Elrevia.Vcl.Design;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design
{
    internal partial class ControlItem : AbstractComponentItem, IItem, IItemEx, IInternalItem, IDragController, IItemGuidelines
    {
        protected internal override void Invalidate()
        {
            (Instance as TControl).Invalidate();
        }

        protected internal TRect GetBoundsRect()
        {
            return (Instance as TControl).BoundsRect;
        }

        TRect IItem.GetBoundsRect()
        {
            return this.GetBoundsRect();
        }

        /// <summary>
        /// Builds a new WinControlItem around the parent control on every call, so two calls return
        /// distinct objects that must be compared with Equals. A control with no parent gives null.
        /// </summary>
        protected internal IItem GetParent()
        {
            return (Instance as TControl).Parent != null ? new WinControlItem((Instance as TControl).Parent, Designer, FSurface) : null;
        }

        IItem IInternalItem.GetParent()
        {
            return this.GetParent();
        }

        IItem IItem.GetParent()
        {
            return this.GetParent();
        }

        /// <summary>
        /// Converts a screen point into this control's client coordinates. The drop target uses
        /// this to place pasted components.
        /// </summary>
        protected internal TPoint GlobalToLocal([In] TPoint Point)
        {
            return (Instance as TControl).ScreenToClient(Point);
        }

        TPoint IItem.GlobalToLocal(TPoint Point)
        {
            return this.GlobalToLocal(Point);
        }

        protected internal TPoint LocalToGlobal([In] TPoint Point)
        {
            return (Instance as TControl).ClientToScreen(Point);
        }

        TPoint IItem.LocalToGlobal(TPoint Point)
        {
            return this.LocalToGlobal(Point);
        }

        /// <summary>
        /// A bounds change made outside a drag clears FDragFinished. During a drag, the flag stays
        /// as SetDragging left it.
        /// </summary>
        protected internal void SetBoundsRect([In] TRect Value)
        {
            (Instance as TControl).BoundsRect = Value;
            if (!FDragging)
            {
                FDragFinished = false;
            }
        }

        void IItem.SetBoundsRect(TRect Value)
        {
            this.SetBoundsRect(Value);
        }

        /// <summary>
        /// The item must wrap a TWinControl. An item wrapping any other kind of component makes the
        /// cast throw before the parent changes.
        /// </summary>
        protected internal void SetParent([In] IItem Item)
        {
            (Instance as TControl).Parent = ((TWinControl)(Elrevia.Vcl.Design.Units.Designer.ExtractComponent(Item)));
        }

        void IInternalItem.SetParent(IItem Item)
        {
            this.SetParent(Item);
        }

        protected internal void Show()
        {
            (Instance as TControl).Show();
        }

        void IInternalItem.Show()
        {
            this.Show();
        }

        protected internal void ZOrder(bool Front)
        {
            if (Front)
            {
                GetControl().BringToFront();
            }
            else
            {
                GetControl().SendToBack();
            }
        }

        void IInternalItem.ZOrder(bool Front)
        {
            this.ZOrder(Front);
        }

        protected internal TControl GetControl()
        {
            return Instance as TControl;
        }

        TControl IDragController.GetControl()
        {
            return this.GetControl();
        }

        /// <summary>
        /// Acts only when the state actually changes, so repeating true keeps the first snapshot.
        /// Starting a drag saves the current bounds for DragCanceled and clears FDragFinished, and
        /// ending a drag sets FDragFinished.
        /// </summary>
        protected internal void SetDragging(bool Value)
        {
            if (Value != FDragging)
            {
                FDragging = Value;
                if (FDragging)
                {
                    FOriginalBounds = (Instance as TControl).BoundsRect;
                }
                FDragFinished = !FDragging;
            }
        }

        void IDragController.SetDragging(bool Value)
        {
            this.SetDragging(Value);
        }

        /// <summary>
        /// Restores the bounds saved by the most recent SetDragging(true).
        /// </summary>
        protected internal void DragCanceled()
        {
            (Instance as TControl).BoundsRect = FOriginalBounds;
        }

        void IDragController.DragCanceled()
        {
            this.DragCanceled();
        }

        /// <summary>
        /// Builds a new drag image for the control and surface on each call.
        /// </summary>
        protected internal IDragImage GetDragImage()
        {
            return new DragImage2(Instance as TControl, FSurface);
        }

        IDragImage IItemEx.GetDragImage()
        {
            return this.GetDragImage();
        }

        /// <summary>
        /// Computes guidelines on the first call and caches them in FGuidelines. Returns the item
        /// itself, because it implements IItemGuidelines through the forwarding members further
        /// down.
        /// </summary>
        protected internal IItemGuidelines GetGuidelines()
        {
            if (FGuidelines == null)
            {
                FGuidelines = Elrevia.Vcl.Design.Units.DesignEditors.GuidelinesFor(Designer, Component, FSurface.FContainer);
            }
            return this;
        }

        IItemGuidelines IItemEx.GetGuidelines()
        {
            return this.GetGuidelines();
        }

        /// <summary>
        /// Returns the outer bounds grown by the control's margins. A control with a parent uses
        /// BoundsRect. A parentless control is placed relative to its own client origin, and the
        /// width terms reduce to Width: with Left 100, ClientOrigin.X 108 and Width 300 the rect
        /// runs from -8 to 292, and margins of 3 widen it to -11..295.
        /// </summary>
        protected internal TRect GetPaddedBoundsRect()
        {
            TControl control = Instance as TControl;
            TRect rect = default(TRect);
            if (control.Parent == null)
            {
                rect.Left = control.Left - control.ClientOrigin.X;
                rect.Top = control.Top - control.ClientOrigin.Y;
                rect.Right = control.ClientWidth + (control.Width - control.ClientWidth) + rect.Left;
                rect.Bottom = control.ClientHeight + (control.Height - control.ClientHeight) + rect.Top;
            }
            else
            {
                rect = control.BoundsRect;
            }
            rect.Left -= control.Margins.Left;
            rect.Top -= control.Margins.Top;
            rect.Right += control.Margins.Right;
            rect.Bottom += control.Margins.Bottom;
            return rect;
        }

        TRect IItemEx.GetPaddedBoundsRect()
        {
            return this.GetPaddedBoundsRect();
        }

        /// <summary>
        /// Reports showing only when the control has a parent whose window is visible. A parentless
        /// control always reports false, whatever its own state.
        /// </summary>
        protected internal bool GetShowing()
        {
            return (Instance as TControl).Parent != null ? (int)Elrevia.Vcl.Units.Windows.IsWindowVisible((Instance as TControl).Parent.Handle) != 0 : false;
        }

        bool IItemEx.GetShowing()
        {
            return this.GetShowing();
        }

        /// <summary>
        /// Stores the surface that later supplies parent items, guidelines, drag images and the
        /// container.
        /// </summary>
        public ControlItem(TControl Control, [In] IDesigner Designer, DesignSurface2 ASurface) : base(((Component)(Control)), Designer)
        {
            FSurface = ASurface;
        }

        /// <summary>
        /// Runs VCLSurface's static initialisation before this type is used.
        /// </summary>
        static ControlItem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLSurface).TypeHandle);
        }

        /// <summary>
        /// From here to the factory, the members only re-expose the base behaviour through the
        /// interfaces listed on the class.
        /// </summary>
        protected internal new int GetCount()
        {
            return base.GetCount();
        }

        int IItemGuidelines.GetCount()
        {
            return this.GetCount();
        }

        protected internal new TGuideType GetGuideType(int Index)
        {
            return base.GetGuideType(Index);
        }

        TGuideType IItemGuidelines.GetGuideType(int Index)
        {
            return this.GetGuideType(Index);
        }

        protected internal new int GetGuideOffset(int Index)
        {
            return base.GetGuideOffset(Index);
        }

        int IItemGuidelines.GetGuideOffset(int Index)
        {
            return this.GetGuideOffset(Index);
        }

        protected internal new IItem GetChildren(int Index)
        {
            return base.GetChildren(Index);
        }

        IItem IInternalItem.GetChildren(int Index)
        {
            return this.GetChildren(Index);
        }

        protected internal new int GetChildCount()
        {
            return base.GetChildCount();
        }

        int IInternalItem.GetChildCount()
        {
            return this.GetChildCount();
        }

        protected internal new IComponentEditor GetEditor()
        {
            return base.GetEditor();
        }

        IComponentEditor IInternalItem.GetEditor()
        {
            return this.GetEditor();
        }

        protected internal new bool GetMarked()
        {
            return base.GetMarked();
        }

        bool IInternalItem.GetMarked()
        {
            return this.GetMarked();
        }

        protected internal new void SetMarked(bool Value)
        {
            base.SetMarked(Value);
        }

        void IInternalItem.SetMarked(bool Value)
        {
            this.SetMarked(Value);
        }

        protected internal new void FlipChildren()
        {
            base.FlipChildren();
        }

        void IInternalItem.FlipChildren()
        {
            this.FlipChildren();
        }

        protected internal new bool Contains([In] IItem Item)
        {
            return base.Contains(Item);
        }

        bool IItem.Contains(IItem Item)
        {
            return this.Contains(Item);
        }

        protected internal new void Delete()
        {
            base.Delete();
        }

        void IItem.Delete()
        {
            this.Delete();
        }

        /// <summary>
        /// Item equality is the base comparison. Callers of GetParent depend on it, since that
        /// method returns a new object each time.
        /// </summary>
        protected internal new bool Equals([In] IItem Item)
        {
            return base.Equals(Item);
        }

        bool IItem.Equals(IItem Item)
        {
            return this.Equals(Item);
        }

        protected internal new TRect GetExtendedRect()
        {
            return base.GetExtendedRect();
        }

        TRect IItem.GetExtendedRect()
        {
            return this.GetExtendedRect();
        }

        protected internal new TRect GetClientRect()
        {
            return base.GetClientRect();
        }

        TRect IItem.GetClientRect()
        {
            return this.GetClientRect();
        }

        protected internal new bool IsContainer()
        {
            return base.IsContainer();
        }

        bool IItem.IsContainer()
        {
            return this.IsContainer();
        }

        protected internal new bool HasSelectableChildren()
        {
            return base.HasSelectableChildren();
        }

        bool IItem.HasSelectableChildren()
        {
            return this.HasSelectableChildren();
        }

        protected internal new bool Selectable()
        {
            return base.Selectable();
        }

        bool IItem.Selectable()
        {
            return this.Selectable();
        }

        protected internal new void ValidateDeletable()
        {
            base.ValidateDeletable();
        }

        void IItem.ValidateDeletable()
        {
            this.ValidateDeletable();
        }

        protected internal new void Edit()
        {
            base.Edit();
        }

        void IItem.Edit()
        {
            this.Edit();
        }

        /// <summary>
        /// The static constructor creates the single ClassInstance and then runs ControlItem's
        /// static initialisation. CreateItem builds a plain ControlItem for any TControl.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ControlItemFactory : AbstractComponentItem.AbstractComponentItemFactory
        {
            internal static ControlItemFactory ClassInstance;

            public ControlItemFactory()
            {
                // Records the item type this factory builds.
                FInstanceTypeHandle = typeof(ControlItem).TypeHandle;
                FClassParent = AbstractComponentItem.AbstractComponentItemFactory.aev;
            }

            static ControlItemFactory()
            {
                ClassInstance = new ControlItem.ControlItemFactory();
                RuntimeHelpers.RunClassConstructor(typeof(ControlItem).TypeHandle);
            }

            public virtual object CreateItem(TControl Control, [In] IDesigner Designer, DesignSurface2 ASurface)
            {
                return new ControlItem(Control, Designer, ASurface);
            }
        }
    }
}
