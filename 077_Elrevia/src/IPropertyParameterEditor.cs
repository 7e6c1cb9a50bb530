/// <summary>
/// Reads and replaces a property's parameter list text, returning a text point when set. It also
/// adds parameters and renames the property.
/// </summary>
internal interface IPropertyParameterEditor {
	string SciParameterListGetText(EnvDTE.CodeProperty codeProperty);
	EnvDTE.TextPoint SciParameterListSetText(EnvDTE.CodeProperty codeProperty, string value);
	EnvDTE.CodeParameter AddParameter(EnvDTE.CodeProperty codeProperty, string name, object position);
	void SetName(EnvDTE.CodeProperty codeFunction, string name);
}
