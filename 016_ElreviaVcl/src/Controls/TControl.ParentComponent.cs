/*
 * Routes a TControl's IVclComponent calls. Only SetParentComponent has its own code; every other
 * member fetches the TComponentHelper interface on each call and passes its arguments through
 * unchanged.
 */
using System.ComponentModel;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// A control as the reader and the component calls see it (IVclComponent): a control read
    /// from a form file takes the window control it is read within as its parent; every other
    /// call goes to the control's TComponentHelper, as for any component.
    /// </summary>
    public partial class TControl : IVclComponent
    {
        /// <summary>
        /// Looked up anew on every access, with nothing cached between calls.
        /// </summary>
        IVclComponent Helper { get { return (IVclComponent)Elrevia.Delphi.Units.System.GetHelperInterface(this, typeof(TComponentHelper)); } }

        /// <summary>
        /// Only a TWinControl becomes the parent; any other value, null included, is ignored, so
        /// this call never clears an existing Parent.
        /// </summary>
        void IVclComponent.SetParentComponent(Component Value)
        {
            if (Value is TWinControl)
                Parent = (TWinControl)Value;
        }

        /// <summary>
        /// set_Name and SetName are forwarded separately, so the helper decides how the two differ.
        /// </summary>
        void IVclComponent.set_Name(string NewName) { Helper.set_Name(NewName); }
        void IVclComponent.SetName(string NewName) { Helper.SetName(NewName); }
        /// <summary>
        /// UpdateAction and ExecuteAction return the helper's answer unchanged.
        /// </summary>
        bool IVclComponent.UpdateAction(TBasicAction Action) { return Helper.UpdateAction(Action); }
        bool IVclComponent.ExecuteAction(TBasicAction Action) { return Helper.ExecuteAction(Action); }
        Component IVclComponent.GetParentComponent() { return Helper.GetParentComponent(); }
        bool IVclComponent.HasParent() { return Helper.HasParent(); }
        void IVclComponent.WriteState(TWriter Writer) { Helper.WriteState(Writer); }
        void IVclComponent.ReadState(TReader Reader) { Helper.ReadState(Reader); }
        void IVclComponent.ValidateInsert(Component AComponent) { Helper.ValidateInsert(AComponent); }
        void IVclComponent.ValidateContainer(Component AComponent) { Helper.ValidateContainer(AComponent); }
        void IVclComponent.ValidateRename(Component AComponent, string CurName, string NewName) { Helper.ValidateRename(AComponent, CurName, NewName); }
        void IVclComponent.Updating() { Helper.Updating(); }
        void IVclComponent.Updated() { Helper.Updated(); }
        void IVclComponent.SetChildOrder(Component Child, int Order) { Helper.SetChildOrder(Child, Order); }
        void IVclComponent.PaletteCreated() { Helper.PaletteCreated(); }
        void IVclComponent.Notification(Component AComponent, TOperation Operation) { Helper.Notification(AComponent, Operation); }
        void IVclComponent.Loaded() { Helper.Loaded(); }
        Component IVclComponent.GetChildParent() { return Helper.GetChildParent(); }
        Component IVclComponent.GetChildOwner() { return Helper.GetChildOwner(); }
        void IVclComponent.GetChildren(TGetChildProc Proc, Component Root) { Helper.GetChildren(Proc, Root); }
    }
}
