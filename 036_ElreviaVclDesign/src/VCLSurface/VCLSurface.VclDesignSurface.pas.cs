/*
 * Represents a component placed in a TContainer as a selectable item of the designer. Geometry,
 * invalidation and coordinate conversion are delegated to the container window. The item's
 * extended area also covers the container's caption when one is shown. The parent is fixed at
 * construction to the root item. Selection, marking, children, editing and deletion come from
 * TMarkedItem and are exposed through IItem and IInternalItem by explicit interface members.
 */
namespace Elrevia.Vcl.Design.VCLSurface
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl.Design.ComponentDesigner;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.Designer;
    using Elrevia.Vcl.Types;

    internal partial class TContainedComponentItem : TMarkedItem, IItem, IInternalItem
    {
        /// <summary>
        /// A repaint request for the item is a repaint request for the container that displays it.
        /// </summary>
        protected internal override void Invalidate() => FContainer.Invalidate();

        /// <summary>
        /// Reading and setting bounds both go straight to the container's BoundsRect, so moving the
        /// item moves the container.
        /// </summary>
        protected internal TRect GetBoundsRect() => FContainer.BoundsRect;

        TRect IItem.BoundsRect { get { return this.GetBoundsRect(); } set { this.SetBoundsRect(value); } }

        /// <summary>
        /// The container bounds are widened to include the caption, if shown. Only Left, Right and
        /// Bottom are widened because Position places the caption below the container. Example:
        /// container (10,20,110,50) with caption (40,52,80,66) gives (10,20,110,66). A caption 140
        /// wide gives Left -10 and Right 130, so Left and Right also change.
        /// </summary>
        protected internal TRect GetExtendedRect()
        {
            TRect Result;

            Result = FContainer.BoundsRect;
            if (FContainer.ShowCaption)
            {
                TRect LCaptionRect = FContainer.Caption.Position();
                if (LCaptionRect.Left < Result.Left)
                    Result.Left = LCaptionRect.Left;
                if (LCaptionRect.Right > Result.Right)
                    Result.Right = LCaptionRect.Right;
                if (LCaptionRect.Bottom > Result.Bottom)
                    Result.Bottom = LCaptionRect.Bottom;
            }
            return Result;
        }

        TRect IItem.ExtendedRect { get { return this.GetExtendedRect(); } }

        /// <summary>
        /// The parent is always the root item passed to the constructor.
        /// </summary>
        protected internal IItem GetParent() => FRootItem;

        IItem IItem.Parent { get { return this.GetParent(); } }

        IItem IInternalItem.Parent { get { return this.GetParent(); } set { this.SetParent(value); } }

        /// <summary>
        /// Point is copied into Result first because the Windows call rewrites its argument in
        /// place. The conversion uses the container window's client area.
        /// </summary>
        protected internal TPoint GlobalToLocal([In] TPoint Point)
        {
            TPoint Result = Point;
            Elrevia.Vcl.Windows.Unit.ScreenToClient(FContainer.Handle, ref Result);
            return Result;
        }

        TPoint IItem.GlobalToLocal(TPoint Point) => GlobalToLocal(Point);

        protected internal TPoint LocalToGlobal([In] TPoint Point)
        {
            TPoint Result = Point;
            Elrevia.Vcl.Windows.Unit.ClientToScreen(FContainer.Handle, ref Result);
            return Result;
        }

        TPoint IItem.LocalToGlobal(TPoint Point) => LocalToGlobal(Point);

        protected internal void SetBoundsRect([In] TRect Value) => FContainer.BoundsRect = Value;


        /// <summary>
        /// The parent stays the root item given to the constructor, so assigning Parent through
        /// IInternalItem has no effect.
        /// </summary>
        protected internal void SetParent([In] IItem Item)
        {
        }


        /// <summary>
        /// Showing the item does nothing here; the container window displays the component.
        /// </summary>
        protected internal void Show()
        { }

        void IInternalItem.Show() => Show();

        /// <summary>
        /// Component and Designer go to TMarkedItem. The root item and container are kept for
        /// parenting and for all geometry.
        /// </summary>
        public TContainedComponentItem(System.ComponentModel.Component Component, [In] IDesigner Designer, IItem ARootItem, TContainer AContainer) : base(Component, Designer)
        {
            FRootItem = ARootItem;
            FContainer = AContainer;
        }

        static TContainedComponentItem() => RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLSurface.Unit).TypeHandle);

        #region Component Interface

        /// <summary>
        /// Each member in this region forwards to the matching TMarkedItem method. The explicit
        /// members expose them through IItem and IInternalItem.
        /// </summary>
        protected internal IItem GetChildren(int Index) => base.GetChildren(Index);

        IItem IInternalItem.this[int Index] { get { return this.GetChildren(Index); } }

        protected internal int GetChildCount() => base.GetChildCount();

        int IInternalItem.ChildCount { get { return this.GetChildCount(); } }

        protected internal IComponentEditor GetEditor() => base.GetEditor();

        IComponentEditor IInternalItem.Editor { get { return this.GetEditor(); } }

        protected internal bool GetMarked() => base.GetMarked();

        bool IInternalItem.Marked { get { return this.GetMarked(); } set { this.SetMarked(value); } }

        protected internal void SetMarked(bool Value) => base.SetMarked(Value);


        protected internal void ZOrder(bool Front) => base.ZOrder(Front);

        void IInternalItem.ZOrder(bool Front) => ZOrder(Front);

        protected internal void FlipChildren() => base.FlipChildren();

        void IInternalItem.FlipChildren() => FlipChildren();

        protected internal bool Contains([In] IItem Item) => base.Contains(Item);

        bool IItem.Contains(IItem Item) => Contains(Item);

        protected internal void Delete() => base.Delete();

        void IItem.Delete() => Delete();

        protected internal bool Equals([In] IItem Item) => base.Equals(Item);

        bool IItem.Equals(IItem Item) => Equals(Item);

        protected internal TRect GetClientRect() => base.GetClientRect();

        TRect IItem.ClientRect { get { return this.GetClientRect(); } }

        protected internal bool IsContainer() => base.IsContainer();

        bool IItem.IsContainer() => IsContainer();

        protected internal bool HasSelectableChildren() => base.HasSelectableChildren();

        bool IItem.HasSelectableChildren() => HasSelectableChildren();

        protected internal bool Selectable() => base.Selectable();

        bool IItem.Selectable() => Selectable();

        protected internal void ValidateDeletable() => base.ValidateDeletable();

        void IItem.ValidateDeletable() => ValidateDeletable();

        protected internal void Edit() => base.Edit();

        void IItem.Edit() => Edit();
        #endregion

        [ComVisible(false), CLSCompliant(false)]
        protected internal partial class TContainedComponentItemClass : Elrevia.Vcl.Design.VCLSurface.TMarkedItem.TMarkedItemClass
        {
            public TContainedComponentItemClass() : base()
            {
                FInstanceTypeHandle = typeof(TContainedComponentItem).TypeHandle;
                FClassParent = TMarkedItem.TMarkedItemClass.Instance;
            }

            static TContainedComponentItemClass()
            {
                Instance = new TContainedComponentItemClass();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLSurface.TContainedComponentItem).TypeHandle);
            }

            /// <summary>
            /// Factory through the metaclass. It passes all four arguments unchanged to the
            /// instance constructor.
            /// </summary>
            public virtual object Create(System.ComponentModel.Component Component, [In] IDesigner Designer, IItem ARootItem, TContainer AContainer) => new TContainedComponentItem(Component, Designer, ARootItem, AContainer);
        }

    }
}
