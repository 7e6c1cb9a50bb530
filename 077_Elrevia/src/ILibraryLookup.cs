/// <summary>
/// Looks up library metadata for a SciProject: sub-namespace names, namespaces and classes by
/// qualified name, and class names. It also classifies and names System.Type values.
/// </summary>
internal interface ILibraryLookup {
	Elrevia.SCI.SciProject SciProject {
		get;
	}
	System.Collections.IEnumerable GetSubNamespacesNames(string namespaceQualifiedName, Elrevia.SCI.VS.LIB.WalkKind walkKind);
	Elrevia.SCI.SciNamespace FindLibNamespace(string qualifiedName);
	Elrevia.SCI.VS.LIB.TypeKind ClassifyType(System.Type t);
	System.Collections.IEnumerable GetClassesNames(Elrevia.SCI.SciNamespace sciNamespace);
	Elrevia.SCI.SciElement FindLibClass(QualifiedNamePair qn);
	QualifiedNamePair QuailifiedNameOf(System.Type t);
}
