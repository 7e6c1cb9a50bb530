/*
 * An expression that exposes its left and right sides as separate read-only expressions.
 */
namespace Elrevia.SCI
{
	public interface SciAssignmentExpression : SciExpression, SciObject
	{
		SciExpression LValue { get; }
		SciExpression RValue { get; }
	}
}
