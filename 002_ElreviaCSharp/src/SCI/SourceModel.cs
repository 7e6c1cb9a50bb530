/*
 * Builds and maintains the C# side of a source code model: SourceModel is the root, holding one
 * SourceProject per C# project in the IDE's main project group, and SourceNamespace represents
 * namespace nodes beneath a project. Children are built lazily through GetChildrenFor and Adopt,
 * which are paired with the inherited EnsureChildren and Update. Change lists gathered during
 * Synchronize or a namespace rename are turned into SourceProjectChange deltas and passed to
 * Changed subscribers. SourceModel.model is a static handle that namespaces use to reach the model
 * when they report a rename. Pasting into a namespace either adds an in-memory arrival namespace
 * or inserts wrapped source text into a file.
 */
using System;
using Elrevia.SCI;
using System.Collections;
using Elrevia.Studio.ToolsAPI;
using QUAVABEX = Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;
using Elrevia.Studio.Languages;
using Elrevia.CSharp;
using System.Runtime.InteropServices;

namespace Elrevia.CSharp.SCI {
  /*
   * SourceModel.cs
   *  SCI model for a compiler model
   */

  class SourceModel : SourceObject, SciModel {

    /// <summary>
    /// Set by the constructor, so it refers to the most recently constructed model;
    /// SourceNamespace.FixElementChanged reaches ProjectChanged through it.
    /// </summary>
    internal static SourceModel model = null;
    internal ArrayList/*<SourceProject>*/ projects;
    private SciChangeHandler changed;

    internal SourceModel() : base(null, null, null) {
      model = this;
    }

    // SourceObject overrides
    internal override string UniqueName {
      get { return "$Model"; }
    }

    /// <summary>
    /// Matches on reference equality of LangProject and returns null when no wrapper matches.
    /// </summary>
    internal SourceProject GetProjectFor(CSharpProject langProject) {
      EnsureChildren();
      foreach(SourceProject project in projects) {
        if (project.LangProject == langProject) {
          return project;
        }
      }
      return null;
    }

    // SourceElement overrides
    internal override object Data {
      get { return null; }
      set {}
    }

    internal override IEnumerable GetChildren() {
      return projects;
    }

    /// <summary>
    /// Ignores data and reads the IDE's main project group directly; returns an empty list when
    /// there is no group.
    /// </summary>
    internal override IEnumerable GetChildrenFor(object data) {
      ArrayList children = new ArrayList();
      IOTAModuleServices mSvc= ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
      IOTAProjectGroup mGroup = mSvc.MainProjectGroup;
      if (mGroup != null) {
        try { 
          for(int i = 0; i < mGroup.ProjectCount; i++) {
            IOTAProject project = mGroup[i];
            try { 
              // Projects whose language service is not a CSharpProject get no wrapper, so the
              // result holds C# projects only.
              Elrevia.Studio.Languages.IProject langProject = ((IOTAServiceProvider) project).GetService(typeof(Elrevia.Studio.Languages.IProject)) as Elrevia.Studio.Languages.IProject;
              CSharpProject csProject = langProject as CSharpProject;
              if (csProject != null) {
                SourceProject sciProject = new SourceProject(csProject);
                children.Add(sciProject);
              }
            }
            finally { 
              // Runs even when the service lookup throws, so each interop project is released
              // exactly once per pass.
              if (project is IInteropModule)
	            Marshal.ReleaseComObject(project);
              project = null;
            }
          }
        }
        finally { 
          if (mGroup is IInteropModule)
	        Marshal.ReleaseComObject(mGroup);
          mGroup = null;
        }
      }
      return children;
    }

    internal override void Adopt(IEnumerable children) {
      // Requires an ArrayList, which is what GetChildrenFor returns; any other enumerable would
      // fail the cast.
      projects = (ArrayList) children;
    }

    /// <summary>
    /// Refreshes the project list via the inherited Update, reports project-level changes, then
    /// synchronizes each surviving project.
    /// </summary>
    internal void Synchronize() {
      IList changes = new ArrayList();
      Update(null, changes, false);

      Hashtable changedProj = new Hashtable();
      if (changed != null && changes.Count > 0) {
        ArrayList deltas = new ArrayList();
        foreach (SourceElementChange change in changes) {
          // Created, Deleted and Changed each produce a delta; any other kind hits continue and is
          // dropped. For example, Created A plus Changed B yields two deltas, and only A is
          // recorded in changedProj.
          switch (change.kind) {
          case SciChangeKind.Created:
            changedProj[change.element] = change.element;
            break;
          case SciChangeKind.Deleted:
          case SciChangeKind.Changed:
            break;
          default:
            continue;
          }
          SourceProjectChange delta = new SourceProjectChange(change.kind, change.element as SciProject, null);
          deltas.Add(delta);
        }
        if (deltas.Count > 0)
          changed(deltas);
      }

      // Projects that were just created are skipped here, since they were only now built from the
      // IDE.
      foreach (SourceProject project in projects) {
        if (changedProj[project] == null) {
          project.Synchronize(this);
        }
      }
    }

    internal void ProjectChanged(SourceProject project, IList changes) {
      // Changes are queued on the project only when it has a PlatformProject; subscribers are
      // notified either way.
      if (project.PlatformProject != null)
        project.pendingChanges.AddRange(changes);
      if (changed != null && changes.Count > 0) {
        ArrayList deltas = new ArrayList();
        deltas.Add(new SourceProjectChange(SciChangeKind.Changed, project, new SourceDelta(changes)));
        changed(deltas);
      }
    }

    /// <summary>
    /// Only the exact, case-sensitive string "csharp" is accepted; anything else throws
    /// NotSupportedException.
    /// </summary>
    public SciFactory GetFactory(string language) {
      if ("csharp".Equals(language))
        return new SourceFactory();
      throw new NotSupportedException();
    }

    public SciGenericFactory GetGenericFactory(string language) {
      return null;
    }

    public SciLanguageHelper GetLanguageHelper(string language) {
      if ("csharp".Equals(language))
        return SourceProject.LanguageHelper;
      throw new NotSupportedException();
    }

    public IEnumerable Languages() {
      return new string[] { "csharp" };
    }

    public bool IsLanguageSupported(string language) {
      return language == "csharp";
    }

    public void FormatFile(SciFile sciFile) {
    }

    /// <summary>
    /// Each project commits first, and the model then resynchronizes so that listeners see the
    /// resulting changes; nothing happens before projects exist.
    /// </summary>
    public void CommitChanges() {
      if (projects != null) {
        foreach (SourceProject project in projects) {
          project.CommitChanges();
        }
        Synchronize();
      }
    }

    public event SciChangeHandler Changed {
      // Synchronized instance accessors lock on this model, so concurrent subscribe and
      // unsubscribe calls do not lose handlers.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] 
      add { changed += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] 
      remove { changed -= value; }
    }

    public IEnumerable GetDependencies(SciProject project) {
      return new ArrayList();
    }

    public IEnumerable Projects() {
      EnsureChildren();
      return projects;
    }

    // interface SciModel

    void SciModel.FireChangeEvent() {
      // Guarantees a non-null list so that the project loop in Synchronize can run before any
      // children are built.
      if (projects == null)
	    projects = new ArrayList();
      Synchronize();
    }

    void SciModel.Execute(SciBatch batch) {
    }

    bool SciModel.IsBatchInProgress() {
      return false;
    }

    IEnumerable SciModel.GetDependants(SciProject project) {
      return null;
    }

    void SciModel.SynchronizeSource() {
    }

  } // class SourceModel

  /*
   * SourceNamespace.cs
   *  SCI model for a compiler model namespace node
   */

  partial class SourceNamespace : SourceElementContainer, SciNamespace, SciScope {

    /// <summary>
    /// May be null, a plain enumerable from Adopt, or EmptyEnumerable.Instance; ChildrenList
    /// converts it to an ArrayList on first edit.
    /// </summary>
    internal IEnumerable children;
    private Space space;
    private SourceNamespace parent;

    internal SourceNamespace(SourceProject project, SourceNamespace parent, Space space) : base(project, null, null) {
      this.parent = parent;
      this.space = space;
    }

    // A namespace has no node, so no symbol.
    internal override Symbol GetSymbol() {
      return null;
    }

    /// <summary>
    /// Recurses into sub-namespaces first and then classes, both read through the filtered
    /// interface views so deleted entries are not visited.
    /// </summary>
    protected override void VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement) {
      foreach (SciNamespace subSpace in ((SciNamespace) this).Namespaces) {
        ((SciElement) subSpace).VisitReferences(vistior, referencedElement);
      }
      foreach(SciClass c in ((SciNamespace) this).Classes) {
        ((SciElement) c).VisitReferences(vistior, referencedElement);
      }
    }

    // for arrival nodes
    bool isArrival = false;
    /// <summary>
    /// An arrival namespace exists only in the model, with a fresh Space, until a file declares it;
    /// it is created by pasting a TextNamespace.
    /// </summary>
    private SourceNamespace(SourceNamespace parent, string name) : this (parent.project, parent, new Space(name)) {
      isArrival = true;
    }
    protected override bool IsArrival { get { return isArrival; } }

    private SourceNamespace AddArrivalNamespace(string name) {
      SourceNamespace arrival = new SourceNamespace(this, name);
      AddChild(arrival);
      return arrival;
    }

    private ArrayList ChildrenList() {
      if (!(children is ArrayList)) {
        ArrayList childrenArray = new ArrayList();
        foreach(SourceObject childSrc in children) {
          childrenArray.Add(childSrc);
        }
        children = childrenArray;
      }
      return (ArrayList) children;
    }

    private void AddChild(SourceObject newChild) {
      ChildrenList().Add(newChild);
    }

    private void RemoveChild(SourceObject removedChild) {
      ArrayList list = ChildrenList();
      list.Remove(removedChild);
    }

    protected override void ResetArrival() {
      isArrival = false;
    }

    // returns null if empty list of arrival children
    private ArrayList CollectArrivalChildren() {
      // Children not yet built means there are no arrivals to keep.
      if (children == null)
        return null;
      ArrayList arrivals = new ArrayList();
      foreach (SourceObject srcObj in children) {
        SourceNamespace childNS = srcObj as SourceNamespace;
        if (childNS != null && childNS.isArrival) {
          arrivals.Add(childNS);
        }
      }
      return arrivals.Count == 0 ? null : arrivals;
    }

    internal override void Delete() {
      // The deleted flag makes a repeated Delete a no-op instead of a second removal from the
      // parent.
      if (!deleted) {
        deleted = true;
        parent.RemoveChild(this);
      }
    }

    public override bool CanDelete() {
      // Unbuilt children count as empty, so a namespace can be deleted only when it holds nothing.
      return children == null || ChildrenList().Count == 0;
    }

    // SourceElement overrides

    internal override string UniqueName { get { return space == null ? null : space.name; } }
    internal override SciElementKind Kind { get { return SciElementKind.Namespace; } }

    protected virtual string PreprocessTextForPaste(string text) {
      // Example: with QualifiedName "A.B" and text "class C {}", the result is "\nnamespace A.B
      // {\nclass C {}\n}\n".
      return "\nnamespace " + this.QualifiedName + " {\n" + text + "\n}\n";
    }

    protected void AddNewFile(string className, string text) {
      IdeUtil.newCSharpFile(project, Name, className, text);
      // The project is resynchronized right away so that the new file's elements appear in the
      // model before Paste looks up the created element.
      project.Synchronize();
    }

    protected override int GetDefaultPasteOffset() {
      return 0;
    }

    internal override IEnumerable GetChildren() { 
      return children;
    }

    internal override object Data { 
      get { return space; } 
      set { space = value as Space; } 
    }

    /// <summary>
    /// Sub-namespaces come before types; delegate nodes become SourceDelegate, and every other type
    /// becomes SourceClass. Returns null when data is not a Space.
    /// </summary>
    internal override IEnumerable GetChildrenFor(object data) {
      Space space = data as Space;
      if (space != null) {
        IList children = new ArrayList();
        if (space.spaces != null) {
          foreach(Space subSpace in space.spaces.Values) {
            children.Add(new SourceNamespace(project, this, subSpace));
          }
        }
        if (space.types != null) {
          foreach(ScopedNode type in space.types) {
            if (type.kind == Elrevia.CSharp.Node.Kind.Delegate) {
              children.Add(new SourceDelegate(project, this, (DelegateNode)type));
            } else {
              children.Add(new SourceClass(project, this, type));
            }
          }
        }
        return children;
      }
      return null;
    }

    internal override void Adopt(IEnumerable children) { 
      // Arrival namespaces have no source, so a rebuild would lose them; they are carried over
      // ahead of the freshly built children.
      ArrayList arrivalChildren = CollectArrivalChildren();
      if (children == null && arrivalChildren == null) {
        // With nothing to adopt, the shared empty enumerable is used so later reads do not meet
        // null.
        this.children = EmptyEnumerable.Instance;
        return;
      }
      ArrayList allChildren = new ArrayList();
      if (arrivalChildren != null)
        allChildren.AddRange(arrivalChildren);
      if (children != null)
        foreach (SourceObject childSrc in children) {
          allChildren.Add(childSrc);
        }
      this.children = allChildren;
    }

    /// <summary>
    /// Only arrival namespaces can be renamed, and the new name must be valid and must not match
    /// any sibling element, including this namespace's current name.
    /// </summary>
    public override bool CanSetName(string newName) {
      if (!IsValidName(newName))
        return false;
      if (!IsArrival)
        return false;
      foreach (SciObject memory in parent.Objects) {
        SciElement element = memory as SciElement;
        if (element != null && newName.Equals(element.Name))
          return false;
      }
      return true;
    }

    public override string QualifiedName { 
      get { 
        // The root namespace adds no prefix: under root, A and then B, B's name is "A.B".
        if (parent == null || parent is SourceRootNamespace)
          return UniqueName;
        return parent.QualifiedName + "." + UniqueName; 
      }
    }

    internal override string Name {
      get { return space.name; }
      set { 
        // The old unique name must be recorded before space.name changes, because UniqueName is
        // read from space.name.
        if (IsArrival) {
          newName = value;
          OldUniqueName = UniqueName; // remember
          space.name = value;
          FixElementChanged();
        }
      }
    }

    /// <summary>
    /// Builds the change list for this element and reports it to the model, which queues it on the
    /// project and notifies listeners.
    /// </summary>
    private void FixElementChanged() {
      IList/*<SourceElementChange>*/ changes = new ArrayList();
      SourceObject.FixElementChanged(changes, this);
      SourceModel.model.ProjectChanged(project, changes);
    }

    // interface SciNamespace

    IEnumerable SciNamespace.Classes { get { EnsureChildren(); return new FilterDeletedEnumerable(new ClassEnumerable(this.children)); } }
    /// <summary>
    /// Both views call EnsureChildren first and hide deleted elements.
    /// </summary>
    IEnumerable SciNamespace.Namespaces { get { EnsureChildren(); return new FilterDeletedEnumerable(new NamespaceEnumerable(this.children)); } }

    SciNamespace SciNamespace.ParentNamespace() {
      return parent;
    }

    private SciElement SetApplicableName(SciObject obj) {
      SciElement element = obj as SciElement;
      if (element == null) {
        return null;
      } else {
        // Pasted elements are renamed to a name that is safe within this namespace; a rejected
        // name cancels the paste by returning null.
        string safeName = SourceUtil.GetSafeTypeName(element.Name, this);
        if (!element.CanSetName(safeName)) {
          return null;
        } else {
          element.Name = safeName;
        }
      }
      return element;
    }

    public override SciObject Paste(SciObject obj, SciObject anchor, bool before) {
      if (!CanPaste(obj, anchor, before)) {
        return null;
      }
      // An element of the model is pasted as its copy (its text).
      if (obj is SourceElement) {
        // Copies the element so that the pasted text comes from the copy rather than from the
        // element that stays in the model.
        obj = obj.Copy();
      }
      SciElement element = SetApplicableName(obj);
      if (element == null) {
        return null;
      }
      if (element is TextNamespace) {
        SourceNamespace newChild = AddArrivalNamespace(element.Name);
        return newChild;
      }
      string text = PreprocessTextForPaste(((SciObject)element).GetText());
      // Capture of the created element must be enabled before the text is inserted, otherwise
      // GetCreatedElement has nothing to return after the file changes.
      enableGettingCreatedElement();
      // With an anchor, the text goes into the anchor's file at the computed offset; without one,
      // a new file named after the element is created.
      if (anchor != null) {
        SciFile file = anchor.ContainingFile;
        int offset = GetPasteOffset(anchor, before);
        ((SourceFile) file).PasteText(offset, text);
      } else {
        AddNewFile(element.Name, text);
      }
      SciElement newElement = GetCreatedElement();
      return newElement;
    }

    public override bool CanPaste(SciObject obj, SciObject anchor, bool before) {
      if (obj == null) {
        return false;
      }
      SciElement srcElem = obj as SciElement;
      if (srcElem == null) {
        return false;
      }
      if (!CSharpPasteValidator.IsValidMember(Kind, srcElem.Kind)) {
        return false;
      }
      // An anchor must be a top-level class of this namespace in a writable file; any other anchor
      // rejects the paste.
      if (anchor != null) {
        SciClass anchorClass = anchor as SciClass;
        if (anchorClass == null) {
          return false;
        }
        if (anchorClass.ContainingNamespace != this) {
          return false;
        }
        if (anchorClass.ContainingClass != null) {
          return false;
        }
        SciFile sciFile = anchorClass.ContainingFile;
        if (sciFile == null) {
          return false;
        }
        if (sciFile.ReadOnly) {
          return false;
        }
      }
      return true;
    }

    public override IEnumerable Objects { get { EnsureChildren(); return children; } }

    // interface SciScope

    IEnumerable SciScope.DeclaredElements { get { return null; } }
    bool SciScope.IsDeleted { get { return deleted; } }
    /// <summary>
    /// These scope visitors do nothing; reference walking for namespaces happens only in the
    /// protected VisitReferences override above.
    /// </summary>
    void SciScope.VisitReferences(SciReferenceVisitor visitor) { }
    void SciScope.VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement) { }
    void SciScope.VisitExpressions(SciExpressionVisitor visitor) { }
    void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind) { }
    void SciScope.VisitStatements(SciStatementVisitor visitor) { }
    void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind) { }

  } // class SourceNamespace

} // namespace Elrevia.CSharp.SCI

#pragma warning restore 1591
