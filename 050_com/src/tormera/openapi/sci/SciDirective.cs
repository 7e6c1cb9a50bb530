/*
 * Base for directives; getKind reports an integer kind code.
 */
namespace com.tormera.openapi.sci
{
    public interface SciDirective : SciObject
    {
        int getKind();
    }
}
