/// <summary>
/// Reads and rewrites a delegate's return type and parameter list text.
/// </summary>
internal interface IDelegateEditor {
	void SciMethodSetReturnTypeText(EnvDTE.CodeDelegate codeDelegate, string value);
	string GetParameterlistText(EnvDTE.CodeDelegate codeDelegate);
	void SetParameterlistText(EnvDTE.CodeDelegate codeDelegate, string value);
}
