/*
 * Extends the control item for windowed controls, which can hold child controls. Containment is
 * answered by ownership and by the parent chain. Parented child controls are exposed as items
 * through VCLSurface.ItemFor, and the client area and container status come from the wrapped
 * TWinControl. The remaining members call the ControlItem versions and bind them again to the
 * interfaces that this class lists.
 */
using Elrevia.Vcl.Design;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design
{
    internal class WinControlItem : ControlItem, IItem, IInternalItem, IWinControlProvider
    {
        /// <summary>
        /// Decides whether the item's component belongs to this control. A component with no parent
        /// counts when this instance owns it. A control counts when this instance appears on its
        /// parent chain, which starts at the control itself, so an item wrapping this same control
        /// gives true. Items that are not components give false.
        /// </summary>
        protected internal bool Contains([In] IItem Item)
        {
            MarshalByRefObject persistent = Elrevia.Vcl.Design.Units.Designer.ExtractPersistent(Item);
            if (persistent is Component)
            {
                if (!(Elrevia.Delphi.Units.System.GetClassHelper(persistent as Component, typeof(TComponentHelper)) as INamedComponent).HasParent())
                {
                    // Scans only the components this instance owns; parented controls are checked
                    // by the loop below.
                    int count = TComponentHelper.get_ComponentCount(Instance as Component);
                    for (int index = 0; index < count; index++)
                    {
                        if (Object.Equals(TComponentHelper.get_Components(Instance as Component, index), persistent))
                        {
                            return true;
                        }
                    }
                }
                if (persistent is TControl)
                {
                    TControl control = persistent as TControl;
                    while (control != null)
                    {
                        if (Object.Equals(control, Instance))
                        {
                            return true;
                        }
                        control = control.Parent;
                    }
                }
            }
            return false;
        }

        bool IItem.Contains(IItem Item)
        {
            return this.Contains(Item);
        }

        /// <summary>
        /// Reads one flag of ControlStyle. The drop target climbs the parent chain until an item
        /// reports true here.
        /// </summary>
        protected internal bool IsContainer()
        {
            return ((int)(Instance as TWinControl).ControlStyle & 1) != 0;
        }

        bool IItem.IsContainer()
        {
            return this.IsContainer();
        }

        /// <summary>
        /// Returns false when there is no surface; otherwise the surface host decides.
        /// </summary>
        protected internal bool HasSelectableChildren()
        {
            return FSurface != null && FSurface.Host.HasSelectableChildren(Instance as Component);
        }

        bool IItem.HasSelectableChildren()
        {
            return this.HasSelectableChildren();
        }

        protected internal TRect GetClientRect()
        {
            return ((TControl)(Instance as TWinControl)).ClientRect;
        }

        TRect IItem.GetClientRect()
        {
            return this.GetClientRect();
        }

        /// <summary>
        /// Indexes the controls parented by this control, not the components it owns, so valid
        /// indexes run from 0 to GetChildCount minus one. Each call wraps the child in a new item
        /// through VCLSurface.ItemFor.
        /// </summary>
        protected internal IItem GetChildren(int Index)
        {
            return Elrevia.Vcl.Design.Units.VCLSurface.ItemFor((Instance as TWinControl).get_Controls(Index), Designer, FSurface);
        }

        IItem IInternalItem.GetChildren(int Index)
        {
            return this.GetChildren(Index);
        }

        protected internal int GetChildCount()
        {
            return (Instance as TWinControl).ControlCount;
        }

        int IInternalItem.GetChildCount()
        {
            return this.GetChildCount();
        }

        protected internal void FlipChildren()
        {
            (Instance as TWinControl).FlipChildren(false);
        }

        void IInternalItem.FlipChildren()
        {
            this.FlipChildren();
        }

        protected internal TWinControl GetWinControl()
        {
            return Instance as TWinControl;
        }

        TWinControl IWinControlProvider.GetWinControl()
        {
            return this.GetWinControl();
        }

        /// <summary>
        /// Adds no state of its own; the surface and designer are kept by ControlItem and its base.
        /// </summary>
        public WinControlItem(TWinControl Control, [In] IDesigner Designer, DesignSurface2 ASurface) : base(Control, Designer, ASurface)
        {
        }

        static WinControlItem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLSurface).TypeHandle);
        }

        /// <summary>
        /// These forwarders call the ControlItem versions, and listing the interfaces again on this
        /// class routes interface calls through them.
        /// </summary>
        protected internal IComponentEditor GetEditor()
        {
            return base.GetEditor();
        }

        IComponentEditor IInternalItem.GetEditor()
        {
            return this.GetEditor();
        }

        protected internal bool GetMarked()
        {
            return base.GetMarked();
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

        protected internal IItem GetParent()
        {
            return base.GetParent();
        }

        IItem IInternalItem.GetParent()
        {
            return this.GetParent();
        }

        IItem IItem.GetParent()
        {
            return this.GetParent();
        }

        protected internal void SetParent([In] IItem Item)
        {
            base.SetParent(Item);
        }

        void IInternalItem.SetParent(IItem Item)
        {
            this.SetParent(Item);
        }

        protected internal void Show()
        {
            base.Show();
        }

        void IInternalItem.Show()
        {
            this.Show();
        }

        protected internal void ZOrder(bool Front)
        {
            base.ZOrder(Front);
        }

        void IInternalItem.ZOrder(bool Front)
        {
            this.ZOrder(Front);
        }

        protected internal void Delete()
        {
            base.Delete();
        }

        void IItem.Delete()
        {
            this.Delete();
        }

        /// <summary>
        /// Screen-to-client mapping comes from ControlItem unchanged, so drop placement behaves the
        /// same for windowed and plain controls.
        /// </summary>
        protected internal TPoint GlobalToLocal([In] TPoint Point)
        {
            return base.GlobalToLocal(Point);
        }

        TPoint IItem.GlobalToLocal(TPoint Point)
        {
            return this.GlobalToLocal(Point);
        }

        protected internal TPoint LocalToGlobal([In] TPoint Point)
        {
            return base.LocalToGlobal(Point);
        }

        TPoint IItem.LocalToGlobal(TPoint Point)
        {
            return this.LocalToGlobal(Point);
        }

        protected internal bool Equals([In] IItem Item)
        {
            return base.Equals(Item);
        }

        bool IItem.Equals(IItem Item)
        {
            return this.Equals(Item);
        }

        protected internal TRect GetBoundsRect()
        {
            return base.GetBoundsRect();
        }

        TRect IItem.GetBoundsRect()
        {
            return this.GetBoundsRect();
        }

        protected internal TRect GetExtendedRect()
        {
            return base.GetExtendedRect();
        }

        TRect IItem.GetExtendedRect()
        {
            return this.GetExtendedRect();
        }

        protected internal void SetBoundsRect([In] TRect Value)
        {
            base.SetBoundsRect(Value);
        }

        void IItem.SetBoundsRect(TRect Value)
        {
            this.SetBoundsRect(Value);
        }

        protected internal bool Selectable()
        {
            return base.Selectable();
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

        /// <summary>
        /// Its ClassInstance hides the inherited field of the same name. The constructor reads
        /// ControlItemFactory.ClassInstance as the parent, which makes the parent factory's static
        /// initialisation run first.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class WinControlItemFactory : ControlItem.ControlItemFactory
        {
            internal static new WinControlItemFactory ClassInstance;

            public WinControlItemFactory()
            {
                FInstanceTypeHandle = typeof(WinControlItem).TypeHandle;
                FClassParent = ControlItem.ControlItemFactory.ClassInstance;
            }

            static WinControlItemFactory()
            {
                ClassInstance = new WinControlItem.WinControlItemFactory();
                RuntimeHelpers.RunClassConstructor(typeof(WinControlItem).TypeHandle);
            }

            /// <summary>
            /// This overload for windowed controls sits beside the inherited TControl overload and
            /// does not override it.
            /// </summary>
            public virtual object CreateItem(TWinControl Control, [In] IDesigner Designer, DesignSurface2 ASurface)
            {
                return new WinControlItem(Control, Designer, ASurface);
            }
        }
    }
}
