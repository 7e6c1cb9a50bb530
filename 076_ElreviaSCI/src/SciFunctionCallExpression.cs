/*
 * A call expression split into the called Function expression and its argument list.
 */
namespace Elrevia.SCI
{
	public interface SciFunctionCallExpression : SciExpression, SciObject
	{
		SciExpressionList ParameterList { get; }
		SciExpression Function { get; }
	}
}
