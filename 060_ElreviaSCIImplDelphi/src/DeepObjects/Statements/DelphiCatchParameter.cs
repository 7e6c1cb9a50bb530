/*
 * Models the exception variable of a Delphi "on E: T do" handler as a read-only SCI parameter
 * whose name and type are read from the owning DelphiStatementCompoundCatch. The .NET interface
 * members answer queries directly. Each com.elrevia.tg.sci method casts this object to the
 * matching .NET interface, forwards the call and casts the result back. Every setter accepts its
 * value and changes nothing, and the CanSet and CanMove checks return false.
 */
using System;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements {
  /// <summary>
  /// DelphiStatementCompoundCatch.Parameter builds one instance the first time it is read, when the
  /// handler has a type node, and caches it in its _parameter field.
  /// </summary>
  class DelphiCatchParameter : DelphiDeepObject, SciParameter, com.elrevia.tg.sci.SciElement, com.elrevia.tg.sci.SciParameter, com.elrevia.tg.sci.SciVariable {
    /// <summary>
    /// Passes the owner's onDecl node to the base as this element's node, so the element is
    /// positioned by the on-declaration rather than by the name node.
    /// </summary>
    internal DelphiCatchParameter(SourceFile file, DelphiStatementCompoundCatch owner, SciScope scope)
      : base(file, owner, scope, owner.onDecl) {
      catch_block = owner;
    }

    /// <summary>
    /// The owner is kept under its concrete type so that Name and Type can read its internal
    /// parameterName and parameterTypeNode fields on every call.
    /// </summary>
    DelphiStatementCompoundCatch catch_block;

    SciParameter AsSciParameter {
      get { return this; }
    }
    SciObject SciParameter.Owner {
      get {
        return base.Owner;
      }
    }

    #region SciVariable Members

    /// <summary>
    /// Returns false for any expression. Together with CanSetType, this matches the empty setters
    /// below.
    /// </summary>
    public bool CanSetInitialValue(SciExpression expression) {
      return false;
    }

    public bool CanSetType(SciType type) {
      return false;
    }

    /// <summary>
    /// A catch variable has no initializer, so the getter yields null and any assigned value is
    /// discarded.
    /// </summary>
    public SciExpression InitialValue {
      get {
        return null;
      }
      set {
      }
    }

    /// <summary>
    /// Resolved afresh on each read from the owner's parameterTypeNode, the T in "on E: T do".
    /// Nothing is cached here, and the setter drops its value.
    /// </summary>
    public SciType Type {
      get {
        return DelphiDeepResolver.TypeFromRefNode(
          this,
         catch_block.parameterTypeNode,
          NodeHelper);
      }
      set {
      }
    }

    #endregion

    #region SciElement Members

    public SciElementKind Kind {
      get { return SciElementKind.Parameter; }
    }

    public SciElement MoveTo(SciContainer targetContainer, SciObject anchor, bool before) {
      return null;
    }

    public SciTagList TagList {
      get { return null; }
    }

    /// <summary>
    /// A new empty property set is returned on each call, so a value written through setProperty
    /// lands on an object that a later read does not see.
    /// </summary>
    public SciProperties SciProperties {
      get {return new Elrevia.SCI.Impl.SourcePropertiesEmpty(); }
    }

    public long TimeStamp {
      get { return 0; }
    }

    /// <summary>
    /// Read from the owner on every call. For "on T do" with no variable, the owner's constructor
    /// has turned the null name into an empty string, so this returns "" rather than null.
    /// </summary>
    public string Name {
      get {
        return catch_block.parameterName;
      }
      set {
      }
    }

    public bool Deleted {
      get { return false; }
    }

    public string DeclarationText {
      get { return string.Empty; }
    }

    public bool CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before) {
      return false;
    }

    /// <summary>
    /// The qualified name is the plain name, with no prefix added.
    /// </summary>
    public string QualifiedName {
      get { return Name; }
    }

    public bool CanSetName(string name) {
      return false;
    }


    public void VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly) {
      throw new Exception("The method or operation is not implemented.");
    }

    void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) {
      throw new Exception("The method or operation is not implemented.");
    }

    void SciElement.VisitReferences(SciReferenceVisitor visitor) {
      throw new Exception("The method or operation is not implemented.");
    }

    bool SciElement.IsPersistent {
      get { return false; }
    }

    #endregion

    #region As Methods
    /// <summary>
    /// Every method in this region follows one pattern: view this object as the .NET interface,
    /// call the member, then cast the result to the com.elrevia.tg.sci type. A null result such as
    /// InitialValue stays null through the cast.
    /// </summary>
    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciParameter.getOwner() {
      return (com.elrevia.tg.sci.SciObject)AsSciParameter.Owner;
    }

    com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciVariable.getInitialValue() {
      return (com.elrevia.tg.sci.SciExpression)((SciVariable)AsSciParameter).InitialValue;
    }

    bool com.elrevia.tg.sci.SciVariable.canSetType(com.elrevia.tg.sci.SciType type) {
      return ((SciVariable)AsSciParameter).CanSetType((Elrevia.SCI.SciType)type);
    }

    bool com.elrevia.tg.sci.SciVariable.canSetInitialValue(com.elrevia.tg.sci.SciExpression expr) {
      return ((SciVariable)AsSciParameter).CanSetInitialValue((Elrevia.SCI.SciExpression)expr);
    }

    void com.elrevia.tg.sci.SciVariable.setType(com.elrevia.tg.sci.SciType type) {
      ((SciVariable)AsSciParameter).Type = (Elrevia.SCI.SciType)type;
    }

    void com.elrevia.tg.sci.SciVariable.setInitialValue(com.elrevia.tg.sci.SciExpression expr) {
      ((SciVariable)AsSciParameter).InitialValue = (Elrevia.SCI.SciExpression)expr;
    }

    com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciVariable.getType() {
      return (com.elrevia.tg.sci.SciType)((SciVariable)AsSciParameter).Type;
    }
    #endregion

    #region SciElement Members

    SciElement AsSciElement {
      get { return this; }
    }

    bool com.elrevia.tg.sci.SciElement.isDeleted() {
      return AsSciElement.Deleted;
    }

    /// <summary>
    /// Integer property codes are cast to the SciProperty enum before indexing the property set.
    /// </summary>
    void com.elrevia.tg.sci.SciElement.setProperty(int property, bool value) {
      AsSciElement.SciProperties[(SciProperty)property] = value;
    }

    string com.elrevia.tg.sci.SciElement.getName() {
      return AsSciElement.Name;
    }

    long com.elrevia.tg.sci.SciElement.getTimeStamp() {
      return AsSciElement.TimeStamp;
    }

    bool com.elrevia.tg.sci.SciElement.isPropertyWritable(int property) {
      return AsSciElement.SciProperties != null && AsSciElement.SciProperties.Writable((SciProperty)property);
    }

    bool com.elrevia.tg.sci.SciElement.hasProperty(int property) {
      return AsSciElement.SciProperties != null && AsSciElement.SciProperties[(SciProperty)property];
    }

    void com.elrevia.tg.sci.SciElement.setName(string name) {
      AsSciElement.Name = name;
    }

    bool com.elrevia.tg.sci.SciElement.canSetName(string name) {
      return AsSciElement.CanSetName(name);
    }

    bool com.elrevia.tg.sci.SciElement.isPropertyReadable(int property) {
      return AsSciElement.SciProperties.Readable((SciProperty)property);
    }

    int com.elrevia.tg.sci.SciElement.getKind() {
      return (int)AsSciElement.Kind;
    }

    com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList() {
      return (com.elrevia.tg.sci.SciTagList)AsSciElement.TagList;
    }

    string com.elrevia.tg.sci.SciElement.getQualifiedName() {
      return AsSciElement.QualifiedName;
    }

    string com.elrevia.tg.sci.SciElement.getDeclarationText() {
      return AsSciElement.DeclarationText;
    }

    bool com.elrevia.tg.sci.SciElement.canSetProperty(int property, bool value) {
      return AsSciElement.SciProperties.CanSet((SciProperty)property, value);
    }

    /// <summary>
    /// The platform visitor is wrapped in a ReferenceVisitorProxy, and the proxy's ReferenceVisitor
    /// delegate is handed to the .NET overload of the same shape. The next two methods do the same.
    /// </summary>
    void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly) {
      ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
      AsSciElement.VisitReferences(proxy.ReferenceVisitor, inDeclarationsOnly);
    }

    void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement) {
      ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
      AsSciElement.VisitReferences(proxy.ReferenceVisitor, (Elrevia.SCI.SciElement)referencedElement);
    }

    void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor) {
      ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
      AsSciElement.VisitReferences(proxy.ReferenceVisitor);
    }

    int[] com.elrevia.tg.sci.SciElement.getModifiers(bool declaredOnly) {
      throw new Exception("The method or operation is not implemented.");
    }

    bool com.elrevia.tg.sci.SciElement.canChangeName() {
      throw new Exception("The method or operation is not implemented.");
    }

    object com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor) {
      throw new Exception("The method or operation is not implemented.");
    }

    bool com.elrevia.tg.sci.SciElement.isPersistent() {
      return AsSciElement.IsPersistent;
    }
    #endregion
  }
}
