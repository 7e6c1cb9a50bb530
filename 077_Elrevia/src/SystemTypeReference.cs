/*
 * Wraps a System.Type as a read-only type reference in the code model, so types found through
 * reflection can be queried like source types. Kind, BaseType and ArrayRank are read directly from
 * the Type, and canonical text is its full name with '+' turned into '.'. ReferencedElement
 * resolves the type to a library class through the site, falling back to the project graph. Text
 * and element setters leave the object unchanged, and the getter-style methods at the end forward
 * to the explicit members.
 */
using System;

using Elrevia.SCI;
using Elrevia.SCI.VS;
using System.Runtime.CompilerServices;
using Type = System.Type;

internal class SystemTypeReference :
    SciObjectBase, SciType, SciReference, SciObject,
    com.tormera.openapi.sci.SciType,
    com.tormera.openapi.sci.SciReference,
    com.tormera.openapi.sci.SciObject {

    private Type referencedType;
    private SciObject owner;

    public SystemTypeReference(ILibraryLookup site, SciObject owner, Type t):base(site) {
        this.referencedType = t;
        this.owner = owner;
    }
    [SpecialName]
    private SciType AsSciType() {
        return this;
    }
    // <summary>
    // Remove the unnecessary stuff from type name
    // </summary>
    public static string ToDottedName(Type a) {
        // Nested types appear in FullName as Outer+Inner, which becomes Outer.Inner; only '+' is
        // replaced, so array brackets and the rest of the name are kept.
        return a.FullName.Replace("+", ".");
    }
    string SciType.CanonicalText => AsSciType().GetCanonicalText();
    SciTypeKind SciType.Kind {
        get {
            // For example, int[] gives Array, int* gives Pointer, System.Void gives Void, int
            // gives Primitive and string gives Normal.
            if (this.referencedType.IsArray) return SciTypeKind.Array;
            if (this.referencedType.IsPointer) return SciTypeKind.Pointer;
            if (AsSciType().isVoid()) return SciTypeKind.Void;
            return this.referencedType.IsPrimitive ? SciTypeKind.Primitive : SciTypeKind.Normal;
        }
    }
    SciType SciType.BaseType {
        get {
            // HasElementType covers arrays, pointers and by-ref types, so int[][] gives a
            // reference to int[]; the new reference has no owner.
            Type element = this.referencedType.HasElementType ? this.referencedType.GetElementType() : null;
            return element == null ? null : new SystemTypeReference(base.GetSite(), null, element);
        }
    }
    /// <summary>
    /// Rank counts dimensions, not nesting: int[,] gives 2, int[][] gives 1, and a non-array gives
    /// 0.
    /// </summary>
    int SciType.ArrayRank => this.referencedType.IsArray ? this.referencedType.GetArrayRank() : 0;
    string SciType.GetCanonicalText() {
        return ToDottedName(this.referencedType);
    }
    bool SciType.CanSetText(string text) {
        return false;
    }
    void SciType.SetText(string text) {
    }
    bool SciType.isVoid() {
        // Compares the dotted full name, which for typeof(void) is System.Void.
        return ToDottedName(this.referencedType).Equals(
            "System.Void");
    }
    bool SciType.isArray() {
        return this.referencedType.IsArray;
    }
    bool SciType.isNull() {
        return false;
    }
    SciElement SciReference.ReferencedElement {
        get {
            QualifiedNamePair t = base.GetSite().QuailifiedNameOf(this.referencedType);
            // For array types, StripBrackets is applied to the name pair before either lookup.
            if (this.referencedType.IsArray) {
                t = t.StripBrackets();
            }
            var c =
                (SciClass)base.GetSite().FindLibClass(t);
            // When the site's library lookup finds nothing, the project graph from the global
            // model is searched for the same name within this reference's project; a miss there
            // too returns null.
            if (c == null) {
                var model =
                    (ClsModel)SciModelAccess.Model;
                var svc = model.GetProjectGraph();
                c = svc.FindLibraryClass(t, this.AsSciReference().Project);
            }
            // if c is null, then null.. is fine!
            return c;
        }
        set {
        }
    }
    bool SciReference.CanSetReferencedElement(SciElement element) {
        return false;
    }
    string SciReference.ReferenceText {
        get {
            return null;
        }
        set {
            // SetText does nothing, so assigning ReferenceText has no effect and the getter keeps
            // returning null.
            this.AsSciType().SetText(value);
        }
    }
    bool SciReference.CanSetReferenceText(string text) {
        return false;
    }
    SciObject SciReference.Owner {
        get {
            return this.owner;
        }
    }
    string SciObject.GetText() {
        // Returns the raw FullName, so for a nested type this text keeps the '+' that the
        // canonical text replaces.
        return this.referencedType.FullName;
    }
    [SpecialName]
    private SciReference AsSciReference() {
        return this;
    }

    #region SciType Members

    string com.tormera.openapi.sci.SciType.getCanonicalText() {
        return AsSciType().GetCanonicalText();
    }

    void com.tormera.openapi.sci.SciType.setText(string text) {
        AsSciType().SetText(text);
    }

    bool com.tormera.openapi.sci.SciType.canSetText(string text) {
        return AsSciType().CanSetText(text);
    }

    bool com.tormera.openapi.sci.SciType.isVoid() {
        return AsSciType().isVoid();
    }

    bool com.tormera.openapi.sci.SciType.isArray() {
        return AsSciType().isArray();
    }

    bool com.tormera.openapi.sci.SciType.isNull() {
        return AsSciType().isNull();
    }

    #endregion

    #region SciReference Members

    com.tormera.openapi.sci.SciElement com.tormera.openapi.sci.SciReference.getReferencedElement() {
        return (com.tormera.openapi.sci.SciElement)AsSciReference().ReferencedElement;
    }

    void com.tormera.openapi.sci.SciReference.setReferencedElement(com.tormera.openapi.sci.SciElement element) {
        AsSciReference().ReferencedElement = (SciElement)element;
    }

    bool com.tormera.openapi.sci.SciReference.canSetReferencedElement(com.tormera.openapi.sci.SciElement element) {
        return AsSciReference().CanSetReferencedElement((SciElement)element);
    }

    string com.tormera.openapi.sci.SciReference.getReferenceText() {
        return AsSciReference().ReferenceText;
    }

    void com.tormera.openapi.sci.SciReference.setReferenceText(string text) {
        AsSciReference().ReferenceText = text;
    }

    bool com.tormera.openapi.sci.SciReference.canSetReferenceText(string text) {
        return AsSciReference().CanSetReferenceText(text);
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciReference.getOwner() {
        return (com.tormera.openapi.sci.SciObject)AsSciReference().Owner;
    }

    #endregion
}
