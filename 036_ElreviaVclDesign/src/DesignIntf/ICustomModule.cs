namespace Elrevia.Vcl.Design.DesignIntf
{
	/// <summary>
	/// Verb indexes run from 0 to GetVerbCount() - 1. ValidateComponent is asked to accept or
	/// refuse a component going into the module, ValidateComponentClass its class (before one is made).
	/// </summary>
	public interface ICustomModule
	{
		Elrevia.Vcl.Design.DesignIntf.TCustomModuleAttributes GetAttributes();
		void ExecuteVerb(int Index);
		string GetVerb(int Index);
		int GetVerbCount();
		void PrepareItem(int Index, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignMenus.IMenuItem AItem);
		void Saving();
		void ValidateComponent(global::System.ComponentModel.Component Component);
		bool Nestable();
		bool ValidateComponentClass([Elrevia.Delphi.TAliasType(typeof(Elrevia.Vcl.Classes.TComponentClass))] Elrevia.Delphi.ClassReference ComponentClass);
	}
}
