/// <summary>
/// Edits a field's source text: its type, its initializer expression, its access modifier and its
/// name. It also tests, sets and clears SciProperty flags on the variable.
/// </summary>
internal interface IFieldEditor {
	void SciFieldSetTypeText(EnvDTE.CodeVariable codeVariable, string value);
	bool HasProperty(EnvDTE.CodeVariable codeVariable, Elrevia.SCI.SciProperty property);
	void SetProperty(EnvDTE.CodeVariable codeVariable, Elrevia.SCI.SciProperty property);
	void ClearProperty(EnvDTE.CodeVariable codeVariable, Elrevia.SCI.SciProperty property);
	void SetInitExpression(EnvDTE.CodeVariable codeVariable, string text);
	string GetInitExpression(EnvDTE.CodeVariable codeVariable);
	void SetAccessModifier(EnvDTE.CodeVariable codeVariable, Elrevia.SCI.SciProperty access);
	void SetName(EnvDTE.CodeElement codeVariable, string name);
}
