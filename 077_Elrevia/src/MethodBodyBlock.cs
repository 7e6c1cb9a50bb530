/// <summary>
/// Represents a method or accessor body that is either loose text with a language, or attached to a
/// method or accessor in the code model. It exposes that body through two parallel interface
/// families. CommitBody attaches a detached block: it writes the stored text into the owner's code
/// function through a scanner for the owner's language, reloads the containing file, and drops the
/// text. From then on Language, Project, ContainingFile, ReadOnly and GetText read through the
/// owner, until ClearOwner detaches it. Most com.tormera members forward to the Elrevia.SCI members
/// through the private As helpers, converting results with casts and enumeration adapters.
/// </summary>
internal class MethodBodyBlock : Elrevia.SCI.SciCodeBlock, Elrevia.SCI.SciScope, Elrevia.SCI.SciContainer, Elrevia.SCI.SciObject, com.tormera.openapi.sci.SciCodeBlock, com.tormera.openapi.sci.SciScope, com.tormera.openapi.sci.SciContainer, com.tormera.openapi.sci.SciObject {
    /// <summary>
    /// Text held while detached. CommitBody sets it to null, so afterwards IsDeleted depends on
    /// owner alone.
    /// </summary>
    private string bodyText = null;
    /// <summary>
    /// Method or accessor this block belongs to. It is null while detached or after ClearOwner, and
    /// its runtime type picks the branch in CommitBody and GetCodeFunction.
    /// </summary>
    private Elrevia.SCI.VS.ClsObject owner = null;
    /// <summary>
    /// Read by Language only when owner is null; the owner constructor leaves it null.
    /// </summary>
    private string language = null;
    /// <summary>
    /// Detached form: the block keeps the text until CommitBody writes it into an owner.
    /// </summary>
    internal MethodBodyBlock(string text, string language) {
        bodyText = text;
        this.language = language;
    }
    /// <summary>
    /// Attached form: the text is read from the owner's code function, and Language comes from the
    /// owner.
    /// </summary>
    internal MethodBodyBlock(Elrevia.SCI.VS.ClsObject owner) {
        this.owner = owner;
    }
    /// <summary>
    /// owner is set first because GetCodeFunction dispatches on it; with owner still null that call
    /// would throw. If newOwner is neither ClsMethod nor ClsAccessor, no body is written, but the
    /// file is still reloaded and the text is still dropped.
    /// </summary>
    internal void CommitBody(Elrevia.SCI.VS.ClsObject newOwner) {
        owner = newOwner;
        Elrevia.SCI.VS.ClsFile file = (Elrevia.SCI.VS.ClsFile)newOwner.AsObject().ContainingFile;
        if (newOwner is Elrevia.SCI.VS.ClsMethod) {
            LanguageFactory.CreateScanner(newOwner.AsObject().Language).SciMethodSetBody(this.GetCodeFunction(), bodyText);
        } else if (newOwner is Elrevia.SCI.VS.ClsAccessor) {
            LanguageFactory.CreateScanner(newOwner.AsObject().Language).SciAccessorSetBody(this.GetCodeFunction(), bodyText);
        }
        // ReloadElements runs after the body is set, whichever branch ran.
        file.ReloadElements(false);
        // After this the body exists only in the source, and a later ClearOwner leaves both fields
        // null, which IsDeleted reports as deleted.
        bodyText = null;
    }
    /// <summary>
    /// Detaches without restoring any text, so a committed block then reports IsDeleted true and
    /// GetText null.
    /// </summary>
    internal void ClearOwner() {
        owner = null;
    }
    /// <summary>
    /// Resolves the owner's EnvDTE code function through its GetElementSite. It throws
    /// System.Exception when owner is null or of any other type; GetText catches that exception,
    /// but CommitBody does not.
    /// </summary>
    internal EnvDTE.CodeFunction GetCodeFunction() {
        if (owner is Elrevia.SCI.VS.ClsMethod) {
            return ((Elrevia.SCI.VS.ClsMethod)owner).GetElementSite();
        }
        if (owner is Elrevia.SCI.VS.ClsAccessor) {
            return ((Elrevia.SCI.VS.ClsAccessor)owner).GetElementSite();
        }
        throw new System.Exception();
    }
    /// <summary>
    /// Statements, DeclaredElements and Objects all return the same shared StubEmptyEnumerable
    /// instance, and none of them looks at the body text.
    /// </summary>
    System.Collections.IEnumerable Elrevia.SCI.SciCodeBlock.Statements {
        get {
            return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
        }
    }
    Elrevia.SCI.SciObject Elrevia.SCI.SciCodeBlock.Owner {
        get {
            return owner;
        }
    }
    System.Collections.IEnumerable Elrevia.SCI.SciScope.DeclaredElements {
        get {
            return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
        }
    }
    bool Elrevia.SCI.SciScope.IsDeleted {
        get {
            // True only when both fields are null: after CommitBody followed by ClearOwner, or
            // when the block was built with null text or a null owner.
            if (owner == null && bodyText == null) {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// All six Visit overloads do nothing, so visitors get no callbacks from this block.
    /// </summary>
    void Elrevia.SCI.SciScope.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor) {
    }
    void Elrevia.SCI.SciScope.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, Elrevia.SCI.SciElement referencedElement) {
    }
    void Elrevia.SCI.SciScope.VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor) {
    }
    void Elrevia.SCI.SciScope.VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor, int expressionKind) {
    }
    void Elrevia.SCI.SciScope.VisitStatements(Elrevia.SCI.SciStatementVisitor visitor) {
    }
    void Elrevia.SCI.SciScope.VisitStatements(Elrevia.SCI.SciStatementVisitor visitor, int statementKind) {
    }
    System.Collections.IEnumerable Elrevia.SCI.SciContainer.Objects {
        get {
            return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
        }
    }
    /// <summary>
    /// Paste returns null and CanPaste returns false, so nothing can be inserted into the block.
    /// </summary>
    Elrevia.SCI.SciObject Elrevia.SCI.SciContainer.Paste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before) {
        return null;
    }
    bool Elrevia.SCI.SciContainer.CanPaste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before) {
        return false;
    }
    /// <summary>
    /// Attached blocks report the owner's language; the cast succeeds only if the owner also
    /// implements Elrevia.SCI.SciObject.
    /// </summary>
    string Elrevia.SCI.SciObject.Language {
        get {
            if (owner != null) {
                return ((Elrevia.SCI.SciObject)owner).Language;
            }
            return language;
        }
    }
    Elrevia.SCI.SciProject Elrevia.SCI.SciObject.Project {
        get {
            if (owner != null) {
                return ((Elrevia.SCI.SciObject)owner).Project;
            }
            return null;
        }
    }
    Elrevia.SCI.SciFile Elrevia.SCI.SciObject.ContainingFile {
        get {
            if (owner != null) {
                return ((Elrevia.SCI.SciObject)owner).ContainingFile;
            }
            return null;
        }
    }
    Elrevia.SCI.SciScope Elrevia.SCI.SciObject.ContainingScope {
        get {
            return null;
        }
    }
    /// <summary>
    /// The default value, since the block keeps no text positions of its own; getPositions wraps
    /// this same default.
    /// </summary>
    Elrevia.SCI.SciTextPositions Elrevia.SCI.SciObject.Positions {
        get {
            return default(Elrevia.SCI.SciTextPositions);
        }
    }
    /// <summary>
    /// Attached: reads the text between the start and end points of the code function's body part
    /// through an edit point, and any exception, including one from GetCodeFunction, yields null.
    /// Detached: returns the stored text, which is null once the block has been committed and
    /// cleared.
    /// </summary>
    string Elrevia.SCI.SciObject.GetText() {
        EnvDTE.TextPoint start, end;
        string text;
        if (owner != null) {
            try {
                start = this.GetCodeFunction().GetStartPoint(EnvDTE.vsCMPart.vsCMPartBody);
                end = this.GetCodeFunction().GetEndPoint(EnvDTE.vsCMPart.vsCMPartBody);
                text = start.CreateEditPoint().GetText(end);
            } catch {
                text = null;
            }
        } else {
            if (bodyText != null) {
                return bodyText;
            }
            return null;
        }
        return text;
    }
    /// <summary>
    /// Detached blocks are writable, and attached ones mirror the owner's flag.
    /// </summary>
    bool Elrevia.SCI.SciObject.ReadOnly {
        get {
            return owner != null && ((Elrevia.SCI.SciObject)owner).ReadOnly;
        }
    }
    /// <summary>
    /// UserData, Copy, Cut and Replace return null, CanCut, CanDelete and CanReplace return false,
    /// and Delete does nothing.
    /// </summary>
    Elrevia.SCI.SciUserData Elrevia.SCI.SciObject.UserData {
        get {
            return null;
        }
    }
    Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Copy() {
        return null;
    }
    Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Cut() {
        return null;
    }
    bool Elrevia.SCI.SciObject.CanCut() {
        return false;
    }
    void Elrevia.SCI.SciObject.Delete() {
    }
    bool Elrevia.SCI.SciObject.CanDelete() {
        return false;
    }
    Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Replace(Elrevia.SCI.SciObject newObj) {
        return null;
    }
    bool Elrevia.SCI.SciObject.CanReplace(Elrevia.SCI.SciObject newObj) {
        return false;
    }
    /// <summary>
    /// The As helpers return this typed as one interface. That is how the com.tormera members reach
    /// the explicit Elrevia.SCI implementations, which cannot be called on the class type.
    /// </summary>
    private Elrevia.SCI.SciCodeBlock AsCodeBlock() {
        return this;
    }
    private Elrevia.SCI.SciScope AsScope() {
        return this;
    }
    private Elrevia.SCI.SciContainer AsContainer() {
        return this;
    }
    private Elrevia.SCI.SciObject AsObject() {
        return this;
    }
    /// <summary>
    /// Wraps the Elrevia.SCI enumeration in an adapter of the com.tormera enumeration type.
    /// </summary>
    com.tormera.openapi.sci.@enum.SciStatementEnumeration com.tormera.openapi.sci.SciCodeBlock.statements() {
        return new Elrevia.SCI.VS.SciStatementEnumerationAdapter(this.AsCodeBlock().Statements);
    }
    /// <summary>
    /// The casts between the two interface families assume the returned objects implement both; a
    /// null owner passes through as null.
    /// </summary>
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciCodeBlock.getOwner() {
        return (com.tormera.openapi.sci.SciObject)this.AsCodeBlock().Owner;
    }
    bool com.tormera.openapi.sci.SciScope.isDeleted() {
        return this.AsScope().IsDeleted;
    }
    com.tormera.openapi.sci.@enum.SciElementEnumeration com.tormera.openapi.sci.SciScope.declaredElements() {
        return new Elrevia.SCI.VS.SciElementEnumerationAdapter(this.AsScope().DeclaredElements);
    }
    void com.tormera.openapi.sci.SciScope.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement) {
        Elrevia.SCI.VS.ReferenceVisitorProxy proxy = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
        this.AsScope().VisitReferences(proxy.ReferenceVisitor, (Elrevia.SCI.SciElement)referencedElement);
    }
    void com.tormera.openapi.sci.SciScope.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor) {
        Elrevia.SCI.VS.ReferenceVisitorProxy proxy = new Elrevia.SCI.VS.ReferenceVisitorProxy(visitor);
        this.AsScope().VisitReferences(proxy.ReferenceVisitor);
    }
    /// <summary>
    /// Unlike the reference visitors above, these four overloads forward nothing and do nothing.
    /// </summary>
    void com.tormera.openapi.sci.SciScope.visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor, int statementKind) {
    }
    void com.tormera.openapi.sci.SciScope.visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor) {
    }
    void com.tormera.openapi.sci.SciScope.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor, int expressionKind) {
    }
    void com.tormera.openapi.sci.SciScope.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor) {
    }
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before) {
        return (com.tormera.openapi.sci.SciObject)this.AsContainer().Paste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
    }
    bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before) {
        return this.AsContainer().CanPaste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
    }
    com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects() {
        return new Elrevia.SCI.VS.SciObjectEnumerationAdapter(this.AsContainer().Objects);
    }
    bool com.tormera.openapi.sci.SciObject.isReadOnly() {
        return this.AsObject().ReadOnly;
    }
    com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject() {
        return (com.tormera.openapi.sci.SciProject)this.AsObject().Project;
    }
    com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile() {
        return (com.tormera.openapi.sci.SciFile)this.AsObject().ContainingFile;
    }
    object com.tormera.openapi.sci.SciObject.getUserProperty(object key) {
        return this.AsObject().UserData[key];
    }
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject) {
        return (com.tormera.openapi.sci.SciObject)this.AsObject().Replace((Elrevia.SCI.SciObject)newObject);
    }
    com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope() {
        return (com.tormera.openapi.sci.SciScope)this.AsObject().ContainingScope;
    }
    bool com.tormera.openapi.sci.SciObject.canDelete() {
        return this.AsObject().CanDelete();
    }
    void com.tormera.openapi.sci.SciObject.delete() {
        this.AsObject().Delete();
    }
    void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value) {
        this.AsObject().UserData[key] = value;
    }
    bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject) {
        return this.AsObject().CanReplace((Elrevia.SCI.SciObject)newObject);
    }
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy() {
        return (com.tormera.openapi.sci.SciObject)this.AsObject().Copy();
    }
    bool com.tormera.openapi.sci.SciObject.canCut() {
        return this.AsObject().CanCut();
    }
    /// <summary>
    /// Wraps the default positions in JTextPositions for the com.tormera interface.
    /// </summary>
    com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions() {
        return new Elrevia.SCI.VS.JTextPositions(this.AsObject().Positions);
    }
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut() {
        return (com.tormera.openapi.sci.SciObject)this.AsObject().Cut();
    }
    string com.tormera.openapi.sci.SciObject.getText() {
        return this.AsObject().GetText();
    }
    string com.tormera.openapi.sci.SciObject.getLanguage() {
        return this.AsObject().Language;
    }
}
