/*
 * An object expression, a settable access operator string, and a member expression.
 */
namespace Elrevia.SCI
{
	public interface SciMemberAccessExpression : SciExpression, SciObject
	{
		SciExpression ObjectExpression {get;}
		string AccessOperation {get; set;}
		SciExpression MemberExpression {get;}
	}
}
