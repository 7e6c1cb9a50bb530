/*
 * A void callback that takes one expression; SciExpression.Accept takes this type.
 */
namespace Elrevia.SCI
{
	public delegate void SciExpressionVisitor( SciExpression sciExpression );
}
