/*
 * A statement made of exactly one expression.
 */
namespace Elrevia.SCI
{
	public interface SciExpressionStatement: SciStatement, SciObject
	{
		SciExpression Expression { get; }
	}
}
