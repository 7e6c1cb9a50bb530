/*
 * An expression with an argument list, ParametersList, and a separate Reference expression.
 */
namespace Elrevia.SCI
{
	public interface SciDirectInitExpression : SciExpression, SciObject
	{
		SciExpressionList ParametersList { get; }
		SciExpression Reference { get; }
	}
}
