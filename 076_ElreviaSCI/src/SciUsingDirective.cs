namespace Elrevia.SCI
{
	/// <summary>
	/// A namespace import ("using N;"): a directive whose reference is the imported namespace.
	/// </summary>
	public interface SciUsingDirective : SciDirective, SciReference, SciObject
	{
	}
}
