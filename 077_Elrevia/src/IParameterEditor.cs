/// <summary>
/// Edits a parameter's type text, which returns a code element, and its SciProperty flags,
/// including which passing mode applies.
/// </summary>
internal interface IParameterEditor {
	EnvDTE.CodeElement SciParameterSetTypeText(EnvDTE.CodeParameter codeParameter, string value);
	bool HasProperty(EnvDTE.CodeParameter codeParameter, Elrevia.SCI.SciProperty property);
	void SetProperty(EnvDTE.CodeParameter codeParameter, Elrevia.SCI.SciProperty property);
	void ClearProperty(EnvDTE.CodeParameter codeParameter, Elrevia.SCI.SciProperty property);
	Elrevia.SCI.SciProperty getParameterPassingMode(EnvDTE.CodeParameter codeParameter);
}
