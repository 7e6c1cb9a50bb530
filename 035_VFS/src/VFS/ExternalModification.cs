namespace VFS
{
	/// <summary>
	/// What a change made outside the model did to an element.
	/// </summary>
	public enum ExternalModificationKind
	{
		Other,
		Renamed,
		SignateChanged
	}

	/// <summary>
	/// A change made to the sources outside the model (by a refactoring of the IDE), as a project
	/// collects them for the model: the element's qualified name and its new name or signature.
	/// </summary>
	public interface ExternalModification
	{
		ExternalModificationKind Kind { get; }
		string ElementName { get; }
		string NewName { get; }
		string NewSignature { get; }
	}
}
