/// <summary>
/// Text-level edits on a function: its return type, with a separate event variant, and body text
/// for methods and for accessors. It also covers parameter list text and new parameters,
/// constructor initializer list text, the access modifier and the name, and SciProperty flags that
/// can be tested, set or cleared. Body text is read from a ClsMethod, while every other member
/// takes an EnvDTE.CodeFunction.
/// </summary>
internal interface IMethodEditor {
	void SciMethodSetReturnTypeTextEvent(EnvDTE.CodeFunction codeFunction, string value);
	void SciMethodSetReturnTypeText(EnvDTE.CodeFunction codeFunction, string value);
	string SciMethodBodyGetText(Elrevia.SCI.VS.ClsMethod method);
	void SciMethodSetBody(EnvDTE.CodeFunction codeFunction, string text);
	void SciAccessorSetBody(EnvDTE.CodeFunction codeFunction, string text);
	string SciParameterListGetText(EnvDTE.CodeFunction codeFunction);
	void SciParameterListSetText(EnvDTE.CodeFunction codeFunction, string value);
	string GetConstructorInitializerListText(EnvDTE.CodeFunction codeFunction);
	void SetConstructorInitializerListText(EnvDTE.CodeFunction codeFunction, string value);
	bool HasProperty(EnvDTE.CodeFunction codeFunction, Elrevia.SCI.SciProperty property);
	void SetProperty(EnvDTE.CodeFunction codeFunction, Elrevia.SCI.SciProperty property);
	void ClearProperty(EnvDTE.CodeFunction codeFunction, Elrevia.SCI.SciProperty property);
	EnvDTE.CodeParameter AddParameter(EnvDTE.CodeFunction codeFunction, string name, object position);
	void SetAccessModifier(EnvDTE.CodeFunction codeFunction, Elrevia.SCI.SciProperty access);
	void SetName(EnvDTE.CodeFunction codeFunction, string name);
}
