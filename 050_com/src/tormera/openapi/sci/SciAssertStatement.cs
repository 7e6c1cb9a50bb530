/*
 * Describes an assert statement through its condition expression and its error expression.
 */
namespace com.tormera.openapi.sci
{
    public interface SciAssertStatement : SciStatement
    {
        SciExpression getCondition();
        SciExpression getError();
    }
}
