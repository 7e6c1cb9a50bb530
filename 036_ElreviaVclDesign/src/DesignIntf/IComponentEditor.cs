/*
 * Declares a component's design-time editor with indexed verbs, and IActivatable, a one-method
 * interface exposed to COM under a fixed GUID.
 */
namespace Elrevia.Vcl.Design.DesignIntf
{
	[global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[global::System.Runtime.InteropServices.GuidAttribute("D37C7156-4C9A-4E44-9BF8-412EB641E5EF")]
	public interface IActivatable
	{
		void Activate();
	}

	/// <summary>
	/// Has the same four verb members as ICustomModule, and GetComponent and GetDesigner lead back
	/// to the edited component and its IDesigner.
	/// </summary>
	public interface IComponentEditor
	{
		void Edit();
		void ExecuteVerb(int Index);
		string GetVerb(int Index);
		int GetVerbCount();
		void PrepareItem(int Index, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignMenus.IMenuItem AItem);
		void Copy();
		bool IsInInlined();
		System.ComponentModel.Component GetComponent();
		Elrevia.Vcl.Design.DesignIntf.IDesigner GetDesigner();
	}
}
