/*
 * Holds the shared state of elements that form a named tree of namespaces and classes inside a
 * source project: name, parent link, child list, change stamp, user data and a deleted flag.
 * Subclasses supply moving, renaming, deleting, copying, cutting, kind, properties and reference
 * visiting through abstract hooks, and the explicit SCI members call those hooks. The
 * com.elrevia.tg.sci members cast this object to the SCI interfaces and call them, turning integer
 * codes into SCI enums and wrapping visitors and text positions. Additions and changes are
 * reported to the project's current change record.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Common {
  /// <summary>
  /// Base for namespaces and classes. Exposes one implementation through both the SCI interfaces
  /// and the parallel com.elrevia.tg.sci interfaces, and the latter forward to the former.
  /// </summary>
  public abstract class VirtualElement : SciElement, SciObject, com.elrevia.tg.sci.SciElement, com.elrevia.tg.sci.SciObject, IStampable {
    /// <summary>
    /// Stays null until InitializeChildContainer runs; AddChild and RemoveChild use the overridable
    /// ChildVirtualElements property, while CreateChild writes this list directly.
    /// </summary>
    private ArrayList childVirtualElements;
    /// <summary>
    /// The root namespace keeps an empty name, which GetQualifiedName leaves out.
    /// </summary>
    protected internal string name;

    public readonly SourceProject project;

    /// <summary>
    /// Null only for the root; it drives qualified names, the sibling check in CanSetName and the
    /// choice of path in the Name setter.
    /// </summary>
    internal readonly VirtualElement parent;

    /// <summary>
    /// Raised by IStampable.Stamp and read back as the SCI time stamp.
    /// </summary>
    private long stamp;
    /// <summary>
    /// Created on first access through SciObject.UserData, which setUserProperty also goes through.
    /// </summary>
    private UserData userData;
    protected bool isDeleted;

    /// <summary>
    /// Implemented by subclasses to move this element into the container and return the element
    /// that results.
    /// </summary>
    protected abstract SciElement doMoveTo(SciContainer to);

    protected abstract void SetName(string newName);

    protected abstract bool CanDelete();

    /// <summary>
    /// Backs all three SCI VisitReferences overloads; the overloads without a flag pass true.
    /// </summary>
    internal abstract void Visit(SciReferenceVisitor visitor, bool inDelarationsOnly);

    protected abstract SciObject Copy();

    protected abstract SciObject Cut();

    protected abstract void Delete();

    protected internal abstract SciElementKind Kind { get; }
    public abstract SciProperties GetProperties();

    /// <summary>
    /// Appends the element name in brackets to the default text, e.g. the type name followed by
    /// [name].
    /// </summary>
    public override string ToString() {
      return base.ToString() + "[" + name + "]";
    }

    protected VirtualElement(string name, VirtualElement parent, SourceProject project) {
      this.name = name;
      this.parent = parent;
      this.project = project;
    }

    /// <summary>
    /// Records this element as changed in the project's current change record.
    /// </summary>
    internal void FixChanged() {
      project.CurrentProjectChange.FixChanged(this);
    }

    /// <summary>
    /// Each call adds one to the value read through TimeStamp.
    /// </summary>
    void IStampable.Stamp() {
      stamp++;
    }

    public virtual void MarkDeleted() {
      isDeleted = true;
    }

    /// <summary>
    /// Subclasses that hold children must call this before AddChild, RemoveChild or CreateChild.
    /// </summary>
    protected void InitializeChildContainer() {
      childVirtualElements = new ArrayList();
    }

    internal virtual IList ChildVirtualElements {
      get { return childVirtualElements; }
    }

    internal void AddChild(VirtualElement ve) {
      ChildVirtualElements.Add(ve);
    }

    internal void RemoveChild(VirtualElement ve) {
      ChildVirtualElements.Remove(ve);
    }

    /// <summary>
    /// A namespace declaration yields a SourceNamespace, and any other source object yields a class
    /// from the project's element factory. The new element is added to this element's children and,
    /// when addToDelta is set, recorded as added in the current change.
    /// </summary>
    internal VirtualElement CreateChild(SourceObject obj, string name, bool addToDelta) {
      VirtualElement result;

      if (obj is SourceNamespaceDeclaration) {
        result = new SourceNamespace(name, this, project);
      } else {
        result = project.Helper.IElementFactory.CreateClass(name, this, project);
      }

      childVirtualElements.Add(result);
      if (addToDelta) {
        project.CurrentProjectChange.FixAdded(result);
      }
      return result;
    }


    /// <summary>
    /// Joins names from this element up to the root with dots, skipping empty names: class B in
    /// namespace A under an unnamed root gives A.B.
    /// </summary>
    internal string GetQualifiedName() {
      string whole = string.Empty;

      for (VirtualElement ve = this; ve != null; ve = ve.parent) {
        string elemName = ve.name;
        if (whole.Length == 0) {
          whole = elemName;
        } else if (elemName.Length != 0) {
          whole = elemName + '.' + whole;
        }
      }
      return whole;
    }

    protected virtual string GetName()
    {
      return name;
    }

    /// <summary>
    /// A name passes when the language helper accepts it as an identifier and no other child of the
    /// parent has a name the project's comparator treats as equal; the root gets only the
    /// identifier check.
    /// </summary>
    protected virtual bool CanSetName(string name) {
      if (!SciModelAccess.Model.GetLanguageHelper(Language).IsValidIdentifier(name)) {
        return false;
      }

      if (parent != null) {
        foreach (VirtualElement elem in parent.ChildVirtualElements) {
          // The element itself is skipped, so its current name is accepted again.
          if (elem != this && project.NameComparator(elem.name, name)) {
            return false;
          }
        }
      }

      return true;
    }

    internal string Language {
      get { return project.Language; }
    }

    protected virtual SciFile GetContainingFile() {
      return null;
    }

    protected virtual SciTagList GetTagList() {
      return new SourceTagListStub();
    }

    protected virtual SciTextPositions GetTextPositions() {
      return new SciTextPositions();
    }

    #region SCI

    SciElementKind SciElement.Kind {
      get { return Kind; }
    }

    SciTagList SciElement.TagList {
      get { return GetTagList(); }
    }

    SciProperties SciElement.SciProperties {
      get { return GetProperties(); }
    }

    /// <summary>
    /// The anchor and before arguments are ignored; the result is whatever doMoveTo returns.
    /// </summary>
    SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before) {
      SciElement result = doMoveTo(targetContainer);
      return result;
    }

    long SciElement.TimeStamp {
      get { return stamp; }
    }

    string SciElement.Name {
      get { return GetName(); }

      // The value is first converted out of the language's verbatim form; non-root elements are
      // then renamed through SetName.
      set {
        value = project.Helper.LanguageType.FromVerbatimForm(value);

        if (parent != null) {
          SetName(value);
        } else {
          // root namespace should have Name == 0
          name = value;
        }
      }
    }
    /// <summary>
    /// Moving is allowed only into a namespace and only when this element can be deleted.
    /// </summary>
    bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before) {
      return targetContainer is SciNamespace &&
          CanDelete();
    }

    string SciElement.QualifiedName {
      get { return GetQualifiedName(); }
    }

    bool SciElement.CanSetName(string name) {
      return CanSetName(name);
    }

    bool SciElement.Deleted {
      get { return isDeleted; }
    }

    /// <summary>
    /// Casting to the SCI interface gives the forwarding members below access to its explicit
    /// implementations.
    /// </summary>
    private SciElement AsSciElement {
      get { return this; }
    }

    void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly) {
      Visit(visitor, inDelarationsOnly);
    }

    /// <summary>
    /// Wraps the visitor in a FilteredVisitor for referencedElement and always visits declarations
    /// only.
    /// </summary>
    void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) {
      Visit((SciReferenceVisitor) new FilteredVisitor(visitor, referencedElement), true);
    }

    void SciElement.VisitReferences(SciReferenceVisitor visitor) {
      Visit(visitor, true);
    }

    bool SciElement.IsPersistent {
      get { return true; }
    }


    string SciElement.DeclarationText {
      get { return name; }
    }

    bool SciObject.ReadOnly {
      get { return false; }
    }

    SciTextPositions SciObject.Positions {
      get { return GetTextPositions(); }
    }

    SciObject SciObject.Copy() {
      return Copy();
    }

    SciScope SciObject.ContainingScope {
      get { return GetContainingScope(); }
    }

    protected virtual SciScope GetContainingScope() {
      return null;
    }

    SciFile SciObject.ContainingFile {
      get { return GetContainingFile(); }
    }

    /// <summary>
    /// Replacement is not offered: CanReplace answers false and Replace returns null.
    /// </summary>
    bool SciObject.CanReplace(SciObject newObj) {
      return false;
    }

    SciObject SciObject.Replace(SciObject newObj) {
      return null;
    }

    SciObject SciObject.Cut() {
      return Cut();
    }

    bool SciObject.CanDelete() {
      return CanDelete();
    }

    void SciObject.Delete() {
      Delete();
    }

    /// <summary>
    /// Cutting is allowed exactly when deleting is.
    /// </summary>
    bool SciObject.CanCut() {
      return CanDelete();
    }

    SciUserData SciObject.UserData {
      get {
        if (userData == null) {
          userData = new UserData();
        }
        return userData;
      }
    }

    SciProject SciObject.Project {
      get { return project; }
    }

    string SciObject.GetText()
    {
      return null;
    }

    string SciObject.Language
    {
      get { return this.Language; }
    }

    #endregion SCI

    #region JSCI

    private SciObject AsSciObject {
      get { return this; }
    }


    bool com.elrevia.tg.sci.SciElement.isDeleted() {
      return AsSciElement.Deleted;
    }


    /// <summary>
    /// The integer is cast straight to SciProperty, so callers pass the SCI enum's numeric codes.
    /// </summary>
    void com.elrevia.tg.sci.SciElement.setProperty(int property, bool value) {
      AsSciElement.SciProperties[(SciProperty) property] = value;
    }


    string com.elrevia.tg.sci.SciElement.getName() {
      return AsSciElement.Name;
    }


    long com.elrevia.tg.sci.SciElement.getTimeStamp() {
      return AsSciElement.TimeStamp;
    }


    /// <summary>
    /// This check and hasProperty answer false when the element has no properties object.
    /// </summary>
    bool com.elrevia.tg.sci.SciElement.isPropertyWritable(int property) {
      return AsSciElement.SciProperties != null && AsSciElement.SciProperties.Writable((SciProperty) property);
    }


    bool com.elrevia.tg.sci.SciElement.hasProperty(int property) {
      return AsSciElement.SciProperties != null && AsSciElement.SciProperties[(SciProperty) property];
    }


    void com.elrevia.tg.sci.SciElement.setName(string name) {
      AsSciElement.Name = name;
    }


    bool com.elrevia.tg.sci.SciElement.canSetName(string name) {
      return AsSciElement.CanSetName(name);
    }


    bool com.elrevia.tg.sci.SciElement.isPropertyReadable(int property) {
      return AsSciElement.SciProperties.Readable((SciProperty) property);
    }

    /// <summary>
    /// The SCI kind enum is returned as its integer value.
    /// </summary>
    int com.elrevia.tg.sci.SciElement.getKind() {
      return (int) AsSciElement.Kind;
    }


    com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList() {
      return (com.elrevia.tg.sci.SciTagList) AsSciElement.TagList;
    }


    string com.elrevia.tg.sci.SciElement.getQualifiedName() {
      return AsSciElement.QualifiedName;
    }


    string com.elrevia.tg.sci.SciElement.getDeclarationText() {
      return AsSciElement.DeclarationText;
    }


    bool com.elrevia.tg.sci.SciElement.canSetProperty(int property, bool value) {
      return AsSciElement.SciProperties.CanSet((SciProperty) property, value);
    }


    /// <summary>
    /// The proxy adapts the com.elrevia.tg.sci visitor to the SCI visitor delegate.
    /// </summary>
    void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly) {
      Impl.ReferenceVisitorProxy v = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
      AsSciElement.VisitReferences(v.ReferenceVisitor, inDeclarationsOnly);
    }


    void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement) {
      Impl.ReferenceVisitorProxy v = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
      // The passed element is cast directly to the SCI interface, so it must implement both
      // interface sets, as VirtualElement does.
      AsSciElement.VisitReferences(v.ReferenceVisitor, (SciElement) referencedElement);
    }


    void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor) {
      Impl.ReferenceVisitorProxy v = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
      AsSciElement.VisitReferences(v.ReferenceVisitor);
    }


    /// <summary>
    /// Null is returned whatever declaredOnly is.
    /// </summary>
    int[] com.elrevia.tg.sci.SciElement.getModifiers(bool declaredOnly) {
      return null;
    }


    /// <summary>
    /// Answers false independently of CanSetName and the Name setter.
    /// </summary>
    bool com.elrevia.tg.sci.SciElement.canChangeName() {
    return false;
    }


    /// <summary>
    /// No visit is made; null is returned.
    /// </summary>
    object com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor) {
      return null;
    }


    bool com.elrevia.tg.sci.SciElement.isPersistent() {
      return AsSciElement.IsPersistent;
    }


    bool com.elrevia.tg.sci.SciObject.isReadOnly() {
      return AsSciObject.ReadOnly;
    }


    com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject() {
      return (com.elrevia.tg.sci.SciProject) AsSciObject.Project;
    }


    com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile() {
      return (com.elrevia.tg.sci.SciFile) AsSciObject.ContainingFile;
    }


    object com.elrevia.tg.sci.SciObject.getUserProperty(object key) {
      return AsSciObject.UserData[key];
    }


    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject) {
      return (com.elrevia.tg.sci.SciObject) AsSciObject.Replace((SciObject) newObject);
    }


    com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope() {
      return (com.elrevia.tg.sci.SciScope) AsSciObject.ContainingScope;
    }


    bool com.elrevia.tg.sci.SciObject.canDelete() {
      return AsSciObject.CanDelete();
    }


    void com.elrevia.tg.sci.SciObject.delete() {
      AsSciObject.Delete();
    }


    void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value) {
      AsSciObject.UserData[key] = value;
    }


    bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject) {
      return AsSciObject.CanReplace((SciObject) newObject);
    }


    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy() {
      return (com.elrevia.tg.sci.SciObject) AsSciObject.Copy();
    }


    bool com.elrevia.tg.sci.SciObject.canCut() {
      return AsSciObject.CanCut();
    }


    /// <summary>
    /// The SCI positions are wrapped in a JTextPositions for this interface.
    /// </summary>
    com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions() {
      return new Impl.JTextPositions(AsSciObject.Positions);
    }


    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut() {
      return (com.elrevia.tg.sci.SciObject) AsSciObject.Cut();
    }

    string com.elrevia.tg.sci.SciObject.getText()
    {
      return AsSciObject.GetText();
    }

    string com.elrevia.tg.sci.SciObject.getLanguage()
    {
      return AsSciObject.Language;
    }


    #endregion JSCI
  }
}
