namespace Elrevia.SCI
{
	/// <summary>
	/// A using directive: the namespace it names is its reference text and the namespace it
	/// resolves to its referenced element.
	/// </summary>
	public interface SciUsingDirective : SciDirective, SciReference, SciObject
	{
	}
}
