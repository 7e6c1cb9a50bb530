/*
 * Describes an accessor routine that reports its owning compound member and its parameter.
 */
namespace com.tormera.openapi.sci
{
    public interface SciAccessor : SciRoutine
    {
        SciCompoundMember getContainingMember();
        SciParameter getParameter();
    }
}
