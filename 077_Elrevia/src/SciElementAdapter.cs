using System;
using Elrevia.SCI;
using Elrevia.SCI.VS;
using E = EnvDTE;

/// <summary>
/// An element held as source text apart from any file: a class or member copied from the code
/// model or made from text (VsClassAdapter, MemberSnippet), to be pasted into a file later. It
/// answers as an element of its kind and name, stands in no project, file or scope, and is
/// written only by pasting it.
/// </summary>
internal abstract class SciElementAdapter : SciElement, SciObject, com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciObject
{
    private string language;
    private string text;
    private string docComment;
    private SciElementKind kind;
    protected string name;
    private string qualifiedName;
    /// <summary>
    /// Why the element can't be pasted as it stands; null when it can.
    /// </summary>
    protected string declarationOverride;
    private ClsUserData userData;

    /// <summary>
    /// From text: the name is the identifier before the parameter list, body or base list.
    /// </summary>
    protected SciElementAdapter(string language, string text, string docComment, SciElementKind kind)
    {
        this.language = language;
        this.text = text;
        this.docComment = docComment;
        this.kind = kind;
        this.name = NameInText(text);
        this.qualifiedName = this.name;
    }

    /// <summary>
    /// A copy of an element of the model, with its text as it stands now.
    /// </summary>
    protected SciElementAdapter(SciElement source, string docComment)
        : this(source.Language, source.GetText(), docComment, source.Kind)
    {
        this.name = source.Name;
        this.qualifiedName = source.QualifiedName;
    }

    private static string NameInText(string text)
    {
        if (text == null)
            return null;
        int end = text.IndexOfAny(new char[] { '(', '{', ':', '[', '\r', '\n', ';', '=' });
        string head = (end < 0 ? text : text.Substring(0, end)).Trim();
        int start = head.LastIndexOfAny(new char[] { ' ', '\t' });
        return start < 0 ? head : head.Substring(start + 1);
    }

    internal string Name
    {
        get { return name; }
    }

    internal bool IsDeclarationOverrideMissing()
    {
        return declarationOverride == null;
    }

    internal string GetDeclarationOverride()
    {
        return declarationOverride;
    }

    internal void SetDeclarationOverride(string reason)
    {
        declarationOverride = reason;
    }

    internal string LanguageName()
    {
        return language;
    }

    internal string SourceText()
    {
        return text;
    }

    internal string DocComment()
    {
        return docComment;
    }

    /// <summary>
    /// True when no member of the type bears the name, the element itself left aside.
    /// </summary>
    internal static bool IsNameAvailable(string name, E.CodeElement element, E.CodeType type)
    {
        foreach (E.CodeElement member in type.Members)
        {
            if (member != element && member.Name == name)
                return false;
        }
        return true;
    }

    /// <summary>
    /// The element's name followed by the first number that no other member of the type bears.
    /// </summary>
    internal static string GenerateUniqueName(E.CodeElement element, E.CodeType type)
    {
        for (int i = 1; ; i++)
        {
            string candidate = element.Name + i;
            if (IsNameAvailable(candidate, element, type))
                return candidate;
        }
    }

    #region SciElement

    string SciElement.QualifiedName
    {
        get { return qualifiedName; }
    }

    SciElementKind SciElement.Kind
    {
        get { return kind; }
    }

    string SciElement.Name
    {
        get { return name; }
        set { name = value; }
    }

    SciTagList SciElement.TagList
    {
        get { return null; }
    }

    SciProperties SciElement.SciProperties
    {
        get { return null; }
    }

    string SciElement.DeclarationText
    {
        get { return text; }
    }

    bool SciElement.Deleted
    {
        get { return false; }
    }

    long SciElement.TimeStamp
    {
        get { return 0; }
    }

    // The text refers to nothing yet: it is resolved once pasted.
    void SciElement.VisitReferences(SciReferenceVisitor visitor)
    {
    }

    void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
    {
    }

    void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
    {
    }

    bool SciElement.CanSetName(string name)
    {
        return name != null && name.Length > 0;
    }

    bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
    {
        return false;
    }

    SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
    {
        throw new NotSupportedException();
    }

    bool SciElement.IsPersistent
    {
        get { return false; }
    }

    #endregion

    #region SciObject

    string SciObject.Language
    {
        get { return language; }
    }

    SciProject SciObject.Project
    {
        get { return null; }
    }

    SciFile SciObject.ContainingFile
    {
        get { return null; }
    }

    SciScope SciObject.ContainingScope
    {
        get { return null; }
    }

    SciTextPositions SciObject.Positions
    {
        get { return new SciTextPositions(); }
    }

    string SciObject.GetText()
    {
        return text;
    }

    bool SciObject.ReadOnly
    {
        get { return true; }
    }

    SciUserData SciObject.UserData
    {
        get
        {
            if (userData == null)
                userData = new ClsUserData();
            return userData;
        }
    }

    SciObject SciObject.Copy()
    {
        return this;
    }

    SciObject SciObject.Cut()
    {
        throw new NotSupportedException();
    }

    bool SciObject.CanCut()
    {
        return false;
    }

    void SciObject.Delete()
    {
        throw new NotSupportedException();
    }

    bool SciObject.CanDelete()
    {
        return false;
    }

    SciObject SciObject.Replace(SciObject newObj)
    {
        throw new NotSupportedException();
    }

    bool SciObject.CanReplace(SciObject newObj)
    {
        return false;
    }

    #endregion

    private SciElement AsSciElement
    {
        get { return this; }
    }

    private SciObject AsSciObject
    {
        get { return this; }
    }

    #region com.tormera.openapi.sci.SciElement

    bool com.tormera.openapi.sci.SciElement.isDeleted()
    {
        return AsSciElement.Deleted;
    }

    void com.tormera.openapi.sci.SciElement.setProperty(int property, bool value)
    {
        throw new NotSupportedException();
    }

    string com.tormera.openapi.sci.SciElement.getName()
    {
        return AsSciElement.Name;
    }

    long com.tormera.openapi.sci.SciElement.getTimeStamp()
    {
        return AsSciElement.TimeStamp;
    }

    bool com.tormera.openapi.sci.SciElement.isPropertyWritable(int property)
    {
        return false;
    }

    bool com.tormera.openapi.sci.SciElement.hasProperty(int property)
    {
        return false;
    }

    void com.tormera.openapi.sci.SciElement.setName(string name)
    {
        AsSciElement.Name = name;
    }

    bool com.tormera.openapi.sci.SciElement.canSetName(string name)
    {
        return AsSciElement.CanSetName(name);
    }

    bool com.tormera.openapi.sci.SciElement.isPropertyReadable(int property)
    {
        return false;
    }

    int com.tormera.openapi.sci.SciElement.getKind()
    {
        return (int)AsSciElement.Kind;
    }

    com.tormera.openapi.sci.SciTagList com.tormera.openapi.sci.SciElement.getTagList()
    {
        return null;
    }

    string com.tormera.openapi.sci.SciElement.getQualifiedName()
    {
        return AsSciElement.QualifiedName;
    }

    string com.tormera.openapi.sci.SciElement.getDeclarationText()
    {
        return AsSciElement.DeclarationText;
    }

    bool com.tormera.openapi.sci.SciElement.canSetProperty(int property, bool value)
    {
        return false;
    }

    void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
    {
    }

    void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
    {
    }

    void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
    {
    }

    int[] com.tormera.openapi.sci.SciElement.getModifiers(bool declaredOnly)
    {
        return null;
    }

    bool com.tormera.openapi.sci.SciElement.canChangeName()
    {
        return true;
    }

    object com.tormera.openapi.sci.SciElement.accept(com.tormera.openapi.sci.visitor.SciElementVisitor visitor)
    {
        return null;
    }

    #endregion

    #region com.tormera.openapi.sci.SciObject

    bool com.tormera.openapi.sci.SciObject.isReadOnly()
    {
        return AsSciObject.ReadOnly;
    }

    com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
    {
        return null;
    }

    com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
    {
        return null;
    }

    object com.tormera.openapi.sci.SciObject.getUserProperty(object key)
    {
        return AsSciObject.UserData[key];
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
    {
        return (com.tormera.openapi.sci.SciObject)AsSciObject.Replace((SciObject)newObject);
    }

    com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
    {
        return null;
    }

    bool com.tormera.openapi.sci.SciObject.canDelete()
    {
        return AsSciObject.CanDelete();
    }

    void com.tormera.openapi.sci.SciObject.delete()
    {
        AsSciObject.Delete();
    }

    void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value)
    {
        AsSciObject.UserData[key] = value;
    }

    bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
    {
        return AsSciObject.CanReplace((SciObject)newObject);
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
    {
        return (com.tormera.openapi.sci.SciObject)AsSciObject.Copy();
    }

    bool com.tormera.openapi.sci.SciObject.canCut()
    {
        return AsSciObject.CanCut();
    }

    com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
    {
        return null;
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
    {
        return (com.tormera.openapi.sci.SciObject)AsSciObject.Cut();
    }

    string com.tormera.openapi.sci.SciObject.getText()
    {
        return AsSciObject.GetText();
    }

    string com.tormera.openapi.sci.SciObject.getLanguage()
    {
        return AsSciObject.Language;
    }

    #endregion
}
