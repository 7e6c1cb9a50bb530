using System;
using Elrevia.SCI.VS;
using EnvDTE;

/// <summary>
/// Finds a code element of the automation code model by the qualified name the model gives it:
/// the names of its enclosing namespaces and types and its own name, a function's with its
/// parameter list (ClsProject.GetElementName), joined by dots.
/// </summary>
internal class ElementLookup
{
    /// <summary>
    /// Walks down only the elements whose name begins the qualified name. With a language, names
    /// are compared without their verbatim signs (@class is class). Returns null when none has
    /// the name. The project's elements come as one list as a file's do, so the walk is the same
    /// for both (inProject).
    /// </summary>
    internal static CodeElement FindCodeElement(string qualifiedName, CodeElements elements, bool inProject, string language)
    {
        if (qualifiedName == null || elements == null)
            return null;
        if (language != null)
            qualifiedName = ClsUtil.FullNameFromVerbatimForm(qualifiedName, language);
        return Find(qualifiedName, elements, "", language);
    }

    private static CodeElement Find(string qualifiedName, CodeElements elements, string prefix, string language)
    {
        foreach (CodeElement element in elements)
        {
            string name;
            try
            {
                name = prefix + ClsProject.GetElementName(element);
            }
            catch (NotSupportedException)
            {
                continue;   // imports, attributes and other elements the model has no name for
            }
            if (language != null)
                name = ClsUtil.FullNameFromVerbatimForm(name, language);
            if (name == qualifiedName)
                return element;
            if (qualifiedName.StartsWith(name + "."))
            {
                CodeElement found = Find(qualifiedName, element.Children, name + ".", language);
                if (found != null)
                    return found;
            }
        }
        return null;
    }
}
