/*
 * Models a type reference written in source (ordinary, generic, array, pointer, nullable, void or
 * unspecified) as a tree of nested SourceAbstractType objects built from a syntax node. AdjustNode
 * reads the node's kind and name through the file helper and creates child instances for the
 * member-access prefix, the type arguments or the element type; AdjustData copies that shape from
 * another instance. GetReferencedElement resolves through the helper and keeps ordinary and
 * generic results in the model-wide global cache, keyed by the owning element and the reference
 * text. Edits through SetText, ReferenceText or ReferencedElement are checked by the CanSet
 * methods and written through the helper inside a file updater. Each edit then queues the
 * enclosing member or delegate for re-adjustment and marks the enclosing element changed. The
 * com.elrevia interface members only cast and forward to the SciType and SciReference
 * implementations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.SCI.Impl.Common.Instantiations;
using Elrevia.SCI.Ext;
using Elrevia.SCI.Impl;
using System.Text;
using Elrevia.SCI;
namespace Elrevia.SCI.Impl.Common.Source {
  public class SourceAbstractType : SourceLightObject, SourceReferenceEx, ICanResolveNode, SciReference, SciType, com.elrevia.tg.sci.SciReference, com.elrevia.tg.sci.SciType {
    //	Part of parametrized type name before '<'
    private String typeName;
    //	Only SourceTypeKind.ParametrizedType, SourceTypeKind.Array, SourceTypeKind.Pointer
    //	and SourceTypeKind.Nulable cases, arguments of parametrized type or base type.
    private List<SciType> parameters;
    /// <summary>
    /// Set by AdjustNode or AdjustData; it decides which of the other fields are meaningful and
    /// which branch each switch in this class takes.
    /// </summary>
    private SourceTypeKind typeKind;
    //	for arrays only
    private int arrayRank;
    //	"NamespaceName." or "clss1.class2."
    private SciType memberAccess; // SourceAbstractType
    //	If namespace_alias:: was used
    private string naqName;
    public SourceAbstractType(SourceFile file, SourceObjectBase owner)
      : base(file, owner) {
    }
    // Read from the file's own text.
    bool SourceReferenceEx.UpdateNeeded => false;
    /// <summary>
    /// Only the parametrized and nullable kinds expose their argument list here; arrays, pointers
    /// and every other kind give null.
    /// </summary>
    IEnumerable SourceReferenceEx.Parameters {
      get {
        switch (typeKind) {
          case SourceTypeKind.ParametrizedType:
          case SourceTypeKind.Nulable:
            return parameters;
          default:
            return null;
        }
      }
    }
    /// <summary>
    /// Wraps only typeName, the part before '&lt;' (or the fixed nullable name), so HashKey can
    /// write a generic's name apart from its arguments.
    /// </summary>
    SciReference SourceReferenceEx.ReferenceName {
      get {
        return new NameReference(this, typeName);
      }
    }
    SciReference SourceReferenceEx.LeftSideOfMemeberAccess {
      get {
        return memberAccess;
      }
    }
    String SourceReferenceEx.ReferenceNamespaceAliaseQualifier {
      get {
        return naqName;
      }
    }
    /// <summary>
    /// Returns the raw list for any kind, including the single element type held by an array or
    /// pointer.
    /// </summary>
    public IEnumerable GetParameters() {
      return parameters;
    }
    public SourceTypeKind Kind {
      get {
        return typeKind;
      }
    }
    /// <summary>
    /// Rebuilds this reference from a syntax node; a null node only marks the type as unspecified
    /// and returns early.
    /// </summary>
    public virtual void AdjustNode(INode node) {
      if (node == null) {
        typeKind = SourceTypeKind.NotSpecified;
        return;
      }
      typeKind = file.Helper.Characteristics.GetTypeKind(node);
      // Resets earlier results so a re-adjusted reference keeps nothing from its previous kind;
      // naqName and arrayRank are overwritten only by the branches that use them.
      parameters = null;
      typeName = null;
      memberAccess = null;
      switch (typeKind) {
        case SourceTypeKind.ParametrizedType:
          String typeNameStr = file.Helper.Characteristics.GetTypeNameEx(node);
          // Interned so equal names share one string instance.
          typeName = String.Intern(typeNameStr);
          INode typeMemberAccesNode = file.Helper.Characteristics.GetTypeMemberAcess(node);
          if (typeMemberAccesNode != null) {
            // Children are owned by this instance, so each child's GetNode walks back through this
            // instance's GetChildNode.
            SourceAbstractType st = new SourceAbstractType(file, this);
            st.AdjustNode(typeMemberAccesNode);
            memberAccess = st;
          }
          parameters = new List<SciType>();
          // One child per type argument, in source order; GetChildNode depends on this order to
          // find an argument's node by its index.
          foreach (INode paramTypeNode in file.Helper.ChildPerformer.TypeParameters(node)) {
            SourceAbstractType st = new SourceAbstractType(file, this);
            st.AdjustNode(paramTypeNode);
            parameters.Add(st);
          }
          naqName = file.Helper.Characteristics.GetTypeNaqName(node);
          break;
        case SourceTypeKind.Array:
          arrayRank = file.Helper.Characteristics.GetTypeArrayRank(node);
          parameters = new List<SciType>();
          // Arrays, like pointers and nullables, keep their element type as the single entry of
          // parameters, which BaseType, VisitReferences and resolution read as parameters[0].
          SourceAbstractType bst = new SourceAbstractType(file, this);
          INode bnode = file.Helper.Characteristics.GetTypeBase(node);
          bst.AdjustNode(bnode);
          parameters.Add((SourceAbstractType)bst);
          break;
        case SourceTypeKind.Pointer:
          parameters = new List<SciType>();
          SourceAbstractType bpt = new SourceAbstractType(file, this);
          INode bpNode = file.Helper.Characteristics.GetTypeBase(node);
          bpt.AdjustNode(bpNode);
          parameters.Add(bpt);
          break;
        case SourceTypeKind.Ordinary:
          String typeNameOrdStr = file.Helper.Characteristics.GetTypeNameEx(node);
          typeName = String.Intern(typeNameOrdStr);
          INode typeOrdMemberAccesNode = file.Helper.Characteristics.GetTypeMemberAcess(node);
          if (typeOrdMemberAccesNode != null) {
            SourceAbstractType st = new SourceAbstractType(file, this);
            st.AdjustNode(typeOrdMemberAccesNode);
            memberAccess = st;
          }
          naqName = file.Helper.Characteristics.GetTypeNaqName(node);
          break;
        case SourceTypeKind.Void:
          typeName = file.Helper.Characteristics.GetTypeNameEx(node);
          break;
        case SourceTypeKind.Nulable:
          parameters = new List<SciType>();
          SourceAbstractType ast = new SourceAbstractType(file, this);
          INode anode = file.Helper.Characteristics.GetTypeBase(node);
          ast.AdjustNode(anode);
          parameters.Add(ast);
          // T? gets the fixed name System.Nullable with T as its only argument; resolution instead
          // looks up the template System.Nullable<1>.
          typeName = "System.Nullable";
          break;
        // Other kinds, such as inline, compound or type-of-null, keep only their kind.
        default:
          break;
      }
    }
    protected virtual SourceTypeKind GetDefaultKind() {
      return SourceTypeKind.Ordinary;
    }
    /// <summary>
    /// Copies the name, kind and rank, plus a deep copy of the argument tree in which each copy is
    /// owned by this instance.
    /// </summary>
    internal virtual void AdjustData(SourceAbstractType type) {
      typeName = type.typeName;
      typeKind = type.typeKind;
      arrayRank = type.arrayRank;
      if (type.parameters != null) {
        parameters = new List<SciType>();
        // Each element is cast to SourceAbstractType, so every entry of the source list must be
        // one.
        foreach (SourceAbstractType st in type.parameters) {
          SourceAbstractType aST = new SourceAbstractType(file, this);
          aST.AdjustData(st);
          parameters.Add(aST);
        }
      } else parameters = null;
    }
    protected virtual String TypeName {
      get {
        return typeName;
      }
    }
    /// <summary>
    /// Ordinary, parametrized and nullable kinds report this reference itself. Arrays and pointers
    /// forward to their element type. Inline delegates and records visit the resolved element's
    /// references unless only declarations are wanted. Other kinds report nothing.
    /// </summary>
    public virtual void VisitReferences(SciReferenceVisitor visitor, bool inDeclarationOnly) {
      switch (typeKind) {
        case SourceTypeKind.Ordinary:
        case SourceTypeKind.ParametrizedType:
        case SourceTypeKind.Nulable:
          visitor(this);
          break;
        case SourceTypeKind.Array:
        case SourceTypeKind.Pointer:
          ((SourceAbstractType)parameters[0]).VisitReferences(visitor, inDeclarationOnly);
          break;
        case SourceTypeKind.InlineDelegate:
        case SourceTypeKind.InlineRecord:
          SciElement element = GetReferencedElement(GetScope());
          if (!inDeclarationOnly) element.VisitReferences(visitor, inDeclarationOnly);
          break;
      }
    }
    /// <summary>
    /// An unspecified type has an empty position set, and a type whose node cannot be found gets
    /// positions (0, 0); otherwise the helper reads the positions from the node.
    /// </summary>
    public override SciTextPositions GetPositions() { // implements SciObject
      if (IsTypeNotSpecified())
        return new SciTextPositions();
      // The node lookup runs inside a file updater scope, as the other node lookups in this class
      // do.
      using (file.GetUpdater()) {
        INode node = GetNode();
        return node == null
               ? new SciTextPositions(0, 0)
               : file.Helper.Characteristics.GetPositions(node);
      }
    }
    /// <summary>
    /// Walks up the owner chain to the nearest member or delegate, which is what gets queued for
    /// re-adjustment after an edit; such an ancestor must exist, since the loop has no other exit.
    /// </summary>
    protected SourceObject UpdateWhat() {
      SourceObjectBase p = this;
      do {
        p = p.Owner;
      } while (!(p is SourceMember) && !(p is SourceDelegate));
      return (SourceObject)p;
    }
    /// <summary>
    /// True when the owner's node carries a type node, meaning the type was written in the text;
    /// the constructor, destructor and enum-field types return false, which makes every CanSet
    /// check refuse.
    /// </summary>
    protected virtual bool IsTypeExplicitSpecified {
      get {
        INode node = GetTypedNode();
        return file.Helper.Characteristics.GetTypeNode(node) != null;
      }
    }
    /// <summary>
    /// Fetches the owner's node through the owner's file updater; this is the node that contains
    /// the type, not the type node itself.
    /// </summary>
    protected virtual INode GetTypedNode() {
      INode node;
      using (IFileUpdater updater = Owner.file.GetUpdater()) {
        node = updater.Get(Owner);
      }
      return node;
    }
    INode ICanResolveNode.Node {
      get {
        return GetNode();
      }
    }
    /// <summary>
    /// Finds this reference's node from the top down: a nested reference asks its parent type or
    /// inheritance clause for the matching child node, and a top-level reference takes the type
    /// node of its owner's node.
    /// </summary>
    protected virtual INode GetNode() {
      using (file.GetUpdater()) {
        if (Owner is SourceAbstractType)
          return ((SourceAbstractType)Owner).GetChildNode(this);
        if (Owner is SourceInheritance)
          return ((SourceInheritance)Owner).GetChildNode(this);
        INode node = GetTypedNode();
        return file.Helper.Characteristics.GetTypeNode(node);
      }
    }
    /// <summary>
    /// Picks a child's node under this reference's node by kind: the base node for array, pointer
    /// and nullable, the member-access node or the argument at the child's index for parametrized
    /// types, and the member-access node for ordinary types.
    /// </summary>
    private INode GetChildNode(SourceAbstractType child) {
      using (file.GetUpdater()) {
        INode node = GetNode();
        switch (typeKind) {
          case SourceTypeKind.Array:
          case SourceTypeKind.Pointer:
          case SourceTypeKind.Nulable:
            return file.Helper.Characteristics.GetTypeBase(node);
          case SourceTypeKind.ParametrizedType:
            if (ReferenceEquals(child, memberAccess))
              return file.Helper.Characteristics.GetTypeMemberAcess(node);
            // Example: for Dictionary<string,int> the int child sits at index 1, so the second
            // argument node is returned.
            int index = parameters.IndexOf(child);
            IEnumerable args = file.Helper.ChildPerformer.TypeParameters(node);
            return (INode)AlgUtil.Nth(args, index);
          case SourceTypeKind.Ordinary:
            return file.Helper.Characteristics.GetTypeMemberAcess(node);
          case SourceTypeKind.Void:
          case SourceTypeKind.TypeOfNull:
          case SourceTypeKind.Compound:
          case SourceTypeKind.NotSpecified:
            return null;
          default:
            return null;
        }
      }
    }
    /// <summary>
    /// Walks up the owners to the first SourceElement and marks it changed; both setters call this
    /// only after their updater scope has closed.
    /// </summary>
    protected void FixChanged() {
      SourceObjectBase elea = Owner;
      while (!(elea is SourceElement))
        elea = elea.Owner;
      ((SourceElement)elea).FixChanged();
    }
    /// <summary>
    /// Rewrites the whole type text on the enclosing element and queues the enclosing member or
    /// delegate, then marks the element changed once the updater is disposed.
    /// </summary>
    protected virtual void SetText(String text) {
      using (IFileUpdater updater = Owner.file.GetUpdater()) {
        INode node = GetTypedNode();
        file.Helper.Write.SetTypeName(GetElement(), text, Owner.file);
        updater.AddToAdjustList(UpdateWhat());
      }
      FixChanged();
    }
    /// <summary>
    /// Rewrites only the reference name at this reference's node, queues the enclosing member or
    /// delegate, and copies the same text to the references the helper reports as linked, so they
    /// stay in step.
    /// </summary>
    protected virtual void SetReferenceText(String newText) {
      SourceObject what;
      using (IFileUpdater updater = file.GetUpdater()) {
        INode node = GetNode();
        file.Helper.Write.SetReferenceName(GetElement(), node, newText, Owner.file);
        what = UpdateWhat();
        if (what != null)
          updater.AddToAdjustList(what);
        // Actualize other references which are linked to this one
        foreach (SciReference link in file.Helper.Write.GetReferenceLinkedTo(GetElement(), this))
          link.ReferenceText = newText;
      }
      FixChanged();
    }
    /// <summary>
    /// Returns the nearest owner that is a SciElement; one must exist, since the loop has no other
    /// exit.
    /// </summary>
    private SciElement GetElement() {
      SourceObjectBase o = Owner;
      while (!(o is SciElement))
        o = o.Owner;
      return (SciElement)o;
    }
    protected virtual SciScope GetScope() {
      return Owner.ContainingScope;
    }
    /// <summary>
    /// Resolves this reference by kind. Ordinary and parametrized references go through the global
    /// cache; inside an inheritance clause they resolve through ResolveInheritance, elsewhere
    /// through Resolve in the given scope.
    /// </summary>
    protected virtual SciElement GetReferencedElement(SciScope s) {
      switch (typeKind) {
        case SourceTypeKind.Ordinary:
          // An ordinary reference without a name resolves to nothing.
          if (typeName == null) return null;
          // The key combines the owning element with the reference text, so the same text written
          // twice in one class shares one cache entry.
          HashKey hk = new HashKey(this);
          SciElement res = TryGetFromCash(hk);
          if (res != null)
            return res;
          res = IsInInheritance(this)
                              ? file.Helper.ResolveInheritance(this, s)
                              : file.Helper.Resolve(this, s, Owner);
          PutToCash(hk, res);
          return res;
        case SourceTypeKind.ParametrizedType:
          HashKey hk1 = new HashKey(this);
          SciElement res1 = TryGetFromCash(hk1);
          if (res1 != null)
            return res1;
          res1 = IsInInheritance(this)
                               ? file.Helper.ResolveInheritance(this, s)
                               : file.Helper.Resolve(this, s, Owner);
          PutToCash(hk1, res1);
          return res1;
        case SourceTypeKind.Array:
        case SourceTypeKind.Pointer:
          // Arrays and pointers resolve to whatever their element type resolves to.
          return parameters[0].ReferencedElement;
        case SourceTypeKind.Void:
          return null;
        case SourceTypeKind.Nulable:
          // T? resolves as an instantiation of the known template System.Nullable<1> over this
          // reference's argument list, or to null when that class is not a SciTemplateEx.
          SciClass stype = ((SciProject)file.project).FindKnownClass("System.Nullable<1>");
          SciTemplateEx classDef = stype as SciTemplateEx;
          if (classDef != null)
            return classDef.getInstantiation(null, parameters);
          return null;
        case SourceTypeKind.NotSpecified:
          // When no type is written, the helper derives the element from the owner instead.
          return DeriveReferencedElement();
        case SourceTypeKind.InlineEnum:
        case SourceTypeKind.InlineRecord:
        case SourceTypeKind.InlineDelegate:
          return file.Helper.ResolveInline(this, Owner);
        case SourceTypeKind.RangeReference:
          return null;
      }
      return null;
    }
    private SciElement DeriveReferencedElement() {
      return file.Helper.DeriveReferenceElement(Owner);
    }
    private SciElement TryGetFromCash(HashKey hk) {
      return (SciElement)SciModelImpl.Instance.globalCache[hk];
    }
    private void PutToCash(HashKey hk, SciElement res) {
      SciModelImpl.Instance.globalCache[hk] = res;
    }
    /// <summary>
    /// Climbs through nested types to the outermost one and reports whether that one belongs to an
    /// inheritance clause, so type arguments inside a base list resolve together with it.
    /// </summary>
    private static bool IsInInheritance(SciType t) {
      while (t.Owner is SciType)
        t = (SciType)t.Owner;
      if (t.Owner is SciInheritance)
        return true;
      return false;
    }
    /// <summary>
    /// Builds the canonical text: the resolved qualified name where resolution succeeds, otherwise
    /// text assembled from the written parts.
    /// </summary>
    internal string GetCanonicalText(SciScope s) {
      StringBuilder res;
      bool first;
      SciElement elem;
      switch (typeKind) {
        case SourceTypeKind.Array:
          // Example: an element whose text is T with rank 3 gives "T[,,]"; the rank must be at
          // least 1, because rank minus one commas are written.
          return parameters[0].GetCanonicalText() + "[" + new String(',', arrayRank - 1) + "]";
        case SourceTypeKind.Pointer:
          return parameters[0].GetCanonicalText() + "*";
        case SourceTypeKind.Ordinary:
          if (memberAccess != null) {
            SciElement e = GetReferencedElement(s);
            if (e == null)
              return memberAccess.GetCanonicalText() + "." + typeName;
            else
              return e.QualifiedName;
          }
          SciElement elem1 = GetReferencedElement(s);
          if (elem1 == null) return typeName;
          // A resolved template gives its plain name rather than a qualified one.
          if (elem1.Kind == SciElementKind.Template)
            return elem1.Name; // Specifics
          else
            return elem1.QualifiedName;
        case SourceTypeKind.ParametrizedType:
          SciElement elem2 = GetReferencedElement(s);
          if (elem2 != null)
            return elem2.QualifiedName; // Instantiated, otherwise misc arguments
          // An unresolved generic is spelled out in full, with any member-access prefix first; for
          // example, List with an unresolved argument x gives "List<x>".
          res = new StringBuilder();
          if (memberAccess != null)
            res.Append(memberAccess.GetCanonicalText()).Append(".");
          res.Append(typeName);
          res.Append('<');
          // first stays false until the first argument is written, so commas appear only between
          // arguments.
          first = false;
          foreach (SciType param in parameters) {
            if (first)
              res.Append(',');
            res.Append(param.GetCanonicalText());
            first = true;
          }
          res.Append('>');
          return res.ToString();
        case SourceTypeKind.Nulable:
          // A nullable is written as its argument followed by '?', not as System.Nullable.
          return parameters[0].GetCanonicalText() + "?";
        case SourceTypeKind.Void:
          return "void";
        case SourceTypeKind.NotSpecified:
          elem = DeriveReferencedElement();
          if (elem != null)
            return elem.QualifiedName;
          // An unspecified type that cannot be derived gives an empty string; kinds not handled
          // above give null.
          return String.Empty;
      }
      return null;
    }
    /// <summary>
    /// Refuses retargeting when the owner is read-only, when the type is implicit, or when the
    /// target is an anonymous class, an inline delegate or an inline record.
    /// </summary>
    protected virtual bool CanSetReferencedElement(SciElement element) {
      if (Owner.ReadOnly)
        return false;
      if (!IsTypeExplicitSpecified)
        return false;
      switch (element.Kind) {
        case SciElementKind.Class:
          if (element.SciProperties[SciProperty.Anonymous])
            return false;
          break;
        case SciElementKind.InlineDelegate:
        case SciElementKind.InlineRecord:
          return false;
      }
      return true;
    }
    /// <summary>
    /// Applies the same read-only and explicit-type checks, plus the helper's reference-text
    /// validation.
    /// </summary>
    private bool CanSetReferenceText(String text) {
      if (Owner.ReadOnly)
        return false;
      if (!IsTypeExplicitSpecified)
        return false;
      if (!file.Helper.Validation.IsValidReferenceText(text))
        return false;
      return true;
    }
    /// <summary>
    /// Uses type-text validation instead, because SetText rewrites the whole type rather than just
    /// the name.
    /// </summary>
    protected virtual bool CanSetText(String text) {
      if (Owner.ReadOnly)
        return false;
      if (!IsTypeExplicitSpecified)
        return false;
      if (!file.Helper.Validation.IsValidTypeText(text))
        return false;
      return true;
    }
    public bool IsTypeNotSpecified() {
      return typeKind == SourceTypeKind.NotSpecified;
    }
    protected virtual SciTypeKind GetKind() {
      return SourceKindToSciKind(typeKind);
    }
    bool SciType.isNull() {
      return false;
    }

    string SciType.CanonicalText => ((SciType)this).GetCanonicalText();
    /// <summary>
    /// Computes the canonical text in the owner's containing scope.
    /// </summary>
    String SciType.GetCanonicalText() {
      return GetCanonicalText(GetScope());
    }
    bool SciType.isArray() {
      return (typeKind == SourceTypeKind.Array);
    }
    bool SciType.isVoid() {
      // Goes through GetKind, so subclasses that override GetKind decide the result.
      return (GetKind() == SciTypeKind.Void);
    }
    /// <summary>
    /// Text that is invalid or not allowed is ignored without any error.
    /// </summary>
    void SciType.SetText(String text) {
      if (!CanSetText(text))
        return;
      SetText(text);
    }
    bool SciType.CanSetText(String text) {
      return CanSetText(text);
    }
    /// <summary>
    /// Only arrays and pointers expose a base type; a nullable's argument is not returned here.
    /// </summary>
    SciType SciType.BaseType {
      get {
        switch (typeKind) {
          case SourceTypeKind.Array:
          case SourceTypeKind.Pointer:
            return parameters[0];
        }
        return null;
      }
    }
    SciTypeKind SciType.Kind {
      get {
        return GetKind();
      }
    }
    /// <summary>
    /// Nullable counts as parametrized; unspecified, inline and unlisted kinds all count as normal.
    /// </summary>
    public static SciTypeKind SourceKindToSciKind(SourceTypeKind typeKind) {
      switch (typeKind) {
        case SourceTypeKind.Ordinary:
          return SciTypeKind.Normal;
        case SourceTypeKind.Array:
          return SciTypeKind.Array;
        case SourceTypeKind.Pointer:
          return SciTypeKind.Pointer;
        case SourceTypeKind.Void:
          return SciTypeKind.Void;
        case SourceTypeKind.ParametrizedType:
        case SourceTypeKind.Nulable:
          return SciTypeKind.Parametrized;
        case SourceTypeKind.TypeOfNull:
          return SciTypeKind.Null;
        case SourceTypeKind.Compound:
          return SciTypeKind.Compound;
        case SourceTypeKind.NotSpecified:
          return SciTypeKind.Normal;
        case SourceTypeKind.InlineEnum:
        case SourceTypeKind.InlineRecord:
        case SourceTypeKind.InlineDelegate:
          return SciTypeKind.Normal;
        case SourceTypeKind.RangeReference:
          return SciTypeKind.RangeReference;
      }
      return SciTypeKind.Normal;
    }
    int SciType.ArrayRank {
      get {
        return arrayRank;
      }
    }
    private String ConvertToLanguage(SciElement value, SciObject ownerObject) {
      return file.Helper.LanguageType.ConvertToLanguage(value, ownerObject);
    }
    #region Implementation of interface SciReference

    SciObject SciReference.Owner {
      get {
        return Owner;
      }
    }
    SciElement SciReference.ReferencedElement {
      get {
        return GetReferencedElement(GetScope());
      }
      // A value that is a SciClass and a SciTemplate but whose kind is not Template is first
      // replaced by its default instantiation in this project.
      set {
        if (value.Kind != SciElementKind.Template && value is SciClass && value is SciTemplate) {
          value = InstantiationUtil.CreateDefaultInstantiation((SciClass)value, (SciProject)file.project);
        }
        String newName;
        switch (typeKind) {
          case SourceTypeKind.Ordinary:
          case SourceTypeKind.Void:
          case SourceTypeKind.ParametrizedType:
          case SourceTypeKind.Nulable:
          case SourceTypeKind.NotSpecified:
            // Targets that the checks refuse leave the text untouched.
            if (!CanSetReferencedElement(value))
              break;
            newName = value.QualifiedName;
            newName = ConvertToLanguage(value, Owner);
            // Asks the helper to ensure the usings the target needs in the enclosing element, then
            // writes the language-specific name.
            file.Helper.Write.EnsureUses(value, (SourceObject)GetElement());
            SetReferenceText(newName);
            break;
          // Arrays and pointers hand the new target to their element type, so the brackets or '*'
          // stay as written.
          case SourceTypeKind.Array:
          case SourceTypeKind.Pointer:
            parameters[0].ReferencedElement = value;
            break;
        }
      }
    }
    bool SciReference.CanSetReferencedElement(SciElement element) {
      return CanSetReferencedElement(element);
    }
    /// <summary>
    /// Returns the text as written: arrays and pointers give their element's text without brackets
    /// or '*', a member-access prefix is joined with '.', and generics include their argument
    /// texts, such as "Outer.List&lt;int&gt;".
    /// </summary>
    String SciReference.ReferenceText {
      get {
        if (IsTypeNotSpecified())
          return String.Empty;
        switch (typeKind) {
          case SourceTypeKind.Array:
            return parameters[0].ReferenceText;
          case SourceTypeKind.Pointer:
            return parameters[0].ReferenceText;
          case SourceTypeKind.Ordinary:
            if (memberAccess != null)
              return ((SciReference)memberAccess).ReferenceText + "." + typeName;
            return typeName;
          case SourceTypeKind.ParametrizedType:
            StringBuilder res = new StringBuilder();
            if (memberAccess != null) {
              res.Append(((SciReference)memberAccess).ReferenceText + "." + typeName);
            } else {
              res.Append(typeName);
            }
            res.Append('<');
            bool first = false;
            foreach (SciType param in parameters) {
              if (first)
                res.Append(',');
              res.Append(((SciReference)param).ReferenceText);
              first = true;
            }
            res.Append('>');
            return res.ToString();
          case SourceTypeKind.Void:
            return typeName;
          case SourceTypeKind.NotSpecified:
            return string.Empty;
          case SourceTypeKind.Nulable:
            return null;
        }
        return null;
      }
      set {
        // Text that is invalid or not allowed is ignored without any error.
        if (!CanSetReferenceText(value))
          return;
        SetReferenceText(value);
      }
    }
    bool SciReference.CanSetReferenceText(String text) {
      return CanSetReferenceText(text);
    }
    #endregion
    private SciType AsSciType {
      get {
        return this;
      }
    }
    private SciReference AsSciReference {
      get {
        return this;
      }
    }
    #region Implementation of interface com.elrevia.tg.sci.SciType

    /// <summary>
    /// Each member in this region only forwards to the SciType implementation above.
    /// </summary>
    String com.elrevia.tg.sci.SciType.getCanonicalText() {
      return AsSciType.GetCanonicalText();
    }
    void com.elrevia.tg.sci.SciType.setText(String text) {
      AsSciType.SetText(text);
    }
    bool com.elrevia.tg.sci.SciType.canSetText(String text) {
      return AsSciType.CanSetText(text);
    }
    bool com.elrevia.tg.sci.SciType.isVoid() {
      return AsSciType.isVoid();
    }
    bool com.elrevia.tg.sci.SciType.isArray() {
      return AsSciType.isArray();
    }
    bool com.elrevia.tg.sci.SciType.isNull() {
      return AsSciType.isNull();
    }
    int com.elrevia.tg.sci.SciType.getTypeKind() {
      // The enum value of SciTypeKind is passed on as a plain integer.
      return (int)AsSciType.Kind;
    }
    int com.elrevia.tg.sci.SciType.getArrayRank() {
      return AsSciType.ArrayRank;
    }
    com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciType.getBaseType() {
      return (com.elrevia.tg.sci.SciType)AsSciType.BaseType;
    }
    #endregion
    #region Implementation of interface com.elrevia.tg.sci.SciReference

    /// <summary>
    /// Each member in this region casts its argument or result between the two interface families
    /// and forwards to the SciReference implementation above.
    /// </summary>
    com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement() {
      return (com.elrevia.tg.sci.SciElement)AsSciReference.ReferencedElement;
    }
    void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element) {
      AsSciReference.ReferencedElement = (SciElement)element;
    }
    bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element) {
      return AsSciReference.CanSetReferencedElement((SciElement)element);
    }
    String com.elrevia.tg.sci.SciReference.getReferenceText() {
      return AsSciReference.ReferenceText;
    }
    void com.elrevia.tg.sci.SciReference.setReferenceText(String text) {
      AsSciReference.ReferenceText = text;
    }
    bool com.elrevia.tg.sci.SciReference.canSetReferenceText(String text) {
      return AsSciReference.CanSetReferenceText(text);
    }
    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciReference.getOwner() {
      return (com.elrevia.tg.sci.SciObject)AsSciReference.Owner;
    }
    #endregion

    /// <summary>
    /// Source types in this model carry no const or volatile qualifiers.
    /// </summary>
    public bool isConst() {
      return false;
    }
    public bool isVolatile() {
      return false;
    }

    /// <summary>
    /// Cache key that pairs the element owning the reference with a text dump of the reference, so
    /// identical text under the same owner maps to the same resolution.
    /// </summary>
    private class HashKey {
      private SciElement owner;
      private String text;

      internal HashKey(SciType t) {
        StringBuilder sb = new StringBuilder();
        DumpText(t, sb);
        text = sb.ToString();
        owner = GetOwner(t);
      }

      public override bool Equals(Object obj) {
        HashKey o = obj as HashKey;
        if (o == null) return false;
        // Both the owner and the text must match; GetHashCode combines the same two parts, which
        // keeps it consistent with this equality.
        return o.owner.Equals(owner) &&
               o.text.Equals(text);
      }

      public override int GetHashCode() {
        return owner.GetHashCode() ^ text.GetHashCode();
      }

      /// <summary>
      /// Climbs out of nested types and replaces any class part with its corresponding class, so
      /// references in different parts of one class share keys.
      /// </summary>
      private SciElement GetOwner(SciType t) {
        SciObject o = t.Owner;
        if (o is SciClassPart)
          o = ((SciClassPart)o).CorrespondingClass;
        while (o is SciType) {
          o = ((SciReference)(SciType)o).Owner;
          if (o is SciClassPart)
            o = ((SciClassPart)o).CorrespondingClass;
        }
        return (SciElement)o;
      }

      /// <summary>
      /// Writes the member-access prefix, alias qualifier, names and arguments recursively; every
      /// type reached must also implement SourceReferenceEx, because of the cast.
      /// </summary>
      private void DumpText(SciType t, StringBuilder sb) {
        SourceReferenceEx sr = (SourceReferenceEx)t;
        if (sr.LeftSideOfMemeberAccess != null) {
          DumpText((SciType)sr.LeftSideOfMemeberAccess, sb);
          sb.Append(".");
        }
        switch (t.Kind) {
          case SciTypeKind.Array:
            DumpText(t.BaseType, sb);
            // Rank 2 writes "[,]".
            sb.Append("[").Append(new String(',', t.ArrayRank - 1)).Append("]");
            break;
          case SciTypeKind.Pointer:
            DumpText(t.BaseType, sb);
            sb.Append("*");
            break;
          case SciTypeKind.Normal:
            if (sr.ReferenceNamespaceAliaseQualifier != null)
              sb.Append(sr.ReferenceNamespaceAliaseQualifier).Append("::");
            sb.Append(((SciReference)t).ReferenceText);
            break;
          case SciTypeKind.Parametrized:
            if (sr.ReferenceNamespaceAliaseQualifier != null)
              sb.Append(sr.ReferenceNamespaceAliaseQualifier).Append("::");
            // A parametrized reference writes only its bare name and then dumps each argument
            // itself, so each argument is keyed by its own structure.
            sb.Append(sr.ReferenceName.ReferenceText);
            sb.Append("<");
            bool first = true;
            foreach (SciType param in sr.Parameters) {
              if (!first)
                sb.Append(",");
              DumpText(param, sb);
              first = false;
            }
            sb.Append(">");
            break;
        }
      }
    }
  }
}
