/*
 * A statement with a parameter object and a single body statement.
 */
namespace Elrevia.SCI
{
	public interface SciParametrizedStatement : SciStatement, SciObject
	{
		SciObject ParameterObject { get; }
		SciStatement BodyStatement { get; }
	}
}
