/*
 * Models a design-time item for a component that is not a visual control: it has off-screen
 * bounds, no parent, and cannot be selected or marked. Child, editor, containment, deletion,
 * equality and editing queries fall through to the base item. Its explicit IItem and IInternalItem
 * implementations each forward to a protected internal method of the same name. Several of those
 * methods hide the TComponentItem versions, so interface callers get the behaviour declared here.
 * Deletion is allowed only when the wrapped instance is a Component.
 */
namespace Elrevia.Vcl.Design
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Design.Units;

	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public class TNonControlItem : TComponentItem, IItem, IInternalItem
	{
	    protected internal TRect GetBoundsRect()
	    {
	        // A non-control has no visual extent, so its bounds are the unit's OffScreenRect;
	        // GetPaddedBoundsRect returns the same value.
	        TRect result = Elrevia.Vcl.Design.Units.ComponentDesigner.OffScreenRect;
	        return result;
	    }
	    TRect IItem.GetBoundsRect()
	    {
	        return GetBoundsRect();
	    }

	    protected internal TRect GetPaddedBoundsRect()
	    {
	        TRect result = Elrevia.Vcl.Design.Units.ComponentDesigner.OffScreenRect;
	        return result;
	    }

	    protected internal IItem GetParent()
	    {
	        // Returns null, so both IItem and IInternalItem report that the item has no parent
	        // item.
	        IItem result = default(IItem);
	        return result;
	    }
	    IItem IItem.GetParent()
	    {
	        return GetParent();
	    }
	    IItem IInternalItem.GetParent()
	    {
	        return GetParent();
	    }

	    protected internal TPoint GlobalToLocal([In] TPoint Point)
	    {
	        // Without real bounds there is nothing to convert, so this returns the unit's
	        // EmptyPoint whatever point is passed; LocalToGlobal below does the same.
	        TPoint result = Elrevia.Vcl.Design.Units.ComponentDesigner.EmptyPoint;
	        return result;
	    }
	    TPoint IItem.GlobalToLocal(TPoint Point)
	    {
	        return GlobalToLocal(Point);
	    }

	    protected internal TPoint LocalToGlobal([In] TPoint Point)
	    {
	        TPoint result = Elrevia.Vcl.Design.Units.ComponentDesigner.EmptyPoint;
	        return result;
	    }
	    TPoint IItem.LocalToGlobal(TPoint Point)
	    {
	        return LocalToGlobal(Point);
	    }

	    protected internal void SetBoundsRect([In] TRect Value)
	    {
	    }
	    void IItem.SetBoundsRect(TRect Value)
	    {
	        SetBoundsRect(Value);
	    }

	    protected internal void ValidateDeletable()
	    {
	        // Instance may be a non-Component MarshalByRefObject from the second constructor. Only
	        // Components go on to the base check, which still rejects ancestor-inherited ones;
	        // anything else throws ECannotDeleteNonComponentException.
	        if (Instance is Component) {
	            base.ValidateDeletable();
	        }
	        else {
	            throw new ECannotDeleteNonComponentException(Elrevia.Vcl.Design.Units.ComponentDesigner.sCannotDeleteNonComponent);
	        }
	    }
	    /// <summary>
	    /// Interface callers reach the hiding ValidateDeletable above, not the TComponentItem
	    /// version directly.
	    /// </summary>
	    void IItem.ValidateDeletable()
	    {
	        ValidateDeletable();
	    }

	    /// <summary>
	    /// Hides TComponentItem.Selectable, so through IItem a non-control item always reports
	    /// false and the base owner and root rule is not applied.
	    /// </summary>
	    protected internal bool Selectable()
	    {
	        bool result = default(bool);
	        return result;
	    }
	    bool IItem.Selectable()
	    {
	        return Selectable();
	    }

	    protected internal void ZOrder(bool Front)
	    {
	    }
	    void IInternalItem.ZOrder(bool Front)
	    {
	        ZOrder(Front);
	    }

	    protected internal void SetParent([In] IItem Item)
	    {
	    }
	    void IInternalItem.SetParent(IItem Item)
	    {
	        SetParent(Item);
	    }

	    protected internal void Show()
	    {
	    }
	    void IInternalItem.Show()
	    {
	        Show();
	    }

	    /// <summary>
	    /// Marking is not tracked: GetMarked always returns false.
	    /// </summary>
	    protected internal bool GetMarked()
	    {
	        bool result = default(bool);
	        return result;
	    }
	    bool IInternalItem.GetMarked()
	    {
	        return GetMarked();
	    }

	    protected internal void SetMarked(bool Value)
	    {
	    }
	    void IInternalItem.SetMarked(bool Value)
	    {
	        SetMarked(Value);
	    }

	    protected internal void FlipChildren()
	    {
	    }
	    void IInternalItem.FlipChildren()
	    {
	        FlipChildren();
	    }

	    public TNonControlItem(Component Component, [In] IDesigner Designer)
			: base(Component, Designer)
	    {
	    }

	    public TNonControlItem(MarshalByRefObject Persistent, [In] IDesigner Designer)
			: base(Persistent, Designer)
	    {
	    }

	    static TNonControlItem()
	    {
		// Runs the ComponentDesigner unit's static initializer first, so OffScreenRect, EmptyPoint
		// and the message strings used here are initialized.
		global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
	    }

	    protected internal IItem GetChildren(int Index)
	    {
	        // Child access, editor lookup, containment, deletion, equality, extended and client
	        // rects, container and child-selectability checks, and Edit all defer unchanged to the
	        // base item. These wrappers give the explicit interface members a protected internal
	        // target.
	        IItem result = base.GetChildren(Index);
	        return result;
	    }
	    IItem IInternalItem.GetChildren(int Index)
	    {
	        return GetChildren(Index);
	    }

	    protected internal int GetChildCount()
	    {
	        int result = base.GetChildCount();
	        return result;
	    }
	    int IInternalItem.GetChildCount()
	    {
	        return GetChildCount();
	    }

	    protected internal IComponentEditor GetEditor()
	    {
	        IComponentEditor result = base.GetEditor();
	        return result;
	    }
	    IComponentEditor IInternalItem.GetEditor()
	    {
	        return GetEditor();
	    }

	    protected internal bool Contains([In] IItem Item)
	    {
	        bool result = base.Contains(Item);
	        return result;
	    }
	    bool IItem.Contains(IItem Item)
	    {
	        return Contains(Item);
	    }

	    protected internal void Delete()
	    {
	        base.Delete();
	    }
	    void IItem.Delete()
	    {
	        Delete();
	    }

	    protected internal bool Equals([In] IItem Item)
	    {
	        // base.Equals(Item) resolves to an inherited overload; an unqualified Equals(Item)
	        // here would bind to this same method and recurse.
	        bool result = base.Equals(Item);
	        return result;
	    }
	    bool IItem.Equals(IItem Item)
	    {
	        return Equals(Item);
	    }

	    protected internal TRect GetExtendedRect()
	    {
	        TRect result = base.GetExtendedRect();
	        return result;
	    }
	    TRect IItem.GetExtendedRect()
	    {
	        return GetExtendedRect();
	    }

	    protected internal TRect GetClientRect()
	    {
	        TRect result = base.GetClientRect();
	        return result;
	    }
	    TRect IItem.GetClientRect()
	    {
	        return GetClientRect();
	    }

	    protected internal bool IsContainer()
	    {
	        bool result = base.IsContainer();
	        return result;
	    }
	    bool IItem.IsContainer()
	    {
	        return IsContainer();
	    }

	    protected internal bool HasSelectableChildren()
	    {
	        bool result = base.HasSelectableChildren();
	        return result;
	    }
	    bool IItem.HasSelectableChildren()
	    {
	        return HasSelectableChildren();
	    }

	    protected internal void Edit()
	    {
	        base.Edit();
	    }
	    void IItem.Edit()
	    {
	        Edit();
	    }

	}
}
