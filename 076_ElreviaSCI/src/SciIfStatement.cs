/*
 * A conditional statement: a condition plus a then branch and an else branch.
 */
namespace Elrevia.SCI
{
	public interface SciIfStatement: SciStatement, SciObject
	{
		SciStatement ThenStatement{get; }
		SciStatement ElseStatement{get; }
		SciExpression Condition{get; }
	}
}
