/// <summary>
/// Wraps a fixed piece of text and a language as a read-only expression object, implementing both
/// the Elrevia.SCI and the com.tormera interface families. The expression has Unknown kind and no
/// operands, parent, owner, type, project, file, scope or positions, and editing operations are
/// refused. GetText returns the stored text unchanged. The com.tormera members forward to the
/// Elrevia.SCI members through AsObject and AsExpression and convert results with casts and
/// enumeration adapters.
/// </summary>
internal class TextExpression : Elrevia.SCI.SciExpression, Elrevia.SCI.SciObject, com.tormera.openapi.sci.SciExpression, com.tormera.openapi.sci.SciObject {
    /// <summary>
    /// Returned as is by GetText; nothing changes it after construction.
    /// </summary>
    private string text;
    private string language;
    /// <summary>
    /// Created on first UserData access and then reused, so values stored through setUserProperty
    /// remain for later getUserProperty calls.
    /// </summary>
    private Elrevia.SCI.SciUserData userData;
    internal TextExpression(string text, string lang) {
        this.text = text;
        language = lang;
    }
    /// <summary>
    /// Always Unknown; getKind passes it on as an int.
    /// </summary>
    Elrevia.SCI.SciExpressionKind Elrevia.SCI.SciExpression.Kind {
        get {
            return Elrevia.SCI.SciExpressionKind.Unknown;
        }
    }
    /// <summary>
    /// Returns the shared StubEmptyEnumerable instance, since no sub-expressions are kept.
    /// </summary>
    System.Collections.IEnumerable Elrevia.SCI.SciExpression.Operands {
        get {
            return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
        }
    }
    Elrevia.SCI.SciExpression Elrevia.SCI.SciExpression.Parent {
        get {
            return null;
        }
    }
    Elrevia.SCI.SciObject Elrevia.SCI.SciExpression.Owner {
        get {
            return null;
        }
    }
    Elrevia.SCI.SciType Elrevia.SCI.SciExpression.Type {
        get {
            return null;
        }
    }
    /// <summary>
    /// Does not call the visitor and returns null; the Visit overloads below are empty as well.
    /// </summary>
    object Elrevia.SCI.SciExpression.Accept(Elrevia.SCI.SciExpressionVisitor visitor) {
        return null;
    }
    void Elrevia.SCI.SciExpression.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor) {
    }
    void Elrevia.SCI.SciExpression.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, Elrevia.SCI.SciElement referencedElement) {
    }
    string Elrevia.SCI.SciObject.Language {
        get {
            return language;
        }
    }
    Elrevia.SCI.SciProject Elrevia.SCI.SciObject.Project {
        get {
            return null;
        }
    }
    Elrevia.SCI.SciFile Elrevia.SCI.SciObject.ContainingFile {
        get {
            return null;
        }
    }
    Elrevia.SCI.SciScope Elrevia.SCI.SciObject.ContainingScope {
        get {
            return null;
        }
    }
    Elrevia.SCI.SciTextPositions Elrevia.SCI.SciObject.Positions {
        get {
            return default(Elrevia.SCI.SciTextPositions);
        }
    }
    string Elrevia.SCI.SciObject.GetText() {
        return text;
    }
    /// <summary>
    /// Always true, and CanCut, CanDelete and CanReplace return false.
    /// </summary>
    bool Elrevia.SCI.SciObject.ReadOnly {
        get {
            return true;
        }
    }
    /// <summary>
    /// The first call allocates a ClsUserData, and later calls return the same one.
    /// </summary>
    Elrevia.SCI.SciUserData Elrevia.SCI.SciObject.UserData {
        get {
            if (userData == null) {
                userData = new Elrevia.SCI.VS.ClsUserData();
            }
            return userData;
        }
    }
    /// <summary>
    /// Copy, Cut and Replace return null, and Delete does nothing.
    /// </summary>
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
    /// These return this typed as one interface, so the com.tormera members can reach the explicit
    /// Elrevia.SCI implementations, which the class type does not expose.
    /// </summary>
    private Elrevia.SCI.SciObject AsObject() {
        return this;
    }
    private Elrevia.SCI.SciExpression AsExpression() {
        return this;
    }
    /// <summary>
    /// The cast yields the numeric value SciExpressionKind assigns to Unknown.
    /// </summary>
    int com.tormera.openapi.sci.SciExpression.getKind() {
        return (int)this.AsExpression().Kind;
    }
    com.tormera.openapi.sci.@enum.SciExpressionEnumeration com.tormera.openapi.sci.SciExpression.operands() {
        return new Elrevia.SCI.VS.SciExpressionEnumerationAdapter(this.AsExpression().Operands);
    }
    /// <summary>
    /// Parent, Owner and Type are null, and a cast of null stays null.
    /// </summary>
    com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciExpression.getParent() {
        return (com.tormera.openapi.sci.SciExpression)this.AsExpression().Parent;
    }
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciExpression.getOwner() {
        return (com.tormera.openapi.sci.SciObject)this.AsExpression().Owner;
    }
    com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciExpression.getType() {
        return (com.tormera.openapi.sci.SciType)this.AsExpression().Type;
    }
    /// <summary>
    /// Returns null without forwarding, like the Elrevia.SCI Accept.
    /// </summary>
    object com.tormera.openapi.sci.SciExpression.accept(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor) {
        return null;
    }
    void com.tormera.openapi.sci.SciExpression.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor) {
    }
    void com.tormera.openapi.sci.SciExpression.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement) {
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
    /// <summary>
    /// Both user property calls go through UserData, so whichever comes first creates the store.
    /// </summary>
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
    /// Wraps the default positions in JTextPositions.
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
