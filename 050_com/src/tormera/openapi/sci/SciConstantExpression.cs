/*
 * Describes a constant expression whose value is returned as an untyped object.
 */
namespace com.tormera.openapi.sci
{
    public interface SciConstantExpression : SciExpression
    {
        System.Object getValue();
    }
}
