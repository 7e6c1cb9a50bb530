using System;

/// <summary>
/// Base of the objects the C# syntax tree is shown as (statements, expressions, declared
/// variables, directives): each keeps the file it stands in, its scope and its syntax node, and
/// answers the code model's object members from them; the openapi members forward to the
/// internal ones. Written from its subclasses, which name it and call these members.
/// </summary>
internal abstract class NamedElementBase : Elrevia.SCI.SciObject, com.tormera.openapi.sci.SciObject
{
    protected Elrevia.SCI.SciFile sciFile;
    protected Elrevia.SCI.SciScope scope;
    protected SyntaxNode node;
    private Elrevia.SCI.SciUserData userData;

    protected NamedElementBase(Elrevia.SCI.SciFile sciFile, Elrevia.SCI.SciScope scope, SyntaxNode node)
    {
        this.sciFile = sciFile;
        this.scope = scope;
        this.node = node;
    }

    protected Elrevia.SCI.SciFile SciFile
    {
        get { return sciFile; }
    }

    protected Elrevia.SCI.SciScope Scope
    {
        get { return scope; }
    }

    protected SyntaxNode Node
    {
        get { return node; }
    }

    protected Elrevia.SCI.SciProject Project
    {
        get { return AsObject().Project; }
    }

    /// <summary>
    /// Removes the object's text from its file; an object that can't be removed does nothing.
    /// </summary>
    protected internal virtual void doDelete()
    {
    }

    internal SyntaxNode GetSyntaxNode()
    {
        return node;
    }

    /// <summary>
    /// The file's text the node covers, from its first token to the end of its last; "" with no
    /// node or no text.
    /// </summary>
    internal static String GetText(Elrevia.SCI.SciFile file, SyntaxNode node)
    {
        if (file == null || node == null)
        {
            return "";
        }
        String text = file.GetText();
        if (text == null || node.StartPosition < 0 || node.EndPosition > text.Length || node.EndPosition < node.StartPosition)
        {
            return "";
        }
        return text.Substring(node.StartPosition, node.EndPosition - node.StartPosition);
    }

    internal static String StringFromNode(Elrevia.SCI.SciFile file, SyntaxNode node)
    {
        return GetText(file, node);
    }

    internal virtual Elrevia.SCI.SciTextPositions GetPositions()
    {
        Elrevia.SCI.SciTextPositions positions = new Elrevia.SCI.SciTextPositions();
        if (node != null)
        {
            positions.StartOffset = node.StartPosition;
            positions.EndOffset = node.EndPosition;
        }
        return positions;
    }

    public bool IsPersistent
    {
        get { return false; }
    }

    protected Elrevia.SCI.SciObject AsObject()
    {
        return this;
    }

    string Elrevia.SCI.SciObject.Language
    {
        get { return global::LanguageConstants.CSharp; }
    }

    Elrevia.SCI.SciProject Elrevia.SCI.SciObject.Project
    {
        get { return sciFile == null ? null : sciFile.Project; }
    }

    Elrevia.SCI.SciFile Elrevia.SCI.SciObject.ContainingFile
    {
        get { return sciFile; }
    }

    Elrevia.SCI.SciScope Elrevia.SCI.SciObject.ContainingScope
    {
        get { return scope; }
    }

    Elrevia.SCI.SciTextPositions Elrevia.SCI.SciObject.Positions
    {
        get { return GetPositions(); }
    }

    string Elrevia.SCI.SciObject.GetText()
    {
        Elrevia.SCI.SciTextPositions positions = GetPositions();
        String text = sciFile == null ? null : sciFile.GetText();
        if (text == null || positions.EndOffset > text.Length || positions.EndOffset < positions.StartOffset)
        {
            return "";
        }
        return text.Substring(positions.StartOffset, positions.EndOffset - positions.StartOffset);
    }

    bool Elrevia.SCI.SciObject.ReadOnly
    {
        get { return sciFile == null || sciFile.ReadOnly; }
    }

    /// <summary>
    /// The caller's data on the object (ClsConstructorInitializerList marks the call it makes),
    /// made on first use.
    /// </summary>
    Elrevia.SCI.SciUserData Elrevia.SCI.SciObject.UserData
    {
        get
        {
            if (userData == null)
                userData = new Elrevia.SCI.Impl.UserData();
            return userData;
        }
    }

    Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Copy()
    {
        return null;
    }

    Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Cut()
    {
        return null;
    }

    bool Elrevia.SCI.SciObject.CanCut()
    {
        return false;
    }

    void Elrevia.SCI.SciObject.Delete()
    {
        doDelete();
    }

    bool Elrevia.SCI.SciObject.CanDelete()
    {
        return false;
    }

    Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Replace(Elrevia.SCI.SciObject newObj)
    {
        return null;
    }

    bool Elrevia.SCI.SciObject.CanReplace(Elrevia.SCI.SciObject newObj)
    {
        return false;
    }

    bool com.tormera.openapi.sci.SciObject.isReadOnly()
    {
        return AsObject().ReadOnly;
    }

    com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
    {
        return (com.tormera.openapi.sci.SciProject)AsObject().Project;
    }

    com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
    {
        return (com.tormera.openapi.sci.SciFile)AsObject().ContainingFile;
    }

    object com.tormera.openapi.sci.SciObject.getUserProperty(object key)
    {
        return AsObject().UserData[key];
    }

    void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value)
    {
        AsObject().UserData[key] = value;
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
    {
        return (com.tormera.openapi.sci.SciObject)AsObject().Replace((Elrevia.SCI.SciObject)newObject);
    }

    bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
    {
        return AsObject().CanReplace((Elrevia.SCI.SciObject)newObject);
    }

    com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
    {
        return (com.tormera.openapi.sci.SciScope)AsObject().ContainingScope;
    }

    bool com.tormera.openapi.sci.SciObject.canDelete()
    {
        return AsObject().CanDelete();
    }

    void com.tormera.openapi.sci.SciObject.delete()
    {
        AsObject().Delete();
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
    {
        return (com.tormera.openapi.sci.SciObject)AsObject().Copy();
    }

    bool com.tormera.openapi.sci.SciObject.canCut()
    {
        return AsObject().CanCut();
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
    {
        return (com.tormera.openapi.sci.SciObject)AsObject().Cut();
    }

    com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
    {
        return new Elrevia.SCI.VS.JTextPositions(AsObject().Positions);
    }

    string com.tormera.openapi.sci.SciObject.getText()
    {
        return AsObject().GetText();
    }

    string com.tormera.openapi.sci.SciObject.getLanguage()
    {
        return AsObject().Language;
    }
}
