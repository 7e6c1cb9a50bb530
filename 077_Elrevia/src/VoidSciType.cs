/*
 * Serves the same void type to two interface families from one object. The tormera methods go
 * through AsType, AsReference or getThisSciInterfaceSciObject, which return this typed as the
 * local interface so the call reaches its explicit implementation, and then cast the result to the
 * tormera type. The containing scope is fixed at construction. User data is created on first
 * access and then kept. Owner is never assigned in this class, so it is null.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.VS;
/// <summary>
/// Fixed read-only "void" type. Text is always "void", every edit or structural operation is
/// refused or ignored, and the tormera-style methods delegate to the local interface members.
/// </summary>
internal class VoidSciType : SciType, SciReference, SciObject, com.tormera.openapi.sci.SciType, com.tormera.openapi.sci.SciReference, com.tormera.openapi.sci.SciObject {
    /// <summary>
    /// Not set anywhere in this class, so Owner and getOwner return null.
    /// </summary>
    private SciObject owner;
    private SciScope containingScope;
    private SciUserData userData;
    /// <summary>
    /// The scope may be null for Language, but Project and ContainingFile dereference it and need a
    /// non-null scope.
    /// </summary>
    internal VoidSciType(SciScope containingScope) {
        this.containingScope = containingScope;
    }
    /// <summary>
    /// Explicit interface members cannot be called on the class type, so these helpers expose this
    /// through the local interface to let the tormera methods delegate.
    /// </summary>
    internal SciReference AsReference() {
        return this;
    }
    internal SciType AsType() {
        return this;
    }
    private SciObject getThisSciInterfaceSciObject() {
        return this;
    }
    string SciObject.Language {
        get {
            // Falls back to "csharp" only when there is no scope.
            if (containingScope != null) return ((SciObject)containingScope).Language;
            return "csharp";
        }
    }
    SciProject SciObject.Project {
        get {
            return ((SciObject)containingScope).Project;
        }
    }
    SciFile SciObject.ContainingFile {
        get {
            return ((SciObject)containingScope).ContainingFile;
        }
    }
    SciScope SciObject.ContainingScope {
        get {
            return containingScope;
        }
    }
    string SciObject.GetText() {
        // Routing through ReferenceText makes GetText, GetCanonicalText and CanonicalText all
        // yield "void".
        return this.AsReference().ReferenceText;
    }
    bool SciObject.ReadOnly {
        get {
            return true;
        }
    }
    SciTextPositions SciObject.Positions {
        get {
            // A default struct, because this type has no source location.
            return default(SciTextPositions);
        }
    }
    SciUserData SciObject.UserData {
        get {
            // Created on first access and kept, so values stored with setUserProperty can be read
            // back later.
            if (userData == null) {
                userData = new ClsUserData();
            }
            return userData;
        }
    }
    /// <summary>
    /// Copy and Cut return null instead of a new object, and the tormera copy and cut pass that
    /// null on.
    /// </summary>
    SciObject SciObject.Copy() {
        return null;
    }
    SciObject SciObject.Cut() {
        return null;
    }
    bool SciObject.CanCut() {
        return false;
    }
    /// <summary>
    /// Does nothing, in line with CanDelete returning false.
    /// </summary>
    void SciObject.Delete() {
    }
    bool SciObject.CanDelete() {
        return false;
    }
    SciObject SciObject.Replace(SciObject newObj) {
        return null;
    }
    bool SciObject.CanReplace(SciObject newObj) {
        return false;
    }
    /// <summary>
    /// Goes through GetCanonicalText and then ReferenceText, so it reads "void".
    /// </summary>
    string SciType.CanonicalText => this.AsType().GetCanonicalText();
    SciTypeKind SciType.Kind => SciTypeKind.Void;
    /// <summary>
    /// A void type has no base type and an array rank of zero.
    /// </summary>
    SciType SciType.BaseType => null;
    int SciType.ArrayRank => 0;
    string SciType.GetCanonicalText() {
        return this.AsReference().ReferenceText;
    }
    bool SciType.CanSetText(string text) {
        return false;
    }
    /// <summary>
    /// The given text is ignored, so the type stays "void".
    /// </summary>
    void SciType.SetText(string text) {
    }
    bool SciType.isVoid() {
        return true;
    }
    bool SciType.isArray() {
        return false;
    }
    bool SciType.isNull() {
        return false;
    }
    SciElement SciReference.ReferencedElement {
        get {
            return null;
        }
        // Assignments are discarded, so ReferencedElement stays null.
        set {
        }
    }
    bool SciReference.CanSetReferencedElement(SciElement element) {
        return false;
    }
    string SciReference.ReferenceText {
        get {
            return "void";
        }
        // Assignments are discarded, so setReferenceText has no effect.
        set {
        }
    }
    bool SciReference.CanSetReferenceText(string text) {
        return false;
    }
    SciObject SciReference.Owner {
        get {
            return owner;
        }
    }
    bool com.tormera.openapi.sci.SciObject.isReadOnly() {
        return this.getThisSciInterfaceSciObject().ReadOnly;
    }
    com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject() {
        // The cast needs the scope's project to implement the tormera project interface as well;
        // otherwise it throws InvalidCastException.
        return (com.tormera.openapi.sci.SciProject)this.getThisSciInterfaceSciObject().Project;
    }
    com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile() {
        return (com.tormera.openapi.sci.SciFile)this.getThisSciInterfaceSciObject().ContainingFile;
    }
    System.Object com.tormera.openapi.sci.SciObject.getUserProperty(object key) {
        // Reading creates the user data store if it does not exist yet.
        return this.getThisSciInterfaceSciObject().UserData[key];
    }
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject) {
        // Replace always returns null here, so the caller gets null.
        return (com.tormera.openapi.sci.SciObject)this.getThisSciInterfaceSciObject().Replace((SciObject)newObject);
    }
    com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope() {
        return (com.tormera.openapi.sci.SciScope)this.getThisSciInterfaceSciObject().ContainingScope;
    }
    bool com.tormera.openapi.sci.SciObject.canDelete() {
        return this.getThisSciInterfaceSciObject().CanDelete();
    }
    void com.tormera.openapi.sci.SciObject.delete() {
        this.getThisSciInterfaceSciObject().Delete();
    }
    void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value) {
        System.Object tempObject3;
        tempObject3 = value;
        // Stored in the same store that getUserProperty reads.
        this.getThisSciInterfaceSciObject().UserData[key] = tempObject3;
    }
    bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject) {
        return this.getThisSciInterfaceSciObject().CanReplace((SciObject)newObject);
    }
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy() {
        return (com.tormera.openapi.sci.SciObject)this.getThisSciInterfaceSciObject().Copy();
    }
    bool com.tormera.openapi.sci.SciObject.canCut() {
        return this.getThisSciInterfaceSciObject().CanCut();
    }
    com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions() {
        // Wraps the default positions so the tormera interface receives its own positions type.
        JTextPositions wrapperClass = new JTextPositions(this.getThisSciInterfaceSciObject().Positions);
        return wrapperClass;
    }
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut() {
        return (com.tormera.openapi.sci.SciObject)this.getThisSciInterfaceSciObject().Cut();
    }
    string com.tormera.openapi.sci.SciObject.getText() {
        return this.getThisSciInterfaceSciObject().GetText();
    }
    string com.tormera.openapi.sci.SciObject.getLanguage() {
        return this.getThisSciInterfaceSciObject().Language;
    }
    string com.tormera.openapi.sci.SciType.getCanonicalText() {
        return this.AsType().GetCanonicalText();
    }
    void com.tormera.openapi.sci.SciType.setText(string text) {
        this.AsType().SetText(text);
    }
    bool com.tormera.openapi.sci.SciType.canSetText(string text) {
        return this.AsType().CanSetText(text);
    }
    bool com.tormera.openapi.sci.SciType.isVoid() {
        return this.AsType().isVoid();
    }
    bool com.tormera.openapi.sci.SciType.isArray() {
        return this.AsType().isArray();
    }
    bool com.tormera.openapi.sci.SciType.isNull() {
        return this.AsType().isNull();
    }
    com.tormera.openapi.sci.SciElement com.tormera.openapi.sci.SciReference.getReferencedElement() {
        // The local getter always returns null, so the tormera caller gets null.
        return (com.tormera.openapi.sci.SciElement)this.AsReference().ReferencedElement;
    }
    void com.tormera.openapi.sci.SciReference.setReferencedElement(com.tormera.openapi.sci.SciElement element) {
        // A null argument casts without error, and the setter then discards the value.
        this.AsReference().ReferencedElement = (SciElement)element;
    }
    bool com.tormera.openapi.sci.SciReference.canSetReferencedElement(com.tormera.openapi.sci.SciElement element) {
        return this.AsReference().CanSetReferencedElement((SciElement)element);
    }
    string com.tormera.openapi.sci.SciReference.getReferenceText() {
        return this.AsReference().ReferenceText;
    }
    void com.tormera.openapi.sci.SciReference.setReferenceText(string text) {
        this.AsReference().ReferenceText = text;
    }
    bool com.tormera.openapi.sci.SciReference.canSetReferenceText(string text) {
        return this.AsReference().CanSetReferenceText(text);
    }
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciReference.getOwner() {
        // Returns null, because owner is never assigned.
        return (com.tormera.openapi.sci.SciObject)this.AsReference().Owner;
    }
}
