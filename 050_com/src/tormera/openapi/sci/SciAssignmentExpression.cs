/*
 * Describes an assignment expression as a pair of left-hand and right-hand expressions.
 */
namespace com.tormera.openapi.sci
{
    public interface SciAssignmentExpression : SciExpression
    {
        SciExpression getLValue();
        SciExpression getRValue();
    }
}
