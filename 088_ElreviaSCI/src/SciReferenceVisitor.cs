namespace Elrevia.SCI
{
	/// <summary>
	/// is used to find references
	///</summary>
    public delegate void SciReferenceVisitor (SciReference sciReference);
}
