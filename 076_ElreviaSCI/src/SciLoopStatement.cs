/*
 * One shape for loops: a body, repeat and exit conditions, and initialization and iteration
 * statements.
 */
namespace Elrevia.SCI
{
	public interface SciLoopStatement: SciStatement, SciObject
	{
		SciStatement BodyStatement { get; }
		SciExpression RepeatCondition { get; }
		SciExpression ExitCondition { get; }
		SciStatement Initialization { get; }
		SciStatement Iteration { get; }
	}
}
