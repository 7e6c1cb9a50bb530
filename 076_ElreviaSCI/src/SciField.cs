namespace Elrevia.SCI
{
	/// <summary>
	/// A field of a class: a member that is also a variable.
	/// </summary>
	public interface SciField : SciMember, SciVariable, SciElement, SciObject
	{
	}
}
