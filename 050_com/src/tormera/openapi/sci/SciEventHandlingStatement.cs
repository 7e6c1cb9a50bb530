/*
 * Describes a statement that handles an event, exposing the event expression and an argument
 * expression.
 */
namespace com.tormera.openapi.sci
{
    public interface SciEventHandlingStatement : SciStatement
    {
        SciExpression getEventExpression();
        SciExpression getArgumentExpression();
    }
}
