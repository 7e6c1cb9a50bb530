/*
 * A statement that carries exactly one expression, exposed as Expression.
 */
namespace Elrevia.SCI
{
	public interface SciCaseStatement : SciStatement, SciObject
	{
		SciExpression Expression { get; }
	}
}
