/*
 * Wraps a designed object as a designer item and exposes it as a Component. It decides whether the
 * designer may select that component relative to the designer's root. It also refuses to delete
 * components inherited from an ancestor.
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
	public class TComponentItem : TInternalItem
	{
	    internal Component GetComponent()
	    {
	        // The `as` cast yields null when Instance is not a Component, such as an item built
	        // from a non-Component MarshalByRefObject, so Component and the checks that use it
	        // then see null.
	        Component result = (object) Instance as Component;
	        return result;
	    }

	    protected internal Component Component
	    {
		get
	        {
	            Component result = GetComponent();
	            return result;
	        }
	    }

	    protected internal bool Selectable()
	    {
	        Component root;
	        bool result;

	        root = Designer.Root;
	        // Selectable when the component is the root itself, is owned by the root, or is owned
	        // by something InternalRoot.IsFrame accepts; a non-root component with no owner is
	        // never selectable.
	        if (!Equals(Component, root) && (null == TComponentHelper.get_Owner(Component)
	            || !Equals(TComponentHelper.get_Owner(Component), root) && false == InternalRoot.IsFrame(TComponentHelper.get_Owner(Component)))) {
	            result = false;
	        }
	        else {
	            result = true;
	        }

	        return result;
	    }

	    protected internal void ValidateDeletable()
	    {

	        if (0 != (TComponentHelper.get_ComponentState(Component) & ComponentState.Ancestor)) {
	            throw ExceptionHelper.CreateFmt(typeof(Exception), Elrevia.Vcl.Design.Units.ComponentDesigner.sCantDeleteAncestor,
	                TComponentHelper.get_Name(Component));
	        };
	    }

	    protected internal void ZOrder(bool Front)
	    {
	    }

	    protected internal void FlipChildren()
	    {
	    }

	    public TComponentItem(Component AComponent, [In] IDesigner ADesigner)
			: base(AComponent, ADesigner)
	    {
	    }

	    public TComponentItem(MarshalByRefObject Persistent, [In] IDesigner ADesigner)
			: base(Persistent, ADesigner)
	    {
	    }

	    static TComponentItem()
	    {
		// Runs the ComponentDesigner unit's static initializer first, so the message strings this
		// class formats are ready.
		global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
	    }
	}


}
