/*
 * Describes a direct-initialization expression as a referenced target plus its list of argument
 * expressions.
 */
namespace com.tormera.openapi.sci
{
    public interface SciDirectInitExpression : SciExpression {

        SciExpressionList getParametersList();
        SciExpression getReference();
    }
}
