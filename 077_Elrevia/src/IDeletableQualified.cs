/// <summary>
/// Gives an element's qualified name and lets it be marked as deleted.
/// </summary>
internal interface IDeletableQualified {
	string QualifiedName {
		get;
	}
	void MarkDeleted();
}
