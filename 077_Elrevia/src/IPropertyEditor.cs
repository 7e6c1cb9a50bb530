/// <summary>
/// Edits a property declaration's type text, access modifier, name and SciProperty flags. Clearing
/// a flag also takes whether the parent is an interface.
/// </summary>
internal interface IPropertyEditor {
	void SciCompoundMemberSetTypeText(EnvDTE.CodeProperty codeProperty, string value);
	bool HasProperty(EnvDTE.CodeProperty codeFunction, Elrevia.SCI.SciProperty property);
	void SetProperty(EnvDTE.CodeProperty codeFunction, Elrevia.SCI.SciProperty property);
	void ClearProperty(EnvDTE.CodeProperty codeFunction, Elrevia.SCI.SciProperty property, bool isParentInterface);
	void SetAccessModifier(EnvDTE.CodeProperty codeFunction, Elrevia.SCI.SciProperty access);
	void SetName(EnvDTE.CodeProperty codeFunction, string name);
}
