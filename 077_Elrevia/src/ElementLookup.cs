using EnvDTE;

/// <summary>
/// Finds a code element by its qualified name in a tree of EnvDTE code elements (a file's or a
/// project's code model). Namespaces and types are entered only when the name sought lies under
/// them. With a language the name is in the model's form and is matched in that language's
/// verbatim form (as the code model writes it, e.g. "@event"); without one it is matched as
/// given. inProjectOnly skips the elements the code model holds from outside the project
/// (referenced assemblies).
/// </summary>
internal class ElementLookup
{
	internal static CodeElement FindCodeElement(string qualifiedName, CodeElements elements, bool inProjectOnly, string language)
	{
		if (qualifiedName == null || elements == null)
			return null;
		string verbatimName = language == null ? qualifiedName : Elrevia.SCI.VS.ClsUtil.QualifiedNameToVerbatimForm(qualifiedName, language);
		return Find(qualifiedName, verbatimName, elements, inProjectOnly);
	}

	private static CodeElement Find(string qualifiedName, string verbatimName, CodeElements elements, bool inProjectOnly)
	{
		foreach (CodeElement ce in elements)
		{
			if (inProjectOnly && ce.InfoLocation != vsCMInfoLocation.vsCMInfoLocationProject && ce.Kind != vsCMElement.vsCMElementNamespace)
				continue;
			string fullName = ce.FullName;
			if (verbatimName.Equals(fullName) || qualifiedName.Equals(Elrevia.SCI.VS.ClsProject.GetQualifiedName(ce)))
				return ce;
			if (!verbatimName.StartsWith(fullName + "."))
				continue;
			CodeElements members = null;
			if (ce is CodeNamespace)
				members = ((CodeNamespace)ce).Members;
			else if (ce is CodeType)
				members = ((CodeType)ce).Members;
			CodeElement found = members == null ? null : Find(qualifiedName, verbatimName, members, inProjectOnly);
			if (found != null)
				return found;
		}
		return null;
	}
}
