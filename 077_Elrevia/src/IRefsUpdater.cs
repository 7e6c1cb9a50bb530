/// <summary>
/// Notified before a class or namespace is deleted or renamed, and after it is renamed. Rename
/// calls also say whether dependants are renamed.
/// </summary>
internal interface IRefsUpdater {
	void OnBeforeDelete(Elrevia.SCI.SciClass sciClass);
	void OnBeforeDelete(Elrevia.SCI.SciNamespace sciNamespace);
	void OnBeforeRename(Elrevia.SCI.SciClass sciClass, bool renameInDependants);
	void OnRenamed(Elrevia.SCI.SciClass sciClass);
	void OnBeforeRename(Elrevia.SCI.SciNamespace sciNamespace, bool renameInDependants);
	void OnRenamed(Elrevia.SCI.SciNamespace sciNamespace);
}
