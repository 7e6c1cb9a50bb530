namespace Elrevia.SCI
{
	/// <summary>
	/// An expression that names a type, such as the target of a type cast; it stands for that
	/// type as well.
	/// </summary>
	public interface SciTypeExpression : SciExpression, SciType, SciReference, SciObject
	{
	}
}
