/*
 * Adds new VB classes, interfaces, namespaces, structures, delegates, modules and enums to a file
 * by appending skeleton source text to the end of its text document and reading the result back
 * from the file code model. Most add methods cast the last top-level code element to the expected
 * type; AddNamespace instead looks the namespace up by its full name.
 */
using System;
using EnvDTE;

class VbElementAdder : IFileCodeModelEditor
{

	/// <summary>
	/// Opens the item's code view, appends file at the end of its text document between BeginEdit
	/// and Resume, then returns the last top-level element of the file code model, or null if it
	/// has none. Callers take that last element to be the code just added.
	/// </summary>
	internal static EnvDTE.CodeElement AddCodeAndGetLast(EnvDTE.ProjectItem parentProject, string file)
	{
		EditSuppression.BeginEdit(parentProject);
		TextDocument textDocument;
		try
		{
			parentProject.Open(EnvDTE.Constants.vsViewKindCode);
			textDocument = (EnvDTE.TextDocument)parentProject.Document.Object("TextDocument");
			textDocument.EndPoint.CreateEditPoint().Insert(file);
		}
		finally
		{
			EditSuppression.Resume();
		}
		EnvDTE.CodeElement lastElement = null;
		foreach (EnvDTE.CodeElement ce in parentProject.FileCodeModel.CodeElements)
		{
			lastElement = ce;
		}
		return lastElement;
	}

    #region IImplSciSourceControl Members

    public EnvDTE.CodeClass AddClass(EnvDTE.FileCodeModel fcm, string name)
    {
        EnvDTE.CodeElement ce = AddCodeAndGetLast(fcm.Parent, "Class " + name + "\r\nEnd Class\r\n");
		
        return (EnvDTE.CodeClass)ce;
    }


    public EnvDTE.CodeInterface AddInterface(EnvDTE.FileCodeModel fcm, string name)
    {
        EnvDTE.CodeElement ce = AddCodeAndGetLast(fcm.Parent, "Interface " + name + "\r\nEnd Interface\r\n");
        return (EnvDTE.CodeInterface)ce;
    }


    public EnvDTE.CodeNamespace AddNamespace(EnvDTE.FileCodeModel fcm, string name)
    {
        string s1;
        // The namespace is written relative to the project's default namespace: with default App,
        // name App.Data gives Data, because the default and its dot are cut off; with no default
        // namespace the name is written as is.
        string s2 = ProjectDefaultNamespace.ReadDefaultNamespace(fcm.Parent.ContainingProject);
        if(s2.Length == 0)
            s1 = name;
        else
            s1 = name.Substring(s2.Length + 1);

        AddCodeAndGetLast(fcm.Parent, "Namespace " + s1 + "\r\nEnd Namespace\r\n");

        // The new namespace is found by its full name, not taken as the last top-level element.
        EnvDTE.CodeElement ce = ElementLookup.FindCodeElement(name, fcm.CodeElements, false, null);

        return (EnvDTE.CodeNamespace)ce;
    }

    public EnvDTE.CodeStruct AddStructure(EnvDTE.FileCodeModel fcm, string name)
    {
        EnvDTE.CodeElement ce = AddCodeAndGetLast(fcm.Parent, "Structure " + name + "\r\nEnd Structure\r\n");
        return (EnvDTE.CodeStruct)ce;
    }


    /// <summary>
    /// A procedure delegate is written as a Sub; otherwise it is a Function returning Integer, both
    /// with empty parameter lists.
    /// </summary>
    public EnvDTE.CodeDelegate AddDelegate(EnvDTE.FileCodeModel fcm, string name, bool isProcedure)
    {
        EnvDTE.CodeElement ce;
        if (isProcedure)
            ce = AddCodeAndGetLast(fcm.Parent, "Delegate Sub " + name + "()\r\n");
        else
            ce = AddCodeAndGetLast(fcm.Parent, "Delegate Function " + name + "() As Integer\r\n");
        return (EnvDTE.CodeDelegate)ce;
    }

    #endregion


    /// <summary>
    /// The new VB module is read back and cast to CodeClass.
    /// </summary>
    public EnvDTE.CodeClass AddModule(EnvDTE.FileCodeModel fcm, string name)
    {
        EnvDTE.CodeElement ce = AddCodeAndGetLast(fcm.Parent, "Module " + name + "\r\nEnd Module\r\n");
        return (EnvDTE.CodeClass)ce;
    }

    public EnvDTE.CodeEnum AddEnum(EnvDTE.FileCodeModel fcm, string name)
    {
        EnvDTE.CodeElement ce = AddCodeAndGetLast(fcm.Parent, "Enum " + name + "\r\nEnd Enum\r\n");
        return (EnvDTE.CodeEnum)ce;
    }

}
