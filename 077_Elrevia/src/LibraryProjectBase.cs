internal abstract partial class LibraryProjectBase : IDependencyProject, Elrevia.SCI.SciProject, ILibraryLookup, com.tormera.openapi.sci.SciProject {
    public abstract string Identity { get; }
    public abstract string Name { get; }
    /// <summary>
    /// Subclasses supply the assembly to reflect over; a null value makes the lookups below return
    /// null or empty results.
    /// </summary>
    protected abstract System.Reflection.Assembly ReferencedAssembly { get; }
    /// <summary>
    /// Looks in the cache first; on a miss it reflects the name, and WrapType then adds the new
    /// wrapper to the cache so the next call hits.
    /// </summary>
    internal Elrevia.SCI.SciElement FindElementByName(string qualifiedName) {
        if (elementCache.Contains(qualifiedName)) {
            return (Elrevia.SCI.SciElement)elementCache.Get(qualifiedName);
        }
        return FindReflectedElement(qualifiedName);
    }
    Elrevia.SCI.SciClass Elrevia.SCI.SciProject.FindClass(string qualifiedName) {
        // Passes a null native name, which lets FindLibClass fall back to FindReflectedElement and
        // its nested-type probing when GetType finds nothing.
        return (Elrevia.SCI.SciClass)AsLookup().FindLibClass(new QualifiedNamePair(qualifiedName, null));
    }
    Elrevia.SCI.SciClass Elrevia.SCI.SciProject.FindKnownClass(string qualifiedName) {
        return ((Elrevia.SCI.SciProject)this).FindClass(qualifiedName);
    }
    /// <summary>
    /// Cuts the name at the first '[' or '(' and then drops the last dotted segment. For example,
    /// "N.C.M(int)" gives parentName "N.C" and hasParent true, while "M" gives "M" and false.
    /// </summary>
    private void SplitQualifiedName(string qualifiedName, out string parentName, out bool hasParent) {
        int end = qualifiedName.IndexOfAny(new char[] { '[', '(' });
        string head = end == -1 ? qualifiedName : qualifiedName.Substring(0, end);
        int dot = head.LastIndexOf(".");
        hasParent = dot != -1;
        parentName = hasParent ? head.Substring(0, dot) : head;
    }
    /// <summary>
    /// Tries ever shorter prefixes of the name as a class until one is found or no dot remains,
    /// then looks up the full original name in that class. For "N.C.M(int)" it tries "N.C.M(int)",
    /// then "N.C", and stops once "N.C" is found.
    /// </summary>
    Elrevia.SCI.SciMember Elrevia.SCI.SciProject.FindMember(string qualifiedName) {
        string name = qualifiedName;
        bool hasParent = true;
        Elrevia.SCI.SciClass found = null;
        while (hasParent && found == null) {
            found = AsSciProject().FindClass(name);
            SplitQualifiedName(name, out name, out hasParent);
        }
        if (found == null) {
            return null;
        }
        SciClassElement classElement = (SciClassElement)found;
        return classElement.FindMemberByName(qualifiedName);
    }
    /// <summary>
    /// The findInDependencies flag is not used; the search stays within this library's assembly.
    /// </summary>
    Elrevia.SCI.SciClass Elrevia.SCI.SciProject.FindClass(string qualifiedName, bool findInDependencies) {
        return AsSciProject().FindClass(qualifiedName);
    }
    Elrevia.SCI.SciElement Elrevia.SCI.SciProject.FindElement(string qualifiedName) {
        return FindElementByName(qualifiedName);
    }
    void Elrevia.SCI.SciProject.SetSciPolicy(Elrevia.SCI.SciPolicy policy) {
    }
    Elrevia.SCI.SciNamespace Elrevia.SCI.SciProject.FindNamespace(string qualifiedName) {
        return AsLookup().FindLibNamespace(qualifiedName);
    }
    Elrevia.SCI.SciFile Elrevia.SCI.SciProject.FindFile(string qualifiedName) {
        // File lookups are reported as not supported for this project kind and return null, like
        // the factory and blueprint members below.
        ContractChecks.HandleImplState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.ReturnNull);
        return null;
    }
    Elrevia.SCI.SciFile Elrevia.SCI.SciProject.GetFile(string qualifiedName) {
        ContractChecks.HandleImplState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.ReturnNull);
        return null;
    }
    string Elrevia.SCI.SciProject.Language {
        get {
            return "msil";
        }
    }
    Elrevia.SCI.SciProjectKind Elrevia.SCI.SciProject.Kind {
        get {
            return Elrevia.SCI.SciProjectKind.Library;
        }
    }
    Elrevia.SCI.SciNamespace Elrevia.SCI.SciProject.RootNamespace {
        get {
            // Looking up the empty name returns the GlobalNamespace stored by AddRootNamespace
            // without loading the rest of the table, because FindLibNamespace skips
            // EnsureNamespacesLoaded for the empty name.
            return ((Elrevia.SCI.SciProject)this).FindNamespace("");
        }
    }
    Elrevia.SCI.SciBlueprint Elrevia.SCI.SciProject.MatchBlueprints(Elrevia.SCI.SciMember member) {
        ContractChecks.HandleImplState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.ReturnNull);
        return null;
    }
    Elrevia.SCI.SciFactory Elrevia.SCI.SciProject.GetFactory() {
        ContractChecks.HandleImplState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.ReturnNull);
        return null;
    }
    Elrevia.SCI.SciGenericFactory Elrevia.SCI.SciProject.GetGenericFactory() {
        ContractChecks.HandleImplState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.ReturnNull);
        return null;
    }
    Elrevia.SCI.SciLanguageHelper Elrevia.SCI.SciProject.GetLanguageHelper() {
        // The helper is chosen by Language, which is "msil" in this class.
        return Elrevia.SCI.SciModelAccess.Model.GetLanguageHelper(AsSciProject().Language);
    }
    /// <summary>
    /// Most change-tracking members from here on do nothing or return null, false or an empty
    /// enumeration.
    /// </summary>
    IRefsUpdater IDependencyProject.RefsUpdater {
        get {
            return null;
        }
    }
    void IDependencyProject.ChangeKind(Elrevia.SCI.SciProjectKind kind) {
    }
    string IDependencyProject.LibIdentity {
        get {
            return Identity;
        }
    }
    System.Collections.IEnumerable IDependencyProject.GetDependencies() {
        return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
    }
    System.Collections.IEnumerable IDependencyProject.CodeMembers {
        get {
            return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
        }
    }
    Elrevia.SCI.SciFile IDependencyProject.FindSciFile(EnvDTE.CodeElement ce) {
        return null;
    }
    void IDependencyProject.FixElementAdd(Elrevia.SCI.SciElement element) {
    }
    void IDependencyProject.FixElementDelete(Elrevia.SCI.SciElement element) {
    }
    void IDependencyProject.FixElementChange(Elrevia.SCI.SciElement element) {
    }
    void IDependencyProject.FixElementRename(Elrevia.SCI.SciElement element, string oldQualifiedName) {
    }
    void IDependencyProject.Refresh(string oldQualifiedName) {
    }
    void IDependencyProject.TotalUpdateNeeded(bool elementsWasDeleted) {
    }
    void IDependencyProject.Delete() {
    }
    void IDependencyProject.ResetChanges() {
    }
    bool IDependencyProject.IsTheSameAs(EnvDTE.Project project) {
        return false;
    }
    void IDependencyProject.CreateDependencies(ReferenceManager librarian) {
        ContractChecks.HandleImplState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.DoNothing);
    }
    bool IDependencyProject.IsValidID(string name) {
        ContractChecks.HandleImplState(Elrevia.SCI.VS.LIB.ImplState.NotImplemented, Elrevia.SCI.VS.LIB.ImplAction.ReturnFalse);
        return false;
    }
    bool IDependencyProject.IsValidTypeID(string id) {
        return false;
    }
    EnvDTE.CodeTypeRef IDependencyProject.CreateCodeTypeRef(string text) {
        ContractChecks.HandleImplState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.ReturnNull);
        return null;
    }
    /// <summary>
    /// Namespace code elements are resolved in the namespace table; all other kinds are resolved by
    /// name through the cache or reflection. The resolveLibElements flag is not used.
    /// </summary>
    Elrevia.SCI.SciElement IDependencyProject.FindSciElement(EnvDTE.CodeElement ce, bool resolveLibElements) {
        string qualifiedName = Elrevia.SCI.VS.ClsProject.GetQualifiedName(ce);
        Elrevia.SCI.SciElement element = null;
        if (EnvDTE.vsCMElement.vsCMElementNamespace == ce.Kind) {
            element = ((ILibraryLookup)this).FindLibNamespace(qualifiedName);
        } else {
            element = FindElementByName(qualifiedName);
        }
        ContractChecks.Expect(element != null);
        return element;
    }
    void IDependencyProject.Remove(Elrevia.SCI.SciElement q) {
    }
    bool IDependencyProject.Contains(string qualifiedName) {
        ContractChecks.HandleImplState(Elrevia.SCI.VS.LIB.ImplState.NotImplemented, Elrevia.SCI.VS.LIB.ImplAction.ReturnFalse);
        return false;
    }
    /// <summary>
    /// Pairs the model name, with the '+' nesting separators turned into dots, with the reflection
    /// full name. For example, "N.Outer+In" gives ("N.Outer.In", "N.Outer+In").
    /// </summary>
    QualifiedNamePair ILibraryLookup.QuailifiedNameOf(System.Type t) {
        return new QualifiedNamePair(t.FullName.Replace('+', '.'), t.FullName);
    }
    Elrevia.SCI.SciProject ILibraryLookup.SciProject {
        get {
            return this;
        }
    }
    /// <summary>
    /// With a non-empty parent, keeps the names under "parent."; NoRecursively keeps only direct
    /// children, whose last dot sits right after the parent. For parent "A", "A.B" is kept and
    /// "A.B.C" is skipped. With the empty parent, NoRecursively returns non-empty names without a
    /// dot, and any other walk kind returns every key, "" included. The result follows Hashtable
    /// order and is not sorted.
    /// </summary>
    System.Collections.IEnumerable ILibraryLookup.GetSubNamespacesNames(string namespaceQualifiedName, Elrevia.SCI.VS.LIB.WalkKind walkKind) {
        EnsureNamespacesLoaded();
        System.Collections.ArrayList names = new System.Collections.ArrayList();
        string name;
        foreach (System.Collections.DictionaryEntry entry in namespaces) {
            name = (string)entry.Key;
            if (namespaceQualifiedName.Length > 0) {
                if (name.StartsWith(namespaceQualifiedName + ".")) {
                    if (walkKind == Elrevia.SCI.VS.LIB.WalkKind.NoRecursively) {
                        if (name.LastIndexOf(".") != namespaceQualifiedName.Length) {
                            continue;
                        }
                    }
                    names.Add(name);
                }
            } else if (walkKind != Elrevia.SCI.VS.LIB.WalkKind.NoRecursively || name.LastIndexOf(".") == -1 && name != "") {
                names.Add(name);
            }
        }
        return names;
    }
    /// <summary>
    /// Entries start with null values; the first request creates a NamespaceElement and stores it,
    /// so later calls return the same object. A name that is not in the table gives null.
    /// </summary>
    Elrevia.SCI.SciNamespace ILibraryLookup.FindLibNamespace(string qualifiedName) {
        if (string.Empty != qualifiedName) {
            EnsureNamespacesLoaded();
        }
        if (!namespaces.Contains(qualifiedName)) {
            return null;
        }
        Elrevia.SCI.SciNamespace ns = (Elrevia.SCI.SciNamespace)namespaces[qualifiedName];
        if (ns == null) {
            ns = new NamespaceElement(this, qualifiedName);
            namespaces[qualifiedName] = ns;
        }
        return ns;
    }
    /// <summary>
    /// Enums are value types, so IsEnum must be tested before IsValueType. A class counts as a
    /// delegate only when its direct base has MulticastDelegate's full name (compared by name, not
    /// by type identity), so MulticastDelegate itself stays a class. Unknown is never returned
    /// here.
    /// </summary>
    Elrevia.SCI.VS.LIB.TypeKind ILibraryLookup.ClassifyType(System.Type t) {
        if (t.IsInterface) {
            return Elrevia.SCI.VS.LIB.TypeKind.Interface;
        }
        if (t.IsEnum) {
            return Elrevia.SCI.VS.LIB.TypeKind.Enum;
        }
        if (t.IsValueType) {
            return Elrevia.SCI.VS.LIB.TypeKind.Struct;
        }
        if (t.IsClass) {
            if (t.BaseType != null && t.BaseType.FullName == typeof(System.MulticastDelegate).FullName) {
                return Elrevia.SCI.VS.LIB.TypeKind.Delegate;
            }
            return Elrevia.SCI.VS.LIB.TypeKind.Class;
        }
        return Elrevia.SCI.VS.LIB.TypeKind.Class;
    }
    /// <summary>
    /// Any exception from GetExportedTypes gives an empty array, so an assembly that cannot be
    /// enumerated looks empty to callers.
    /// </summary>
    private System.Type[] GetExportedTypesSafe(System.Reflection.Assembly assembly) {
        System.Type[] types = new System.Type[0];
        try {
            types = assembly.GetExportedTypes();
        } catch (System.Exception) {
        }
        return types;
    }
    private System.Type[] GetLibraryTypes(System.Reflection.Assembly assembly) {
        return GetExportedTypesSafe(assembly);
    }
    /// <summary>
    /// Lists the types declared directly in the given namespace. Types without a namespace go only
    /// to the global namespace. The length test drops nested types: "N.Outer+In" gives 10 - (1 + 2)
    /// = 7 and is skipped, while "N.Outer" gives 7 - (1 + 5) = 1 and is kept. An exception ends the
    /// scan and returns the names gathered so far.
    /// </summary>
    System.Collections.IEnumerable ILibraryLookup.GetClassesNames(Elrevia.SCI.SciNamespace sciNamespace) {
        System.Collections.ArrayList names = new System.Collections.ArrayList();
        if (ReferencedAssembly == null) {
            return names;
        }
        try {
            System.Type[] types = GetExportedTypesSafe(ReferencedAssembly);
            if (types == null) {
                return names;
            }
            Elrevia.SCI.VS.LIB.TypeKind kind;
            foreach (System.Type type in types) {
                kind = AsLookup().ClassifyType(type);
                if (kind != Elrevia.SCI.VS.LIB.TypeKind.Unknown) {
                    if (type.Namespace == null) {
                        if (sciNamespace is GlobalNamespace) {
                            names.Add(((ILibraryLookup)this).QuailifiedNameOf(type));
                        }
                    } else if (type.Namespace == ((Elrevia.SCI.SciElement)sciNamespace).QualifiedName && type.FullName.Length - (type.Namespace.Length + type.Name.Length) <= 1) {
                        names.Add(((ILibraryLookup)this).QuailifiedNameOf(type));
                    }
                }
            }
        } catch {
        }
        return names;
    }
    /// <summary>
    /// Checks the cache by model name, then asks the assembly by the preferred name, and wraps and
    /// caches any type it finds.
    /// </summary>
    Elrevia.SCI.SciElement ILibraryLookup.FindLibClass(QualifiedNamePair qn) {
        if (elementCache.Contains(qn.SciQualifiedName())) {
            return (Elrevia.SCI.SciElement)elementCache.Get(qn.SciQualifiedName());
        }
        if (ReferencedAssembly == null) {
            return null;
        }
        System.Type type = ReferencedAssembly.GetType(qn.PreferredQualifiedName());
        if (type == null) {
            // A model name alone may name a nested type with dots, which FindReflectedElement tries.
            return qn.NativeQualifiedName() == null ? FindReflectedElement(qn.SciQualifiedName()) : null;
        }
        return WrapType(type);
    }
    /// <summary>
    /// Upcast that makes the explicit ILibraryLookup members callable from inside the class.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    private ILibraryLookup AsLookup() {
        return this;
    }
    /// <summary>
    /// Builds the namespace table once. Each exported type's namespace and all its dotted prefixes
    /// become keys with null values; for example, "A.B.C" adds "A.B", "A" and "A.B.C". The flag is
    /// set even when the assembly is missing or loading throws, so the table is not rebuilt and
    /// keeps whatever was added before a failure.
    /// </summary>
    protected void EnsureNamespacesLoaded() {
        if (namespacesLoaded) {
            return;
        }
        System.Type[] types = null;
        try {
            System.Reflection.Assembly assembly = ReferencedAssembly;
            if (assembly != null) {
                types = GetLibraryTypes(assembly);
                for (int i = 0; i < types.Length; i++) {
                    System.Type type = null;
                    try {
                        type = types[i];
                    } catch (System.Exception) {
                        continue;
                    }
                    if (type.Namespace != null) {
                        string ns = type.Namespace;
                        int dot = -1;
                        // Each pass removes the last segment and adds the shorter prefix; the full
                        // namespace itself is added after the loop.
                        while ((dot = ns.LastIndexOf(".")) != -1) {
                            ns = ns.Remove(dot, ns.Length - dot);
                            if (!namespaces.Contains(ns)) {
                                namespaces.Add(ns, null);
                            }
                        }
                        if (!namespaces.Contains(type.Namespace)) {
                            namespaces.Add(type.Namespace, null);
                        }
                    }
                }
            }
        } catch (System.Exception) {
        }
        namespacesLoaded = true;
    }
    /// <summary>
    /// Hashtable.Add throws on a duplicate key, so this must run exactly once per project; both
    /// subclass constructors call it.
    /// </summary>
    protected void AddRootNamespace() {
        namespaces.Add("", new GlobalNamespace(this));
    }
    /// <summary>
    /// Loads the namespace table first. Returns null when the assembly is unavailable or no
    /// spelling of the name resolves; a found type goes through WrapType and into the cache.
    /// </summary>
    protected Elrevia.SCI.SciElement FindReflectedElement(string qualifiedName) {
        EnsureNamespacesLoaded();
        if (ReferencedAssembly == null) {
            return null;
        }
        System.Type type = ReferencedAssembly.GetType(qualifiedName, false);
        // Nested types use '+' in reflection names, so the trailing dots are tried as nesting
        // separators one at a time, for example "N.Outer.In" as "N.Outer+In".
        string reflectedName = qualifiedName;
        int dot;
        while (type == null && (dot = reflectedName.LastIndexOf('.')) != -1) {
            reflectedName = reflectedName.Substring(0, dot) + "+" + reflectedName.Substring(dot + 1);
            type = ReferencedAssembly.GetType(reflectedName, false);
        }
        if (!ContractChecks.Expect(type != null)) {
            return null;
        }
        return WrapType(type);
    }
    /// <summary>
    /// Delegates get a DelegateClass wrapper and every other kind gets a SciClassElement. WrapType
    /// passes a null owner.
    /// </summary>
    internal static Elrevia.SCI.SciElement CreateElement(ILibraryLookup site, System.Type type, SciClassElement owner) {
        Elrevia.SCI.VS.LIB.TypeKind kind = site.ClassifyType(type);
        if (!ContractChecks.Expect(Elrevia.SCI.VS.LIB.TypeKind.Unknown != kind)) {
            return null;
        }
        Elrevia.SCI.SciElement element = null;
        if (Elrevia.SCI.VS.LIB.TypeKind.Delegate == kind) {
            element = new DelegateClass(site, type, owner);
        } else {
            element = new SciClassElement(site, type, owner);
        }
        return element;
    }
    /// <summary>
    /// Each call builds a fresh wrapper and adds it to elementCache, which FindElementByName and
    /// FindLibClass consult before reflecting again.
    /// </summary>
    protected Elrevia.SCI.SciElement WrapType(System.Type type) {
        EnsureNamespacesLoaded();
        Elrevia.SCI.SciElement element = CreateElement(this, type, null);
        if (element != null) {
            elementCache.Add((IDeletableQualified)element);
        }
        return element;
    }
    /// <summary>
    /// Writes the library name and then every namespace key to the log; only the name line goes
    /// through LogError.
    /// </summary>
    protected void DumpNamespaces() {
        EnsureNamespacesLoaded();
        ContractChecks.LogWarning("---------------------------------------------");
        ContractChecks.LogError("( library : " + Name + " )");
        ContractChecks.LogWarning("---------------------------------------------");
        foreach (string name in namespaces.Keys) {
            ContractChecks.LogWarning(name);
        }
    }
    /// <summary>
    /// Upcast that makes the explicit Elrevia SciProject members callable from inside the class.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    private Elrevia.SCI.SciProject AsSciProject() {
        return this;
    }
    /// <summary>
    /// The openapi members from here on forward to the Elrevia SciProject members through
    /// AsSciProject and cast the results to the openapi types.
    /// </summary>
    string com.tormera.openapi.sci.SciProject.getLanguage() {
        return AsSciProject().Language;
    }
    object com.tormera.openapi.sci.SciProject.getProjectId() {
        return null;
    }
    /// <summary>
    /// With Kind fixed at Library in this class, the result here is LIBRARY; a kind other than
    /// Project or Library throws InvalidOperationException.
    /// </summary>
    com.tormera.openapi.sci.SciProjectType com.tormera.openapi.sci.SciProject.getType() {
        switch (AsSciProject().Kind) {
        case Elrevia.SCI.SciProjectKind.Project:
            return com.tormera.openapi.sci.SciProjectType.PROJECT;
        case Elrevia.SCI.SciProjectKind.Library:
            return com.tormera.openapi.sci.SciProjectType.LIBRARY;
        default:
            throw new System.InvalidOperationException();
        }
    }
    com.tormera.openapi.sci.SciNamespace com.tormera.openapi.sci.SciProject.getRootNamespace() {
        return (com.tormera.openapi.sci.SciNamespace)AsSciProject().RootNamespace;
    }
    com.tormera.openapi.sci.@enum.SciProjectEnumeration com.tormera.openapi.sci.SciProject.dependencies() {
        return new Elrevia.SCI.VS.SciProjectEnumerationAdapter(Elrevia.SCI.SciModelAccess.Model.GetDependencies(this));
    }
    com.tormera.openapi.sci.SciFactory com.tormera.openapi.sci.SciProject.getFactory() {
        return (com.tormera.openapi.sci.SciFactory)AsSciProject().GetFactory();
    }
    com.tormera.openapi.sci.SciGenericFactory com.tormera.openapi.sci.SciProject.getGenericFactory() {
        return (com.tormera.openapi.sci.SciGenericFactory)AsSciProject().GetGenericFactory();
    }
    com.tormera.openapi.sci.SciLanguageHelper com.tormera.openapi.sci.SciProject.getLanguageHelper() {
        return (com.tormera.openapi.sci.SciLanguageHelper)AsSciProject().GetLanguageHelper();
    }
    com.tormera.openapi.sci.SciVariable com.tormera.openapi.sci.SciProject.findGlobalVariable(string qualifiedName) {
        return null;
    }
    com.tormera.openapi.sci.SciFunction com.tormera.openapi.sci.SciProject.findGlobalFunction(string qualifiedName) {
        return null;
    }
    com.tormera.openapi.sci.SciNamespace com.tormera.openapi.sci.SciProject.findNamespace(string qualifiedName) {
        return (com.tormera.openapi.sci.SciNamespace)AsSciProject().FindNamespace(qualifiedName);
    }
    com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciProject.findClass(string qualifiedName) {
        return (com.tormera.openapi.sci.SciClass)AsSciProject().FindClass(qualifiedName);
    }
    com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciProject.findKnownClass(string qualifiedName) {
        return (com.tormera.openapi.sci.SciClass)AsSciProject().FindKnownClass(qualifiedName);
    }
    com.tormera.openapi.sci.SciMember com.tormera.openapi.sci.SciProject.findMember(string qualifiedName) {
        return (com.tormera.openapi.sci.SciMember)AsSciProject().FindMember(qualifiedName);
    }
    com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciProject.findFile(string qualifiedName) {
        return (com.tormera.openapi.sci.SciFile)AsSciProject().FindFile(qualifiedName);
    }
    /// <summary>
    /// Holds the wrappers made by WrapType, looked up by name.
    /// </summary>
    protected ElementCache elementCache = new ElementCache();
    /// <summary>
    /// Maps namespace names to SciNamespace objects. Values start as null and are filled by
    /// FindLibNamespace, except the root, which is stored ready-made by AddRootNamespace.
    /// </summary>
    protected System.Collections.Hashtable namespaces = new System.Collections.Hashtable();
    /// <summary>
    /// Set once EnsureNamespacesLoaded has run, whether it succeeded or not.
    /// </summary>
    private bool namespacesLoaded = false;
    protected LibraryProjectBase() {
    }
}
