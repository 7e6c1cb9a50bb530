namespace Elrevia.SCI
{
	/// <summary>
	/// A method, constructor or destructor of a class: a member that is also a function.
	/// </summary>
	public interface SciMethod : SciMember, SciFunction, SciRoutine, SciElement, SciObject
	{
	}
}
