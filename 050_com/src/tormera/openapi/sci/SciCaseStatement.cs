/*
 * Describes a case statement through the single expression it carries.
 */
namespace com.tormera.openapi.sci
{
    public interface SciCaseStatement : SciStatement
    {
        SciExpression getExpression();
    }
}
