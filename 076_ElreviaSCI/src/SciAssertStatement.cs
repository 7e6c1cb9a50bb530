/*
 * A statement with two expression parts: a Condition and an Error expression.
 */
namespace Elrevia.SCI
{
	public interface SciAssertStatement : SciStatement, SciObject
	{
		SciExpression Condition { get; }
		SciExpression Error { get; }
	}
}
