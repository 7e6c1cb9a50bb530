/*
 * Declares the design-time notification sink and the design-object wrappers. IDesignNotification
 * receives item, selection and designer open and close events, and IDesignWindow adds hide and
 * show on top of it. IDesignObject and IDesignPersistent describe a designed object and its
 * underlying instance.
 */
namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IDesignNotification
	{
		void ItemDeleted([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, global::System.MarshalByRefObject AItem);
		void ItemInserted([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, global::System.MarshalByRefObject AItem);
		void ItemsModified([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner);
		void SelectionChanged([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesignerSelections ASelection);
		/// <summary>
		/// The bool flags separate a resurrecting open and a dormant close from plain ones.
		/// Dormancy also appears on IRoot.GoDormant and IDesigner60.IsDormant.
		/// </summary>
		void DesignerOpened([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, bool AResurrecting);
		void DesignerClosed([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, bool AGoingDormant);
	}

	public interface IDesignObject
	{
		/// <summary>
		/// Equals is declared both for object and for IDesignObject, so two design objects can be
		/// compared through the interface-typed overload.
		/// </summary>
		bool Equals(object Obj);
		bool Equals([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesignObject ADesignObject);
		[global::System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.Design.DesignIntf.IClass ClassType { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		string ClassName { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		int ComponentIndex { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		string ComponentName { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		bool IsComponent { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		string NamePath { get; }
	}

	/// <summary>
	/// Adds the underlying instance as a MarshalByRefObject, the type taken by the selection and
	/// revert members across these files.
	/// </summary>
	public interface IDesignPersistent : Elrevia.Vcl.Design.DesignIntf.IDesignObject
	{
		[global::System.ComponentModel.BrowsableAttribute(false)]
		global::System.MarshalByRefObject Persistent { get; }
	}

	public interface IDesignWindow : Elrevia.Vcl.Design.DesignIntf.IDesignNotification
	{
		void WindowHide();
		void WindowShow();
	}
}
