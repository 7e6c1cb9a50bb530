/*
 * A statement that holds an event expression and an argument expression.
 */
namespace Elrevia.SCI
{
	public interface SciEventHandlingStatement: SciStatement, SciObject
	{
		SciExpression EventExpression { get; }
		SciExpression ArgumentExpression { get; }
	}

}
