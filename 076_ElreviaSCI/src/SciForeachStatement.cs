/*
 * A statement with a body, an iteration variable given both as a parameter and as an expression,
 * and the iterated Expression.
 */
namespace Elrevia.SCI
{
	public interface SciForeachStatement : SciStatement, SciObject
	{
		SciStatement BodyStatement { get; }
		SciParameter Parameter { get; }
		SciExpression Expression{get;}
		SciExpression ParameterExpression { get; }
	}
}
